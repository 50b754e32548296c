namespace fenlaNex.Core.Api.V2.Response
{
    /// <summary>
    /// Antwortobjekt für das abfragen ob ein Dokument bereits gedruckt wurde.
    /// </summary>
    public class MarkDocumentAsPrintedResponse
    {
    }
}
