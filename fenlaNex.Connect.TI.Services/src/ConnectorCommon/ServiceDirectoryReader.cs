/*
 * Reads a service directory XML document in three independent passes: namespace discovery, product
 * details and the list of services. A caller first takes the namespace URIs from
 * ReadNamespaceInformation and then passes the matching URI to ReadProductInformation or
 * ReadServiceInformation, since those look elements up only in that namespace. Each method parses
 * the whole string anew and no state is shared. Empty input gives an empty result, and parse
 * failures are logged and also give an empty result instead of reaching the caller.
 */
using log4net;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using fenlaNex.Connect.TI.Services.ConnectorCommon.Models;

namespace fenlaNex.Connect.TI.Services.ConnectorCommon
{
    public class ServiceDirectoryReader
    {
        /// <summary>
        /// These keys serve twice: as substrings searched for in namespace URIs and, for the first
        /// two, as local element names.
        /// </summary>
        private const string ProductInformationKey = "ProductInformation";
        private const string ServiceInformationKey = "ServiceInformation";
        private const string ServiceDirectoryKey = "ServiceDirectory";
        private static readonly ILog Log = LogManager.GetLogger(typeof(ServiceDirectoryReader));

        /// <summary>
        /// Matches each namespace declared on the root by case-sensitive substring, so a URI
        /// containing "ServiceInformation" becomes NsServiceInformation; with several candidates
        /// the first declaration in attribute order wins, and a key nothing matches stays an empty
        /// string.
        /// </summary>
        public NamespaceInformation ReadNamespaceInformation(string xmlString)
        {
            if (string.IsNullOrEmpty(xmlString))
                return new NamespaceInformation();

            using (var sr = new StringReader(xmlString))
            {
                try
                {
                    var xml = XDocument.Load(sr);
                    // Both default and prefixed xmlns attributes count, and only their values, the
                    // URIs, are kept.
                    var ns = xml.Root.Attributes().Where(nsi => nsi.IsNamespaceDeclaration).Select(e => e.Value)
                        .ToArray();

                    return new NamespaceInformation
                    {
                        NsProductInformation = ns.FirstOrDefault(c => c.Contains(ProductInformationKey)) ??
                                               string.Empty,
                        NsServiceInformation = ns.FirstOrDefault(c => c.Contains(ServiceInformationKey)) ??
                                               string.Empty,
                        NsServiceDirectory = ns.FirstOrDefault(c => c.Contains(ServiceDirectoryKey)) ?? string.Empty
                    };
                }
                catch (Exception e)
                {
                    // Logged, not rethrown; control falls through to the empty result after the
                    // using block.
                    Log.Error("Fehler beim Parsen der Namespaceinformationen.", e);
                }
            }

            return new NamespaceInformation();
        }

        /// <summary>
        /// Reads the first ProductInformation child of the root in namespace xmlNs; each field
        /// follows a fixed element path and becomes "" where any step is missing, and with no such
        /// child a default ProductInformation comes back.
        /// </summary>
        public ProductInformation ReadProductInformation(string xmlString, string xmlNs)
        {
            if (string.IsNullOrEmpty(xmlString))
                return new ProductInformation();

            using (var sr = new StringReader(xmlString))
            {
                try
                {
                    var xml = XDocument.Load(sr);
                    // XNamespace compares by the exact URI string, so a namespace differing in one
                    // character matches no element and the default object is returned rather than
                    // an error.
                    var ns = XNamespace.Get(xmlNs);
                    // For example HardwareVersion comes from
                    // ProductIdentification/ProductVersion/Local/HWVersion; the null-conditional
                    // chain turns a missing Local element into "".
                    return xml.Root.Elements(ns + ProductInformationKey).Select(
                        pi => new ProductInformation
                        {
                            ProductName = pi.Element(ns + "ProductMiscellaneous")?.Element(ns + "ProductName")
                                              ?.Value ?? "",
                            ProductVendorName =
                                pi.Element(ns + "ProductMiscellaneous")?.Element(ns + "ProductVendorName")
                                              ?.Value ?? "",
                            ProductVendorId = pi.Element(ns + "ProductIdentification")
                                                    ?.Element(ns + "ProductVendorID")
                                                    ?.Value ?? "",
                            ProductCode = pi.Element(ns + "ProductIdentification")?.Element(ns + "ProductCode")
                                             ?.Value ?? "",
                            HardwareVersion =
                                pi.Element(ns + "ProductIdentification")?.Element(ns + "ProductVersion")
                                   ?.Element(ns + "Local")?.Element(ns + "HWVersion")
                                   ?.Value ?? "",
                            FirmwareVersion =
                                pi.Element(ns + "ProductIdentification")?.Element(ns + "ProductVersion")
                                   ?.Element(ns + "Local")?.Element(ns + "FWVersion")
                                   ?.Value ?? "",
                            ProductType = pi.Element(ns + "ProductTypeInformation")?.Element(ns + "ProductType")
                                              ?.Value ?? "",
                            ProductTypeVersion =
                                pi.Element(ns + "ProductTypeInformation")?.Element(ns + "ProductTypeVersion")
                                   ?.Value ?? ""
                        }).FirstOrDefault() ?? new ProductInformation();
                }
                catch (Exception e)
                {
                    Log.Error("Fehler beim Parsen der Produktinformationen.", e);
                }
            }

            return new ProductInformation();
        }

        /// <summary>
        /// Builds one ServiceInformation per Service element under the root's ServiceInformation
        /// element, each with its versions; Versions stays null for a service without a Versions
        /// element, while a Versions element without Version children gives an empty list.
        /// </summary>
        public System.Collections.Generic.List<ServiceInformation> ReadServiceInformation(string xmlString,
            string xmlNs)
        {
            if (string.IsNullOrEmpty(xmlString))
                return new System.Collections.Generic.List<ServiceInformation>();

            using (var sr = new StringReader(xmlString))
            {
                try
                {
                    var xml = XDocument.Load(sr);
                    var ns = XNamespace.Get(xmlNs);
                    // When the root has no ServiceInformation element, Elements is called on null
                    // and the catch below returns an empty list. Attributes such as Name,
                    // TargetNamespace, Version and Location are read without a namespace, as
                    // unprefixed attributes belong to none, while elements use ns.
                    return xml.Root.Element(ns + ServiceInformationKey)
                               .Elements(ns + "Service").Select(pi => new ServiceInformation
                               {
                                   Name = pi.Attribute("Name")?.Value ?? "",
                                   Description = pi.Element(ns + "Abstract")?.Value ?? "",
                                   Versions = pi.Element(ns + "Versions")
                                                     ?.Elements(ns + "Version").Select(v =>
                                                         new ServiceVersion
                                                         {
                                                             TargetNameSpace = v.Attribute("TargetNamespace")
                                                                                  ?.Value ?? "",
                                                             Version = v.Attribute("Version")?.Value ?? "",
                                                             Description = v.Element(ns + "Abstract")?.Value ?? "",
                                                             EndpointHttp = v.Element(ns + "Endpoint")
                                                                              ?.Attribute("Location")
                                                                              .Value ?? "",
                                                             EndpointHttps = v.Element(ns + "EndpointTLS")
                                                                               ?.Attribute("Location")
                                                                               .Value ?? ""
                                                         }).ToList()
                               }).ToList() ?? new System.Collections.Generic.List<ServiceInformation>();
                }
                catch (Exception e)
                {
                    Log.Error("Fehler beim Parsen der Serviceinformationen.", e);
                }
            }

            return new System.Collections.Generic.List<ServiceInformation>();
        }
    }
}
