namespace fenlaNex.Core.Api.V2.Request.Order.Prepare
{
    /// <summary>
    /// Informationen über den Rechnungsempfänger.
    /// </summary>
    public class OrderPrepareInvoiceRecipient
    {
        /// <summary>
        /// Titel.
        /// </summary>
        public string Title { get; set; }
        
        /// <summary>
        /// Vorname.
        /// </summary>
        public string Firstname { get; set; }
        
        /// <summary>
        /// Nachname.
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// Straße.
        /// </summary>
        public string Street { get; set; }
        
        /// <summary>
        /// Postleitzahl.
        /// </summary>
        public string Zip { get; set; }
        
        /// <summary>
        /// Ort.
        /// </summary>
        public string City { get; set; }
    }
}
