using System;

namespace fenlaNex.Connect.TI
{
    /// <summary>
    /// Exception, die geworfen wird, wenn die LDAP-Abfrage nicht funktioniert hat
    /// </summary>
    public class LdapRequestFailedException : Exception
    {
        /// <summary>
        /// The parameterless and inner-exception constructors both fall back to this text, so
        /// callers that pass no message still get a readable German error for the user.
        /// </summary>
        private const string DefaultErrorMessage =
            "Bei der Suche im LDAP-Verzeichnis ist ein Fehler aufgetreten.";

        /// <summary>
        /// Setzt die allgemeine Fehlermeldung.
        /// </summary>
        public LdapRequestFailedException() : this(DefaultErrorMessage)
        {
        }

        /// <summary>
        /// Setzt die allgemeine Fehlermeldung und übernimmt die innere Exception.
        /// </summary>
        /// <param name="innerException"></param>
        public LdapRequestFailedException(Exception innerException)
          : this(DefaultErrorMessage, innerException)
        {
        }

        /// <summary>
        /// Verwendet die angegebene Fehlermeldung.
        /// </summary>
        /// <param name="errorMessage">Die zu verwendende Fehlermeldung</param>
        public LdapRequestFailedException(string errorMessage) : base(errorMessage)
        {
        }

        /// <summary>
        /// Verwendet die angegebene Fehlermeldung und übernimmt die innere Exception.
        /// </summary>
        /// <param name="errorMessage">Die zu verwendende Fehlermeldung</param>
        /// <param name="innerException">Die innere Exception</param>
        public LdapRequestFailedException(string errorMessage, Exception innerException)
          : base(errorMessage, innerException)
        {
        }
    }

    /// <summary>
    /// Exception, die geworfen wird, wenn die LDAP-Verbindung nicht funktioniert hat
    /// </summary>
    public class LdapConnectionFailedException : Exception
    {
        /// <summary>
        /// Shared by the parameterless and inner-exception constructors; it points the user at the
        /// server settings because a connection failure is usually a configuration problem rather
        /// than a query problem.
        /// </summary>
        private const string DefaultErrorMessage =
            "Beim Herstellen der LDAP-Verbindung ist ein Fehler aufgetreten. Überprüfen Sie ggfs. die Server-Einstellungen.";

        /// <summary>
        /// Setzt die allgemeine Fehlermeldung.
        /// </summary>
        public LdapConnectionFailedException() : this(DefaultErrorMessage)
        {
        }

        /// <summary>
        /// Setzt die allgemeine Fehlermeldung und übernimmt die innere Exception.
        /// </summary>
        /// <param name="innerException"></param>
        public LdapConnectionFailedException(Exception innerException)
          : this(DefaultErrorMessage, innerException)
        {
        }

        /// <summary>
        /// Verwendet die angegebene Fehlermeldung.
        /// </summary>
        /// <param name="errorMessage">Die zu verwendende Fehlermeldung</param>
        public LdapConnectionFailedException(string errorMessage) : base(errorMessage)
        {
        }

        /// <summary>
        /// Verwendet die angegebene Fehlermeldung und übernimmt die innere Exception.
        /// </summary>
        /// <param name="errorMessage">Die zu verwendende Fehlermeldung</param>
        /// <param name="innerException">Die innere Exception</param>
        public LdapConnectionFailedException(string errorMessage, Exception innerException)
          : base(errorMessage, innerException)
        {
        }
    }
}
