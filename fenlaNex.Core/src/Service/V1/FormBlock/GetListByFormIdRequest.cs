/*
 * A token-authenticated request that names, by FormId, the form whose blocks are wanted.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.FormBlock
{
    public class GetListByFormIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int FormId { get; set; }
    }
}
