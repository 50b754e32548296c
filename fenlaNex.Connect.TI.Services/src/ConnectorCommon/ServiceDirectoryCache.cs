/*
 * Holds one process-wide snapshot of the connector's service directory. RefreshAsync fetches the
 * directory XML through the requester, with the client certificate when one is set, and parses
 * product and service data with ServiceDirectoryReader. The lookup methods search that in-memory
 * list by service name and version and throw ConnectorDataNotFoundException when nothing matches.
 * Lookups find nothing until a refresh has succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using fenlaNex.Connect.TI.Services.ConnectorCommon.Models;
using log4net;

namespace fenlaNex.Connect.TI.Services.ConnectorCommon
{
    public class ServiceDirectoryCache
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(ServiceDirectoryReader));
        private static ServiceDirectoryCache instance = null;
        private List<ServiceInformation> services = new List<ServiceInformation>();

        /// <summary>
        /// Can be replaced so that another requester supplies the XML; RefreshAsync uses it for
        /// every fetch.
        /// </summary>
        public IServiceDirectoryRequester ServiceDirectoryRequester { get; set; } = new ServiceDirectoryRequester();

        private ServiceDirectoryCache() { }

        public static ServiceDirectoryCache Instance
        {
            get
            {
                if (instance == null) instance = new ServiceDirectoryCache();
                return instance;
            }
        }

        /// <summary>
        /// When set, it is sent as the TLS client certificate; when null, the directory is fetched
        /// without one.
        /// </summary>
        public X509Certificate2 Certificate { get; set; }

        public ProductInformation Product { get; private set; }
        public DateTime LastRefreshTime { get; private set; }

        /// <summary>
        /// Product and the list are reset before the request, so after any failure they stay empty,
        /// LastRefreshTime keeps its old value and the error is only logged.
        /// </summary>
        public async Task RefreshAsync(string url)
        {
            Product = new ProductInformation();
            services.Clear();

            try
            {
                string xmlString;
                if (Certificate == null)
                {
                    Log.Debug("Abfrage des Dienstverzeichnisses ohne Zertifikat...");
                    xmlString = await ServiceDirectoryRequester.RequestInformationAsync(url);
                }
                else
                {
                    Log.Debug("Abfrage des Dienstverzeichnisses mit Zertifikat...");
                    xmlString = await ServiceDirectoryRequester.RequestInformationAsync(url, Certificate);
                }

                var reader = new ServiceDirectoryReader();
                // Namespaces come first because both parsers need their namespace URIs.
                NamespaceInformation namespaces = reader.ReadNamespaceInformation(xmlString);
                Product = reader.ReadProductInformation(xmlString, namespaces.NsProductInformation);
                services = reader.ReadServiceInformation(xmlString, namespaces.NsServiceInformation);

                LastRefreshTime = DateTime.Now;
            }
            catch (Exception e)
            {
                Log.Error("Fehler beim Abfragen der Konnektorinformationen.", e);
            }
        }

        public List<string> GetServiceNames()
        {
            return services.Select(s => s.Name).ToList();
        }

        public ServiceInformation GetService(string name)
        {
            // Names match exactly and case-sensitively.
            ServiceInformation service = services.FirstOrDefault(s => s.Name.Equals(name));
            if (service == null)
                throw new ConnectorDataNotFoundException("Der Service mit dem Name " + name + " wurde nicht gefunden.");
            return service;
        }

        /// <summary>
        /// With the default isValid true the version found must pass IsValid, with false it must
        /// fail it; a mismatch throws the exception with its default message.
        /// </summary>
        public ServiceVersion GetServiceVersion(string name, string version, bool isValid = true)
        {
            ServiceInformation service = services.FirstOrDefault(s => s.Name.Equals(name));
            if (service == null)
                throw new ConnectorDataNotFoundException("Service mit Name " + name + " nicht gefunden.");
            ServiceVersion serviceVersion = service.Versions.FirstOrDefault(v => v.Version.Equals(version));
            if (serviceVersion == null)
                throw new ConnectorDataNotFoundException("Version " + version + " existiert für Service mit Name " + name + " nicht.");
            if (serviceVersion.IsValid() != isValid)
                throw new ConnectorDataNotFoundException();
            return serviceVersion;
        }

        /// <summary>
        /// For a service whose versions 1.0 and 2.0 both have a usable endpoint, this yields the
        /// name line, "gültig:1.0, 2.0" and an empty "ungültig:" list; any failure, including an
        /// unknown name, gives an empty string.
        /// </summary>
        public string GetServiceInfo(string name)
        {
            var ret = new StringBuilder();
            try
            {
                var service = GetService(name);
                IEnumerable<ServiceVersion> validVersions = service.Versions.Where(v => v.IsValid());
                string validString = string.Join(", ", validVersions.Select(v => v.Version).ToArray());
                IEnumerable<ServiceVersion> invalidVersions = service.Versions.Where(v => !v.IsValid());
                string invalidString = string.Join(", ", invalidVersions.Select(v => v.Version).ToArray());

                ret.AppendLine(service.Name + ":");
                ret.AppendLine("\tgültig:" + validString);
                ret.AppendLine("\tungültig:" + invalidString);
            }
            catch
            {
                return string.Empty;
            }
            return ret.ToString();
        }
    }
}
