using System;

namespace fenlaNex.Connect.TI
{
    /// <summary>
    /// Exception, die geworfen wird, wenn der verwendete Kartenleser im verwendeten Aufrufkontext nicht konfiguriert ist.
    /// </summary>
    public class TiTerminalNotConfiguredException : TiException
    {
        /// <summary>
        /// Setzt die allgemeine Fehlermeldung.
        /// </summary>
        public TiTerminalNotConfiguredException()
            : this("Der verwendete Kartenleser ist im verwendeten Aufrufkontext nicht konfiguriert.")
        {
        }

        /// <summary>
        /// Verwendet die angegebene Fehlermeldung.
        /// </summary>
        /// <param name="errorMessage">Die zu verwendende Fehlermeldung</param>
        public TiTerminalNotConfiguredException(string errorMessage) : base(errorMessage)
        {
        }
    }

    /// <summary>
    /// Exception, die geworfen wird, wenn die von zu den Services abgefragten Versionen nicht mit den unterstützen Versionen übereinstimmen.
    /// </summary>
    public class UnsupportedTiVersionException : TiException
    {
        /// <summary>
        /// Setzt die allgemeine Fehlermeldung.
        /// </summary>
        public UnsupportedTiVersionException() :
        this("Es werden nicht alle Versionen der vom TI-Konnektor angebotenen Services unterstützt." + Environment.NewLine + "Abfrage der Kartenleserinformationen nicht möglich.")
        {
        }

        /// <summary>
        /// Verwendet die angegebene Fehlermeldung.
        /// </summary>
        /// <param name="errorMessage">Die zu verwendende Fehlermeldung</param>
        public UnsupportedTiVersionException(string errorMessage) : base(errorMessage)
        {
        }
    }

    /// <summary>
    /// Exception, die bei allgemeinen TI Fehlern geworfen wird.
    /// </summary>
    public class TiException : Exception
    {
        /// <summary>
        /// Setzt die allgemeine Fehlermeldung.
        /// </summary>
        public TiException()
            : base("Bei der Interaktion mit dem TI-Konnektor ist ein Fehler aufgetreten.")
        {
        }

        /// <summary>
        /// Verwendet die angegebene Fehlermeldung.
        /// </summary>
        /// <param name="errorMessage">Die zu verwendende Fehlermeldung</param>
        public TiException(string errorMessage) : base(errorMessage)
        {
        }
    }
}
