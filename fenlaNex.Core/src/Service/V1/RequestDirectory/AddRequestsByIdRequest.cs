/*
 * Asks to add the requests whose ids are in the RequestId array to the directory
 * RequestDirectoryId, and carries a Token.
 */
using fenlaNex.Core.Service.V1.Common;
namespace fenlaNex.Core.Service.V1.RequestDirectory
{
    public class AddRequestsByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int RequestDirectoryId { get; set; }
        public int[] RequestId { get; set; }
    }
}
