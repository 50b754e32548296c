namespace Zenlabex.Client.License.Errors
{
    using System;

    /// <summary>
    /// Ausnahme für Fälle, bei denen die Suche nach einem Geräteschlüssel erfolgslos blieb.
    /// </summary>
    public class ProductKeyNotFoundException : Exception
    {
        /// <summary>
        /// Raised when the entry assembly has no type carrying a LicenseKeyAttribute with a public
        /// key.
        /// </summary>
        public ProductKeyNotFoundException()
        {
        }
    }

    /// <summary>
    /// Ausnahme für Fälle, bei denen ein ungültiger Nutzer angegeben wurde.
    /// </summary>
    public class InvalidClientException : LicenseException
    {
        /// <summary>
        /// Raised for a personal license whose user id is not this device's client id and for
        /// license types this client does not handle.
        /// </summary>
        public InvalidClientException() : base("Die Lizenz wurde nicht für diese Nutzungseinheit ausgestellt und kann daher nicht verwendet werden.")
        {
        }
    }

    /// <summary>
    /// Ausnahme für Fälle, bei denen bereits eine Lizenz verwendet wird.
    /// </summary>
    public class LicenseAlreadyInUseException : LicenseException
    {
        public LicenseAlreadyInUseException() : base("Ihre Lizenz ist bereits mit einer anderen Installation aktiviert worden. Sie können die Lizenz daher nicht verwenden.")
        {
        }
    }

    /// <summary>
    /// Allgemeine Ausnahme für Lizenzfehler.
    /// </summary>
    public class LicenseException : Exception
    {
        /// <summary>
        /// Base type of all license errors; its message is the German text intended for the user.
        /// </summary>
        public LicenseException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Ausnahme für Fälle, bei denen eine Lizenz zwar akzeptiert wurde, aber bereits abgelaufen ist.
    /// </summary>
    public class LicenseExpiredException : LicenseException
    {
        public LicenseExpiredException() : base("Ihre Lizenz ist abgelaufen. Sie können die Lizenz daher nicht verwenden.")
        {
        }
    }

    /// <summary>
    /// Ausnahme für Fälle, bei denen die Lizenzdatei nicht gefunden wird.
    /// </summary>
    public class LicenseFileNotFoundException : LicenseException
    {
        /// <summary>
        /// Raised when no license.xml exists at the computed path, before any validation happens.
        /// </summary>
        public LicenseFileNotFoundException() : base("Die Lizenzdatei wurde nicht gefunden.")
        {
        }
    }

    /// <summary>
    /// Ausnahme für Fälle, bei denen die Lizenz ungültig oder beschädigt ist.
    /// </summary>
    public class LicenseInvalidException : LicenseException
    {
        /// <summary>
        /// Raised when validation fails through invalidation or when the content does not match
        /// this product's key.
        /// </summary>
        public LicenseInvalidException()
            : base("Ihre Lizenz ist ungültig oder beschädigt.")
        {
        }
    }

    /// <summary>
    /// Ausnahme für Fälle, bei denen die Lizenz für gültig erklärt wurde, aber für das angegebene Produkt gesperrt ist.
    /// </summary>
    public class LicenseLockedException : LicenseException
    {
        public LicenseLockedException() : base("Ihre Lizenz für dieses Produkt ist gesperrt. Sie können die Lizenz daher nicht verwenden.")
        {
        }
    }

    /// <summary>
    /// Ausnahme für Fälle, bei denen die Lizenz zwar akzeptiert wurde, aber für ein anderes Produkt ausgestellt wurde.
    /// </summary>
    public class LicenseNotForProductException : LicenseException
    {
        public LicenseNotForProductException() : base("Ihre Lizenz wurde nicht für dieses Produkt ausgestellt. Sie können die Lizenz daher nicht verwenden.")
        {
        }
    }

    /// <summary>
    /// Ausnahme für Fälle, bei denen die Lizenz nicht gefunden wird.
    /// </summary>
    public class LicenseNotFoundException : LicenseException
    {
        public LicenseNotFoundException() : base("Ihre Lizenz konnte nicht gefunden werden. Sie können die Lizenz daher nicht verwenden.")
        {
        }
    }

    /// <summary>
    /// Ausnahme für Fälle, bei denen ein ungültiges Lizenzprodukt angegeben wurde.
    /// </summary>
    public class ProductNotFoundException : LicenseException
    {
        public ProductNotFoundException() : base("Das Produkt zu Ihrer Lizenz konnte nicht gefunden werden. Sie können die Lizenz daher nicht verwenden.")
        {
        }
    }
}
