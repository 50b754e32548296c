namespace fenlaNex.Core.Api.V2.Request.Order.Prepare
{
    /// <summary>
    /// Patientenwohnadresse.
    /// </summary>
    public class OrderPreparePatientAddress
    {
        /// <summary>
        /// Straße.
        /// </summary>
        public string Street { get; set; }
        
        /// <summary>
        /// Hausnummer.
        /// </summary>
        public string Number { get; set; }
        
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
