namespace fenlaNex.Core.Api.V2.Response.Order
{
    /// <summary>
    /// Antwortobjekt für das herunterladen eines Dokumentes.
    /// </summary>
    public class FetchDocumentResponse
    {
        /// <summary>
        /// Das Dokument in bytes.
        /// </summary>
        public byte[] Document { get; set; }
    }
}
