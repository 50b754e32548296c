using System.Diagnostics.CodeAnalysis;

namespace fenlaNex.Connect.Barcode.Import
{
    /// <summary>
    /// Bei der Verarbeitung einer Barcodeeingabe wurde kein Barcode detektiert.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class NoBarcodeDetectedException : System.Exception
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="NoBarcodeDetectedException"/>-Klasse.
        /// </summary>
        public NoBarcodeDetectedException()
        {
        }
    }
}
