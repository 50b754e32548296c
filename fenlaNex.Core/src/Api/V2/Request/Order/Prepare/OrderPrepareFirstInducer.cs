namespace fenlaNex.Core.Api.V2.Request.Order.Prepare
{
    /// <summary>
    /// Informationen über den primären Auftraggeber.
    /// </summary>
    public class OrderPrepareFirstInducer
    {
        /// <summary>
        /// Lebenslange Arztnummer (LANR).
        /// </summary>
        public string Lanr { get; set; }
        
        /// <summary>
        /// Betriebsstättennummer (BSNR).
        /// </summary>
        public string Bsnr { get; set; }
    }
}
