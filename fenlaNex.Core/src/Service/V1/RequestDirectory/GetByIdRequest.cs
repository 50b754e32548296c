/*
 * Asks for one request directory by RequestDirectoryId and carries a Token.
 */
using fenlaNex.Core.Service.V1.Common;
namespace fenlaNex.Core.Service.V1.RequestDirectory
{
    public class GetByIdRequest: INeedTokenRequest
    {
        public string Token { get; set; }
        public int RequestDirectoryId { get; set; }
    }
}
