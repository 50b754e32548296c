using System;

namespace fenlaNex.Connect.TI
{
    /// <summary>
    /// Exception, wenn die Authentifizierung beim Mailserver fehlgeschlagen ist
    /// </summary>
    public class MailServerAuthenticationFailedException : Exception
    {
        /// <summary>
        /// Used whenever no message is passed; it names username, password and the inserted card
        /// because any of them can make the login fail.
        /// </summary>
        private const string DefaultErrorMessage =
            "Bei der Authentifizierung am Email-Server ist ein Fehler aufgetreten. Überprüfen Sie ggfs. Benutzername, Passwort oder die eingesteckte Karte.";

        /// <summary>
        /// Setzt die allgemeine Fehlermeldung.
        /// </summary>
        public MailServerAuthenticationFailedException() : this(DefaultErrorMessage)
        {
        }

        /// <summary>
        /// Setzt die allgemeine Fehlermeldung und übernimmt die innere Exception.
        /// </summary>
        /// <param name="innerException"></param>
        public MailServerAuthenticationFailedException(Exception innerException)
          : this(DefaultErrorMessage, innerException)
        {
        }

        /// <summary>
        /// Verwendet die angegebene Fehlermeldung.
        /// </summary>
        /// <param name="errorMessage">Die zu verwendende Fehlermeldung</param>
        public MailServerAuthenticationFailedException(string errorMessage)
          : base(errorMessage)
        {
        }

        /// <summary>
        /// Verwendet die angegebene Fehlermeldung und übernimmt die innere Exception.
        /// </summary>
        /// <param name="errorMessage">Die zu verwendende Fehlermeldung</param>
        /// <param name="innerException">Die innere Exception</param>
        public MailServerAuthenticationFailedException(string errorMessage, Exception innerException)
          : base(errorMessage, innerException)
        {
        }
    }

    /// <summary>
    /// Exception, wenn die Verbindung zum Mailserver fehlgeschlagen ist
    /// </summary>
    public class MailServerConnectionFailedException : Exception
    {
        /// <summary>
        /// Default text for connection failures, kept apart from the authentication case so the
        /// user is sent to the server settings instead of the credentials.
        /// </summary>
        private const string DefaultErrorMessage =
            "Beim Herstellen der Verbindung zum Email-Server ist ein Fehler aufgetreten. Überprüfen Sie ggfs. die Server-Einstellungen.";

        /// <summary>
        /// Setzt die allgemeine Fehlermeldung.
        /// </summary>
        public MailServerConnectionFailedException() : this(DefaultErrorMessage)
        {
        }

        /// <summary>
        /// Setzt die allgemeine Fehlermeldung und übernimmt die innere Exception.
        /// </summary>
        /// <param name="innerException"></param>
        public MailServerConnectionFailedException(Exception innerException)
          : this(DefaultErrorMessage, innerException)
        {
        }

        /// <summary>
        /// Verwendet die angegebene Fehlermeldung.
        /// </summary>
        /// <param name="errorMessage">Die zu verwendende Fehlermeldung</param>
        public MailServerConnectionFailedException(string errorMessage) : base(errorMessage)
        {
        }

        /// <summary>
        /// Verwendet die angegebene Fehlermeldung und übernimmt die innere Exception.
        /// </summary>
        /// <param name="errorMessage">Die zu verwendende Fehlermeldung</param>
        /// <param name="innerException">Die innere Exception</param>
        public MailServerConnectionFailedException(string errorMessage, Exception innerException)
          : base(errorMessage, innerException)
        {
        }
    }

    /// <summary>
    /// Exception, die geworfen wird, wenn beim Versenden der Email ein Fehler aufgetreten ist
    /// </summary>
    public class MailException : Exception
    {
        /// <summary>
        /// Generic fallback for send errors that are neither an authentication nor a connection
        /// failure.
        /// </summary>
        private const string DefaultErrorMessage =
            "Beim Versenden der Email ist ein Fehler aufgetreten.";

        /// <summary>
        /// Setzt die allgemeine Fehlermeldung.
        /// </summary>
        public MailException() : this(DefaultErrorMessage)
        {
        }

        /// <summary>
        /// Setzt die allgemeine Fehlermeldung und übernimmt die innere Exception.
        /// </summary>
        /// <param name="innerException"></param>
        public MailException(Exception innerException)
          : this(DefaultErrorMessage, innerException)
        {
        }

        /// <summary>
        /// Verwendet die angegebene Fehlermeldung.
        /// </summary>
        /// <param name="errorMessage">Die zu verwendende Fehlermeldung</param>
        public MailException(string errorMessage) : base(errorMessage)
        {
        }

        /// <summary>
        /// Verwendet die angegebene Fehlermeldung und übernimmt die innere Exception.
        /// </summary>
        /// <param name="errorMessage">Die zu verwendende Fehlermeldung</param>
        /// <param name="innerException">Die innere Exception</param>
        public MailException(string errorMessage, Exception innerException)
          : base(errorMessage, innerException)
        {
        }
    }
}
