/*
 * Carries the XML namespace URIs found in the service directory; the cache hands the product and
 * service ones to the parsers.
 */
namespace fenlaNex.Connect.TI.Services.ConnectorCommon.Models
{
    /// <summary>
    /// Namespaces für den Konnektor
    /// </summary>
    public class NamespaceInformation
    {
        public string NsProductInformation { get; set; } = "";
        public string NsServiceInformation { get; set; } = "";
        public string NsServiceDirectory { get; set; } = "";
    }
}
