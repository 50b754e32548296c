/*
 * Names by RequestId the request to mark, and carries the Token.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class SetAddtionalInformationReadRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int RequestId { get; set; }
    }
}
