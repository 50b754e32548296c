/*
 * Names a laboratory request by RequestId so that its tests can be listed.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryTest
{
    public class GetListByRequestIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int RequestId { get; set; }
    }
}
