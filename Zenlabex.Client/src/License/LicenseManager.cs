namespace Zenlabex.Client.License
{
    using Zenlabex.Core.Api.V1.Request.License;
    using Zenlabex.Core.Api.V1.Response.License;
    using Zenlabex.Core.Cryptography;
    using Errors;
    using Framework.V1;
    using log4net;
    using Rhino.Licensing;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Web;
    using System.Web.Compilation;
    using System.Web.Hosting;
    using SystemInformation;

    public abstract class LicenseManager
    {
        #region Felder

        /// <summary>
        /// Der Name des Clients.
        /// </summary>
        private readonly string clientName;

        /// <summary>
        /// Ruft die Id des Clients ab.
        /// </summary>
        public abstract Guid GetClientId();

        /// <summary>
        /// Ruft das Stammverzeichnis der Lizenzdatei ab.
        /// </summary>
        public abstract string GetLicenseFilePathRoot();
        /// <summary>
        /// Das Feld des Loggers der Klasse.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(LicenseManager));

        #endregion Felder
        #region Konstruktoren

        /// <summary>
        /// Initialisiert eine Instanz der <see cref="LicenseManager"/>-Klasse.
        /// </summary>
        /// <param name="clientName">Der Name des Clients.</param>
        /// <exception cref="ArgumentNullException"><paramref name="clientName"/> ist <c>null</c>.</exception>
        protected LicenseManager(string clientName)
        {
            this.clientName = clientName ?? throw new ArgumentNullException("clientName");
        }

        #endregion Konstruktoren
        #region Definitionen

        /// <summary>
        /// Ordnet den Fehlercodes des Servers die zugehörigen Ausnahmen zu.
        /// </summary>
        private static Dictionary<LicenseErrorCodeType, LicenseException> LicenseErrorCodeException = new Dictionary<LicenseErrorCodeType, LicenseException>
        {
            { LicenseErrorCodeType.LicenseAlreadyInUse, new LicenseAlreadyInUseException() },
            { LicenseErrorCodeType.LicenseExpired, new Errors.LicenseExpiredException() },
            { LicenseErrorCodeType.LicenseLocked, new LicenseLockedException() },
            { LicenseErrorCodeType.LicenseNotForProduct, new LicenseNotForProductException() },
            { LicenseErrorCodeType.LicenseNotFound, new Errors.LicenseNotFoundException() },
            { LicenseErrorCodeType.ProductNotFound, new ProductNotFoundException() },
            { LicenseErrorCodeType.Unknown, new LicenseException("Es trat ein unbekannter Fehler auf. Sie können die Lizenz daher nicht verwenden.") }
        };
        #endregion Definitionen
        #region Methoden

        /// <summary>
        /// Fordert eine neue Lizenzdatei vom angegebenen Server an und akzeptiert sie, sofern die Validierung ohne Fehler erfolgt.
        /// </summary>
        /// <param name="server">Die URI des Lizenzserver-Endpunkts.</param>
        /// <param name="licenseId">Die Id der Lizenz.</param>
        /// <param name="externalDescription">Optionale Beschreibung für diese Aktivierung der Lizenz.</param>
        /// <returns>Die akzeptierte Lizenz.</returns>
        /// <exception cref="InvalidOperationException">Die Antwort auf die Aktivierungsanfrage war <c>null</c>.</exception>
        /// <exception cref="InvalidOperationException">Der Server meldete, dass die Lizenz noch gültig ist.</exception>
        /// <exception cref="LicenseException">Die Antwort des Servers enthielt einen Fehlerwert, der eine Akzeptanz der Lizenz verbietet.</exception>
        public Core.License AcquireNewLicenseFromRemote(Uri server, Guid licenseId, string externalDescription = null)
        {
            // The remote framework is bound to the given server only; refresh later reads the
            // server back from the license's publisher_url attribute instead.
            V1RemoteFramework remoteFramework = new V1RemoteFramework(server);
            string publicKeyResult = this.GetPublicKey();
            Guid deviceId = GetClientId();
            Guid userId = GetUserId();
            // Public key, client id, user id and product version are all read before the request
            // so that a missing LicenseKeyAttribute or entry assembly fails locally without
            // contacting the server.
            string productVersion = this.GetInstalledProductVersion();

            GetByIdentifierResponse response = remoteFramework.License.GetByIdentifier(publicKeyResult, productVersion, licenseId, deviceId, userId, RefreshLicenseClientIdType.MachineName, externalDescription);

            if (response == null) {
                throw new InvalidOperationException("Go (null) response from remote server.");
            }

            // StillValid is only meaningful for a refresh of an existing license; on first
            // acquisition it is treated as a protocol error, not as a license error.
            if (response.ErrorCode == LicenseErrorCodeType.StillValid) {
                throw new InvalidOperationException("Got error code 'StillValid' from remote server while requesting a new license. This should not be sent back to me because i don't have an existing license file.");
            }

            if (response.ErrorCode != LicenseErrorCodeType.Success) {
                // Error codes absent from the map fall back to the Unknown entry, so every
                // non-Success code ends in a LicenseException.
                if (!LicenseErrorCodeException.TryGetValue(response.ErrorCode, out LicenseException exception)) {
                    exception = LicenseErrorCodeException[LicenseErrorCodeType.Unknown];
                }

                // The thrown instances come from the static map and are shared across all calls
                // and threads rather than created per failure.
                throw exception;
            }

            // The content is validated before it is written, so a rejected license never replaces
            // the license file on disk.
            Core.License license = LoadAndAssertValidLicense(response.Content);
            StoreLicenseData(response.Content);
            return license;
        }

        /// <summary>
        /// Aktualisiert die angegebene Lizenz, sofern sie auf den entsprechenden Server zeigt und akzeptiert sie, wenn sie inhaltlich korrekt ist.
        /// </summary>
        /// <param name="license">Die Lizenz, die aktualisiert werden soll.</param>
        /// <returns>Die akzeptierte Lizenz.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="license"/> ist <c>null</c>.</exception>
        /// <exception cref="InvalidOperationException">Der Lizenzserver konnte nicht interpretiert werden.</exception>
        /// <exception cref="LicenseException">Die Antwort des Servers enthielt einen Fehlerwert, der eine Akzeptanz der Lizenz verbietet.</exception>
        public Core.License RefreshLicenseFromRemote(Core.License license)
        {
            if (license == null) {
                throw new ArgumentNullException("license");
            }

            // The refresh target comes from the license itself; a license without an absolute
            // publisher_url cannot be refreshed.
            if (!Uri.TryCreate(license.PublisherUrl, UriKind.Absolute, out Uri server)) {
                throw new InvalidOperationException("Remote server url could not be non-uri.");
            }

            string productVersion = GetInstalledProductVersion();

            V1RemoteFramework remoteFramework = new V1RemoteFramework(server);
            RefreshLicenseResponseBody response = remoteFramework.License.Refresh(GetPublicKey(), productVersion, license.LicenseId, license.ClientId, license.UserId, RefreshLicenseRequestType.ForceNew, RefreshLicenseClientIdType.MachineName);
            // StillValid means the server sends no new content, so the existing raw content is
            // revalidated and the passed-in license is returned unchanged without touching the
            // file.
            if (response.ErrorCode == LicenseErrorCodeType.StillValid) {
                AssertValidLicense(GetLicenseAsArray(license.RawContent));
                return license;
            }

            if (response.ErrorCode == LicenseErrorCodeType.Success) {
                Core.License acceptedLicense = LoadAndAssertValidLicense(response.Content);

                // The file is only overwritten after the new content passed validation.
                this.StoreLicenseData(response.Content);
                return acceptedLicense;
            }

            // Any other error code, including an unmapped one, is turned into a LicenseException
            // via the shared map.
            if (!LicenseErrorCodeException.TryGetValue(response.ErrorCode, out LicenseException exception)) {
                exception = LicenseErrorCodeException[LicenseErrorCodeType.Unknown];
            }

            throw exception;
        }

        /// <summary>
        /// Ruft die externe Beschreibung der angegebenen Lizenz vom Server ab und entschlüsselt sie.
        /// </summary>
        /// <param name="server">Die URI des Lizenzserver-Endpunkts.</param>
        /// <param name="licenseId">Die Id der Lizenz.</param>
        /// <param name="cancellationToken">Das Abbruchtoken.</param>
        /// <returns>Die entschlüsselte Beschreibung oder <c>null</c>.</returns>
        public async Task<string> GetExternalDescriptionForLicenseAsync(Uri server, Guid licenseId, CancellationToken cancellationToken)
        {
            V1RemoteFramework remoteFramework = new V1RemoteFramework(server);
            byte[] encryptedDescription = await remoteFramework.License.GetExternalDescription(licenseId, cancellationToken);

            // A null payload from the server is passed on as null instead of being decrypted.
            return encryptedDescription != null ? CryptographyUtility.Decrypt(encryptedDescription) : null;
        }

        /// <summary>
        /// Determines the assembly whose version, key attribute and file name stand for the
        /// licensed product.
        /// </summary>
        protected Assembly GetEntryAssembly()
        {
            Assembly entryAssembly;

            // In website mode the process entry assembly is the host, so the application's
            // assembly is taken from the base type of the Global.asax type.
            if (SystemInformation.Session.CurrentOperationMode == OperationMode.Website)
            {
                entryAssembly = BuildManager.GetGlobalAsaxType().BaseType.Assembly;
            }
            else
            {
                entryAssembly = Assembly.GetEntryAssembly();
            }
            if (entryAssembly == null) {
                    throw new InvalidOperationException("Could not determine entry assembly.");
                }
            return entryAssembly;
        }
        /// <summary>
        /// Ruft die Dateiversion der aktuell installierten Produktversion ab.
        /// </summary>
        /// <returns>Die Produktversion der aktuell installierten Version.</returns>
        /// <remarks>Der Aufrufer muss dieser Operation die vollständige Vertrauenswürdigkeit zuweisen. Diese Operation scheitert, wenn der Aufrufer eine eingeschränkte Vertrauenswürdigkeit besitzt.</remarks>
        /// <exception cref="FileNotFoundException">Die Datei wurde nicht gefunden.</exception>
        /// <exception cref="SecurityException">Der Aufrufer besitzt nicht die erforderliche Berechtigung.</exception>
        protected virtual string GetInstalledProductVersion()
        {
            string productVersionFilePath;
            // Only the first file of the assembly manifest is used; its stream is opened just to
            // read the path and then disposed.
            using (var stream = GetEntryAssembly().GetFiles().First())
            {
                productVersionFilePath = stream.Name;
            }

            return FileVersionInfo.GetVersionInfo(productVersionFilePath).ProductVersion;
        }

        /// <summary>
        /// Ruft den Lizenzdateipfad ab.
        /// </summary>
        /// <returns>Der Lizenzdateipfad.</returns>
        private string GetLicenseFilePath()
        {
            string licenseFilePath;
            // Special case for websites.
            if (SystemInformation.Session.CurrentOperationMode == OperationMode.Website)
            {
                // Websites keep a single license file under App_Data regardless of client or
                // product name.
                licenseFilePath = HostingEnvironment.MapPath("~/App_Data/license.xml");
            }
            else
            {
                var fvi = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);

                // Desktop layout is root / client name / product name / license.xml, e.g. a root
                // of C:\ProgramData, client "Acme" and product "Tool" give
                // C:\ProgramData\Acme\Tool\license.xml.
                licenseFilePath = Path.Combine(
                    GetLicenseFilePathRoot(),
                    this.clientName,
                    fvi.ProductName,
                    "license.xml");
            }

            Trace.WriteLine($"[LicenseManager] License file should be located at: {licenseFilePath}");

            return licenseFilePath;
        }

        /// <summary>
        /// Ruft den Geräteschlüssel ab.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="ProductKeyNotFoundException">Der Geräteschlüssel wurde in der angegebenen Anwendung nicht gefunden.</exception>
        private string GetPublicKey()
        {
            // The first type in the entry assembly carrying a LicenseKeyAttribute, inherited ones
            // included, supplies the key; type order decides if several carry one.
            var publicKey = GetEntryAssembly().GetTypes().Select(x => x.GetCustomAttribute<LicenseKeyAttribute>(true)).Where(x => x != null).FirstOrDefault()?.PublicKey;
            if (publicKey == null) {
                throw new ProductKeyNotFoundException();
            }

            return publicKey;
        }

        /// <summary>
        /// Ruft die Hash-Daten der Zeichen ab.
        /// </summary>
        /// <param name="s">Die anzubietende Zeichenfolge.</param>
        /// <returns>Ein Guid.</returns>
        private static Guid GetHashAsGuid(string s)
        {
            // The 16-byte MD5 digest fits a Guid exactly, so the same input string always maps to
            // the same id.
            using (var crypto = new MD5CryptoServiceProvider())
            {
                // ASCII encoding turns non-ASCII characters into '?', so names differing only in
                // such characters share one hash.
                byte[] bytes = Encoding.ASCII.GetBytes(s);

                return new Guid(crypto.ComputeHash(bytes));
            }
        }

        /// <summary>
        /// Ermittelt eine einzigartige Benutzer-Id für das aktuell angemeldete Benutzerkonto.
        /// </summary>
        /// <returns>Eine Guid.</returns>
        private static Guid GetUserId()
        {
            // Domain and user name are upper-cased so that the id does not depend on letter case,
            // e.g. "corp\anna" and "CORP\Anna" give the same Guid.
            return GetHashAsGuid(Environment.UserDomainName.ToUpper() + @"\" + Environment.UserName.ToUpper());
        }


        /// <summary>
        /// Schreibt die akzeptierten neuen Lizenzdaten und überschreibt die alten.
        /// </summary>
        /// <param name="data">Die Daten.</param>
        /// <exception cref="InvalidOperationException">Der Dateipfad für die Lizenzdatei konnte nicht bestimmt werden.</exception>
        private void StoreLicenseData(byte[] data)
        {
            string fileName = GetLicenseFilePath();
            if (fileName == null) {
                throw new InvalidOperationException("Could not determine license file path.");
            }

            string directory = Path.GetDirectoryName(fileName);
            // Creates the product directory on first storage; existing files are overwritten by
            // WriteAllBytes.
            if (!Directory.Exists(directory)) {
                Directory.CreateDirectory(directory);
            }

            File.WriteAllBytes(fileName, data);
        }

        /// <summary>
        /// Ruft den Lizenzvalidator ab.
        /// </summary>
        /// <param name="licenseContent"></param>
        /// <returns></returns>
        private ZenlabexLicenseValidator GetLicenseValidator(string licenseContent)
        {
            // Every validator uses the product's public key, rejects floating licenses and denies
            // multiple concurrent usage.
            var nullValidationFlags = new ZenlabexLicenseValidator(GetPublicKey(), licenseContent)
            { DisableFloatingLicenses = true, MultipleLicenseUsageBehavior = AbstractLicenseValidator.MultipleLicenseUsage.Deny };
            // Future checks are switched off, so validation relies on the signature and dates in
            // the license content.
            nullValidationFlags.DisableFutureChecks();

            return nullValidationFlags;
        }

        #region Public asserter

        /// <summary>
        /// Ruft die Lizenz als Zeichenfolge ab.
        /// </summary>
        /// <param name="licenseData">Die Lizenzdaten.</param>
        /// <returns>Das Lizenz in Zeichenfolgenform.</returns>
        private static string GetLicenseAsString(byte[] licenseData)
        {
            return Encoding.UTF8.GetString(licenseData);
        }

        /// <summary>
        /// Ruft die Lizenz als Byte-Matrix ab.
        /// </summary>
        /// <param name="licenseContent">Der Lizenzinhalt.</param>
        /// <returns>Die Lizenz in Byte-Matrixform.</returns>
        private static byte[] GetLicenseAsArray(string licenseContent)
        {
            return Encoding.UTF8.GetBytes(licenseContent);
        }

        /// <summary>
        /// Rhino Lizenz in Zenlabex Lizenz überführen
        /// </summary>
        /// <param name="license">Rhino Lizenz</param>
        /// <param name="licenseContent">Rohe Lizenz als Dokument</param>
        /// <returns>Zenlabex Lizenz</returns>
        private Core.License RhinoLicenseToCoreLicense(ZenlabexLicenseValidator license, string licenseContent)
        {
            // Client id, public key and user id are taken from the current machine and product
            // rather than from the license attributes, and the private key is never set.
            return new Core.License
            {
                AllowedUsers = GetAllowedUsers(license.LicenseAttributes)?.ToList(),
                Characteristics = GetCharacteristics(license.LicenseAttributes)?.ToDictionary(x => x.Key, y => y.Value),
                CustomerKey = GetCustomerKey(license.LicenseAttributes),
                ExpirationDate = license.ExpirationDate,
                LicenseId = GetLicenseId(license.LicenseAttributes),
                LicenseType = GetLicenseType(license),
                ClientId = GetClientId(),
                LicenseValidationType = GetLicenseValidationType(license.LicenseAttributes),
                Components = GetComponents(license.LicenseAttributes)?.ToList(),
                LockedUsers = GetLockedUsers(license.LicenseAttributes)?.ToList(),
                Name = license.Name,
                PrivateKey = null,
                PublicKey = GetPublicKey(),
                PublisherUrl = GetPublisherUrl(license.LicenseAttributes),
                RawContent = licenseContent,
                RefreshInterval = GetRefreshInterval(license.LicenseAttributes),
                UserId = GetUserId()
            };
        }

        /// <summary>
        /// Verifiziert und die Lizenz, wobei nur die dateigestützte Lizenz verwendet wird. Gibt eine Ausnahme aus, wenn die Lizenz nicht korrekt
        /// installiert/gültig ist
        /// </summary>
        public void AssertValidLicense()
        {
            // Validates only the license file at the product's path; a missing file raises
            // LicenseFileNotFoundException before any parsing.
            var licenseFilePath = GetLicenseFilePath();
            if (!File.Exists(licenseFilePath)) {
                throw new Errors.LicenseFileNotFoundException();
            }
            var licenseData = File.ReadAllBytes(licenseFilePath);

            LoadAndAssertValidLicense(licenseData);
        }

        /// <summary>
        /// Validiert gegen eine bestimmte Lizenz und gibt eine Ausnahme aus, wenn die Lizenz verwendet. im aktuellen System nicht gültig ist Kunde
        /// kann mehrere Lizenzen haben Wir wollen sicherstellen, dass keine von ihnen interferieren, aus diesem Grund akzeptiert dieser
        /// Methodenkanal aktiv werden
        /// </summary>
        /// <param name="licenseData"></param>
        public void AssertValidLicense(byte[] licenseData)
        {
            LoadAndAssertValidLicense(licenseData);
        }

        /// <summary>
        /// Lädt die vorhandene Lizenz
        /// </summary>
        /// <returns></returns>
        public Core.License LoadLicense()
        {
            var licenseFilePath = GetLicenseFilePath();
            if (!File.Exists(licenseFilePath)) {
                throw new Errors.LicenseFileNotFoundException();
            }
            var licenseData = File.ReadAllBytes(licenseFilePath);
            return LoadLicense(licenseData);
        }

        /// <summary>
        /// Lädt die Lizenz aus den angegebenen Daten, ohne Ablauf oder Invalidierung als Fehler zu behandeln
        /// </summary>
        /// <param name="licenseData"></param>
        /// <returns></returns>
        public Core.License LoadLicense(byte[] licenseData)
        {
            // Expiry and invalidation are only logged here, so an expired license still loads;
            // other Rhino validation errors still propagate.
            var licenseContent = Encoding.UTF8.GetString(licenseData);
            var nullValidationFlags = GetLicenseValidator(licenseContent);
            nullValidationFlags.LicenseExpired += expirationDate =>
            {
                Log.Info("LoadLicense called with an expired license. Ignoring.");
            };
            nullValidationFlags.LicenseInvalidated += invalidationType =>
            {
                Log.Info("LoadLicense called with an invalidated license. Ignoring.");
            };
            nullValidationFlags.AssertValidLicense();

            return RhinoLicenseToCoreLicense(nullValidationFlags, licenseContent);
        }

        /// <summary>
        /// Lädt die vorhandene Lizenz und gibt eine Ausnahme aus, wenn dies nicht der Fall ist, da ihre Nutzung nicht erlaubt ist. Sollte es
        /// gültig sein, wird es auch als geladen markiert, um zu verhindern, dass dieselbe Lizenz mehrmals verwendet wird
        /// </summary>
        public Core.License LoadAndAssertValidLicense(byte[] licenseData)
        {
            var licenseContent = GetLicenseAsString(licenseData);
            var nullValidationFlags = GetLicenseValidator(licenseContent);
            // The event handlers only record the failure; it is rethrown after AssertValidLicense
            // returns so that expiry and invalidation surface as the component's own exceptions.
            LicenseException assertValidLicenseException = null;
            nullValidationFlags.LicenseInvalidated += invalidationType =>
            {
                Log.WarnFormat("License invalidated (Invalidation type: {0}).", invalidationType);
                assertValidLicenseException = new LicenseInvalidException();
            };
            nullValidationFlags.LicenseExpired += expirationDate =>
            {
                Log.WarnFormat("License expired (Expiration date: {0} UTC).", expirationDate);
                assertValidLicenseException = new Errors.LicenseExpiredException();
            };
            try
            {
                // If both events fire, the exception of the later handler wins.
                nullValidationFlags.AssertValidLicense();
                if (assertValidLicenseException != null)
                {
                    throw assertValidLicenseException;
                }
            }
            catch (Rhino.Licensing.LicenseNotFoundException)
            {
                Log.Warn("LicenseNotFoundException raised. License seems not to be for us.");
                throw new LicenseInvalidException();
            }
            catch (RhinoLicensingException ex)
            {
                Log.WarnFormat("RhinoLicensingException raised. Message: {0}", ex.Message);
                // Any other Rhino error keeps its full text, including stack trace, in the message
                // of a generic LicenseException.
                throw new LicenseException(ex.ToString());
            }

            Log.DebugFormat("License type: {0}", nullValidationFlags.LicenseType);
            switch (nullValidationFlags.LicenseType)
            {
                case LicenseType.Personal:
                    // A personal license is accepted only if its user id equals the device's
                    // client id.
                    if (nullValidationFlags.UserId == GetClientId()) {
                        return this.RhinoLicenseToCoreLicense(nullValidationFlags, licenseContent);
                    }
                    Log.WarnFormat("License is not for this client.");
                    throw new InvalidClientException();
                // Types other than Personal and Floating, e.g. Trial, Standard or Subscription,
                // are rejected as not issued for this client.
                default:
                    Log.WarnFormat("License type '{0}' currently not handled.", nullValidationFlags.LicenseType);
                    throw new InvalidClientException();
                case LicenseType.Floating:
                    return RhinoLicenseToCoreLicense(nullValidationFlags, licenseContent);
            }
        }

        #endregion Public asserter

        #region Properties

        /// <summary>
        /// Ruft die zugelassenen Benutzer ab.
        /// </summary>
        /// <returns></returns>
        private static IEnumerable<Guid> GetAllowedUsers(IDictionary<string, string> licenseAttributes)
        {
            if (licenseAttributes != null && licenseAttributes.TryGetValue("allowed_users", out string usersList))
            {
                // Empty entries are dropped and entries that are not Guids are silently skipped,
                // e.g. "a,,{guid}" yields only the one Guid.
                foreach (string entry in usersList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (!Guid.TryParse(entry, out Guid userId))
                    {
                        continue;
                    }
                    yield return userId;
                }
            }
        }

        /// <summary>
        /// Ruft die Eigenheiten der Attribute der Lizenzdateien ab.
        /// </summary>
        /// <param name="licenseAttributes">Die Attribute der Lizenzdateien.</param>
        /// <returns>Die Eigenheiten der Attribute.</returns>
        private static IEnumerable<KeyValuePair<string, string>> GetCharacteristics(IDictionary<string, string> licenseAttributes)
        {
            if (licenseAttributes != null)
            {
                foreach (var license in licenseAttributes)
                {
                    // Only attributes with the case-insensitive prefix characteristic_ are
                    // returned, with the prefix removed, e.g. characteristic_seats=5 yields
                    // seats=5.
                    if (!license.Key.StartsWith("characteristic_", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    string result = license.Key.Substring("characteristic_".Length);
                    string value = license.Value;

                    yield return new KeyValuePair<string, string>(result, value);
                }
            }
        }

        /// <summary>
        /// Ruft den Kundenschlüssel ab.
        /// </summary>
        /// <param name="licenseAttributes">Die Attribute.</param>
        /// <returns>Der Kundenschlüssel.</returns>
        private static string GetCustomerKey(IDictionary<string, string> licenseAttributes)
        {
            if (licenseAttributes != null && licenseAttributes.TryGetValue("customer_key", out string customerKey))
            {
                return customerKey;
            }

            return null;
        }

        /// <summary>
        /// Ruft die Lizenz-Id ab.
        /// </summary>
        /// <param name="licenseAttributes">Die Lizenzattribute.</param>
        /// <returns>Die Lizenz-Id.</returns>
        private static Guid GetLicenseId(IDictionary<string, string> licenseAttributes)
        {
            if (licenseAttributes != null && licenseAttributes.TryGetValue("license_id", out string licenseId))
            {
                if (Guid.TryParse(licenseId, out Guid licenseIdResult))
                {
                    return licenseIdResult;
                }
            }

            // A missing or unparsable license_id yields Guid.Empty instead of an error.
            return Guid.Empty;
        }

        /// <summary>
        /// Ruft den Lizenztyp ab.
        /// </summary>
        /// <param name="license">Der Lizenztyp</param>
        /// <returns>Der Lizenztyp.</returns>
        private static Core.LicenseType GetLicenseType(ZenlabexLicenseValidator license)
        {
            switch (license.LicenseType)
            {
                case LicenseType.Trial:
                    return Core.LicenseType.Trial;
                case LicenseType.Personal:
                    return Core.LicenseType.Personal;
                case LicenseType.Standard:
                    return Core.LicenseType.Standard;
                case LicenseType.Subscription:
                    return Core.LicenseType.Subscription;
                case LicenseType.Floating:
                    return Core.LicenseType.Floating;
                default:
                    return Core.LicenseType.Unknown;
            }
        }

        /// <summary>
        /// Ruft den Lizenz-Überprüfungsstatus ab.
        /// </summary>
        /// <param name="licenseAttributes">Die Lizenzattribute.</param>
        /// <returns></returns>
        private static Core.LicenseValidationType GetLicenseValidationType(IDictionary<string, string> licenseAttributes)
        {
            if (licenseAttributes != null && licenseAttributes.TryGetValue("validation_type", out string validationType))
            {
                if (int.TryParse(validationType, out int validationTypeResult))
                {
                    // Any integer is cast without a range check, so values outside the enum pass
                    // through unchanged.
                    return (Core.LicenseValidationType)validationTypeResult;
                }
            }

            // A missing or unparsable validation_type defaults to Unlimited.
            return Core.LicenseValidationType.Unlimited;
        }
        
        /// <summary>
        /// Ruft die gesperrten Benutzer ab.
        /// </summary>
        /// <param name="licenseAttributes"></param>
        /// <returns></returns>
        private static IEnumerable<Guid> GetLockedUsers(IDictionary<string, string> licenseAttributes)
        {
            if (licenseAttributes != null && licenseAttributes.TryGetValue("locked_users", out string usersList))
            {
                // Empty segments fail Guid parsing and are skipped, so the result matches
                // splitting with RemoveEmptyEntries.
                foreach (string entry in usersList.Split(','))
                {
                    if (!Guid.TryParse(entry, out Guid userId))
                    {
                        continue;
                    }
                    yield return userId;
                }
            }
        }

        /// <summary>
        /// Ruft den Serveradressen ab.
        /// </summary>
        /// <param name="licenseAttributes">Die Serveradressen.</param>
        /// <returns>Die Serveradressen.</returns>
        private static string GetPublisherUrl(IDictionary<string, string> licenseAttributes)
        {
            if (licenseAttributes != null && licenseAttributes.TryGetValue("publisher_url", out string url))
            {
                return url;
            }

            return null;
        }

        /// <summary>
        /// Ruft das Aktualisierungsintervall der Lizenz ab.
        /// </summary>
        /// <param name="licenseAttributes">Die Lizenzattribute.</param>
        /// <returns>Das Aktualisierungsintervall.</returns>
        private static TimeSpan GetRefreshInterval(IDictionary<string, string> licenseAttributes)
        {
            if (licenseAttributes != null && licenseAttributes.TryGetValue("refresh_interval", out string interval))
            {
                // Uses TimeSpan format, e.g. "1.00:00:00" is one day; a missing or unparsable
                // value gives TimeSpan.Zero.
                if (TimeSpan.TryParse(interval, out TimeSpan intervalResult))
                {
                    return intervalResult;
                }
            }

            return TimeSpan.Zero;
        }

        /// <summary>
        /// Ruft die Zeichenfolgen in der Lizenzdatei ab.
        /// </summary>
        /// <param name="licenseAttributes"></param>
        /// <returns></returns>
        private static IEnumerable<string> GetComponents(IDictionary<string, string> licenseAttributes)
        {
            if (licenseAttributes != null && licenseAttributes.TryGetValue("components", out string components))
            {
                // Components are returned as written, without trimming, and empty entries are
                // dropped.
                foreach (string component in components.Split(new char[] { ',' },
                    StringSplitOptions.RemoveEmptyEntries))
                {
                    yield return component;
                }
            }
        }

        #endregion Properties

        #endregion Methoden
    }
}
