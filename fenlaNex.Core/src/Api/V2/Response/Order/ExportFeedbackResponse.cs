namespace fenlaNex.Core.Api.V2.Response.Order
{
    /// <summary>
    /// Antwortobjekt für das exportieren der Auftragsbestätigung.
    /// </summary>
    public class ExportFeedbackResponse
    {
    }
}
