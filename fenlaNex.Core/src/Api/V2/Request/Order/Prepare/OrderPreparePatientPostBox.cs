namespace fenlaNex.Core.Api.V2.Request.Order.Prepare
{
    /// <summary>
    /// Postbox des Patienten.
    /// </summary>
    public class OrderPreparePatientPostBox
    {
        /// <summary>
        /// Postbox.
        /// </summary>
        public string PostBox { get; set; }
        
        /// <summary>
        /// Postleitzahl.
        /// </summary>
        public string Zip { get; set; }
        
        /// <summary>
        /// Ort.
        /// </summary>
        public string City { get; set; }
        
        /// <summary>
        /// Ländercode.
        /// </summary>
        public string CountryCode { get; set; }
    }
}
