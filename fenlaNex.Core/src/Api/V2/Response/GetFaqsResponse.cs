/*
 * One FAQ item: a question text and its answer text.
 */
namespace fenlaNex.Core.Api.V2.Response
{
    public class GetFaqsResponse
    {
        public string Question { get; set; }
        public string Answer { get; set; }
    }
}
