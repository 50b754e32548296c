/*
 * Names the request by RequestId and lists the test ids to remove from it, together with the
 * Token.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class RemoveTestsByTestIdsRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int RequestId { get; set; }
        public int[] TestIdsToRemove { get; set; }
    }
}
