using System;
using System.Collections.Generic;

namespace Zenlabex.Core
{
    /// <summary>
    /// Represents an ZENLABEX license.
    /// </summary>
    public class License
    {
        /// <summary>
        /// Default refresh interval (4h).
        /// </summary>
        public static readonly TimeSpan DefaultRefreshInterval = TimeSpan.FromHours(4);

        /// <summary>
        /// License component key.
        /// </summary>
        public const string LicenseComponentsKey = "components";

        /// <summary>
        /// Prefix of license characteristics key.
        /// </summary>
        public const string LicenseCharacteristicPrefixKey = "characteristic_";

        /// <summary>
        /// Customer key key (eh).
        /// </summary>
        public const string CustomerKeyKey = "customer_key";

        /// <summary>
        /// Publisher url key.
        /// </summary>
        public const string PublisherUrlKey = "publisher_url";

        /// <summary>
        /// Validation type key.
        /// </summary>
        public const string ValidationTypeKey = "validation_type";

        /// <summary>
        /// Allowed users key.
        /// </summary>
        public const string AllowedUsersKey = "allowed_users";

        /// <summary>
        /// Locked users key.
        /// </summary>
        public const string LockedUsersKey = "locked_users";

        /// <summary>
        /// Refresh interval key.
        /// </summary>
        public const string RefreshIntervalKey = "refresh_interval";

        /// <summary>
        /// License id key.
        /// </summary>
        public const string LicenseIdKey = "license_id";

        /// <summary>
        /// Minimum version key.
        /// </summary>
        public const string MinVersionKey = "min_version";

        /// <summary>
        /// Maximum version key.
        /// </summary>
        public const string MaxVersionKey = "max_version";

        /// <summary>
        /// Private key (MS BLOB).
        /// </summary>
        public string PrivateKey { get; set; }

        /// <summary>
        /// Public key (MS BLOB).
        /// </summary>
        public string PublicKey { get; set; }

        /// <summary>
        /// Customer key.
        /// </summary>
        public string CustomerKey { get; set; }

        /// <summary>
        /// Product name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Client id when validation type is <see cref="LicenseValidationType.Client" />.
        /// </summary>
        public Guid ClientId { get; set; }

        /// <summary>
        /// User id when validation type is <see cref="LicenseValidationType.User" />.
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// License id.
        /// </summary>
        public Guid LicenseId { get; set; }

        /// <summary>
        /// License expiration date.
        /// </summary>
        public DateTime ExpirationDate { get; set; }

        /// <summary>
        /// List of license component keys.
        /// </summary>
        public IList<string> Components { get; set; }

        /// <summary>
        /// List of license characteristics.
        /// </summary>
        public IDictionary<string, string> Characteristics { get; set; }

        /// <summary>
        /// License type.
        /// </summary>
        public LicenseType LicenseType { get; set; }

        /// <summary>
        /// License validation type.
        /// </summary>
        public LicenseValidationType LicenseValidationType { get; set; }

        /// <summary>
        /// Publisher url.
        /// </summary>
        public string PublisherUrl { get; set; }

        /// <summary>
        /// License refresh interval.
        /// </summary>
        public TimeSpan RefreshInterval { get; set; }

        /// <summary>
        /// Allowed users when validation type is <see cref="LicenseValidationType.User" />.
        /// </summary>
        public IList<Guid> AllowedUsers { get; set; }

        /// <summary>
        /// Locked users when validation type is <see cref="LicenseValidationType.User" />.
        /// </summary>
        public IList<Guid> LockedUsers { get; set; }

        /// <summary>
        /// Raw content of license when it was parsed from dictionary.
        /// </summary>
        public string RawContent { get; set; }

        /// <summary>
        /// Allowed minimum version (equal: e.g. "4.*").
        /// </summary>
        public string MinVersion { get; set; }

        /// <summary>
        /// Allowed maxmimum version (equal: e.g. "8.3.*").
        /// </summary>
        public string MaxVersion { get; set; }

        /// <summary>
        /// Creates a license.
        /// </summary>
        public License()
        {
            // Collections start empty, not null, so callers can add items or enumerate them
            // without a null check.
            Components = new List<string>();
            Characteristics = new Dictionary<string, string>();
            // The default is Personal, not Unknown, even though Unknown is the enum's zero value.
            // A license created here and never given a type reads as Personal.
            LicenseType = LicenseType.Personal;
            // Falls back to the four hour DefaultRefreshInterval until a parsed license supplies
            // its own value.
            RefreshInterval = DefaultRefreshInterval;
            // New licenses validate per client by default, so ClientId is the id that matters
            // unless the type is switched to User.
            LicenseValidationType = LicenseValidationType.Client;
            // AllowedUsers and LockedUsers are only meaningful for user validation. They still
            // start as empty lists so code reading them never meets null, whatever validation type
            // is set.
            AllowedUsers = new List<Guid>();
            LockedUsers = new List<Guid>();
        }
    }
}
