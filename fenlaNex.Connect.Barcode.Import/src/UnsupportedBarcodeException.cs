using System.Diagnostics.CodeAnalysis;

namespace fenlaNex.Connect.Barcode.Import
{
    /// <summary>
    /// Ausnahme, die ausgelöst wird, wenn ein Barcode (Codeversion) nicht von diesem System verarbeitet werden kann.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class UnsupportedBarcodeException : System.Exception
    {
        /// <summary>
        /// Gibt an, welcher Codetyp nicht unterstützt wird.
        /// </summary>
        public string Type { get; private set; }

        /// <summary>
        /// Codevariante
        /// </summary>
        public string SubType { get; private set; }

        /// <summary>
        /// Codeversion, welche diese Ausnahme ausgelöst hat.
        /// </summary>
        public string Version { get; private set; }

        /// <summary>
        /// Initialisiert eine neue Instanz des <see cref="UnsupportedBarcodeException"/>-Klasse.
        /// </summary>
        /// <param name="type">Typdefinition</param>
        /// <param name="subtype">Variantendefinition</param>
        /// <param name="version">Versionskennung</param>
        public UnsupportedBarcodeException(string type, string subtype, string version)
        {
            // Null arguments become empty strings, so Type, SubType and Version are never null and
            // can be logged or compared without checks. They are only set here, so they stay fixed
            // after construction.
            Type = type ?? "";
            SubType = subtype ?? "";
            Version = version ?? "";
        }
    }
}
