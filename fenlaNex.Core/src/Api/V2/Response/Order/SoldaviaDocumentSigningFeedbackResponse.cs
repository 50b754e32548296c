namespace fenlaNex.Core.Api.V2.Response.Order
{
    /// <summary>
    /// Antwortobjekt für das signieren eines Dokumentes.
    /// </summary>
    public class SoldaviaDocumentSigningFeedbackResponse
    {
    }
}
