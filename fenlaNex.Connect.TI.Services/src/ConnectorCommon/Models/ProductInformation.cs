/*
 * Describes the connector product as parsed from the service directory.
 */
namespace fenlaNex.Connect.TI.Services.ConnectorCommon.Models
{
    /// <summary>
    /// Informationen über den Konnektor
    /// </summary>
    public class ProductInformation
    {
        /// <summary>
        /// Every field defaults to an empty string, so the placeholder set at the start of a
        /// refresh, or left after a failed one, holds no nulls.
        /// </summary>
        public string ProductName { get; set; } = "";
        public string ProductVendorName { get; set; } = "";
        public string ProductVendorId { get; set; } = "";
        public string ProductCode { get; set; } = "";
        public string HardwareVersion { get; set; } = "";
        public string FirmwareVersion { get; set; } = "";
        public string ProductType { get; set; } = "";
        public string ProductTypeVersion { get; set; } = "";
    }
}
