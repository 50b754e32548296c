namespace fenlaNex.Core.Api.V2.Response
{
    /// <summary>
    /// Antwortobjekt für Anfragen.
    /// </summary>
    public class SendInquiryResponse
    {
        /// <summary>
        /// Gibt an ob die Anfrage versendet werden konnte.
        /// </summary>
        public bool Successful { get; set; }
    }
}
