/*
 * Names a result by ResultId so that its laboratory messages can be deleted.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryMessage
{
    public class DeleteByResultIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int ResultId { get; set; }
    }
}
