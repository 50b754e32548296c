namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Request to get a barcode for sending it to a laboratory
    /// </summary>
    public class GetBarcodeForSenderRequest
    {
        /// <summary>
        /// Session token and the barcode value to resolve.
        /// </summary>
        public string Token { get; set; }
        public string Barcode { get; set; }

        /// <summary>
        /// The laboratory the barcode is meant for.
        /// </summary>
        public int LaboratoryId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the barcode will be checked in datamatrix reader.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [check in]; otherwise, <c>false</c>.
        /// </value>
        public bool CheckIn { get; set; }
    }
}
