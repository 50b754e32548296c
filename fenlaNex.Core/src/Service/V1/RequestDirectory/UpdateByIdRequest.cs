/*
 * Carries a Token and the changed directory as a RequestDirectoryInfo from GetByIdResponse.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestDirectory
{
    public class UpdateByIdRequest: INeedTokenRequest
    {
        public string Token { get; set; }
        public GetByIdResponse.RequestDirectoryInfo RequestDirectory { get; set; }
    }
}
