/*
 * Export query by token and data box ids, with a retrieval limit and an optional offset.
 */
namespace fenlaNex.Core.Api.V2.Request.DataBox
{
    public class GetMessagesForExportRequest
    {
        public string Token { get; set; }

        public int RetrievalLimit { get; set; }

        public int? Offset { get; set; }

        public int[] DataBoxIds { get; set; }
    }
}
