/*
 * Checks that a user configuration has every required setting and reports the first missing one
 * with an exception that carries the configuration. AssertValid tests the fields in a fixed order
 * and throws at the first null or empty value, so a configuration missing several values reports
 * only the first of them. Values made only of whitespace pass the checks.
 */
using System;

namespace fenlaNex.Connect.KVConnect.BL.Standalone.Configuration
{
    public class UserValidationException : Exception
    {
        /// <summary>
        /// Lets the code that catches the exception see which configuration failed.
        /// </summary>
        public KVCUserConfig User { get; private set; }

        public UserValidationException(KVCUserConfig user, string message) : base(message)
        {
            this.User = user;
        }

        public UserValidationException(KVCUserConfig user, string message, Exception innerException) : base(message, innerException)
        {
            this.User = user;
        }
    }

    public static class UserValidationExtensions
    {
        /// <summary>
        /// Throws a <see cref="UserValidationException"/> if the <paramref name="user"/> isn't valid.
        /// </summary>
        /// <param name="user"></param>
        /// <exception cref="UserValidationException"></exception>
        public static void AssertValid(this KVCUserConfig user)
        {
            // A null user gets an ArgumentNullException instead of a UserValidationException, so
            // code that catches only the latter will not catch it.
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }

            // A configuration missing both the password and the PIN is reported only for the
            // password, because the checks stop at the first failure.
            if (string.IsNullOrEmpty(user.KVCSystem))
            {
                throw new UserValidationException(user, "Es ist kein KV-Connect System konfiguriert.");
            }

            if (string.IsNullOrEmpty(user.Username))
            {
                throw new UserValidationException(user, "Es ist kein Username konfiguriert.");
            }

            if (string.IsNullOrEmpty(user.Password))
            {
                throw new UserValidationException(user, "Es ist kein Passwort konfiguriert.");
            }

            if (string.IsNullOrEmpty(user.KeyStore))
            {
                throw new UserValidationException(user, "Es ist keine Schlüsselspeicherdatei konfiguriert.");
            }

            if (string.IsNullOrEmpty(user.Pin))
            {
                throw new UserValidationException(user, "Es ist keine Pin für Schlüsselspeicherdatei konfiguriert.");
            }

            // The archive paths are only checked for being set; whether the directories exist is
            // not checked.
            if (string.IsNullOrEmpty(user.InboxPath))
            {
                throw new UserValidationException(user, "Es ist kein Verzeichnis für das Posteingang-Archiv konfiguriert.");
            }

            if (string.IsNullOrEmpty(user.OutboxPath))
            {
                throw new UserValidationException(user, "Es ist kein Verzeichnis für das Postausgang-Archiv konfiguriert.");
            }
        }
    }
}
