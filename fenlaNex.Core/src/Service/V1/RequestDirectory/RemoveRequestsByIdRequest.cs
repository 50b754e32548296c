/*
 * Asks to remove the requests whose ids are in the RequestId array from the directory
 * RequestDirectoryId, and carries a Token.
 */
using fenlaNex.Core.Service.V1.Common;
namespace fenlaNex.Core.Service.V1.RequestDirectory
{
    public class RemoveRequestsByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int RequestDirectoryId { get; set; }
        public int[] RequestId { get; set; }
    }
}
