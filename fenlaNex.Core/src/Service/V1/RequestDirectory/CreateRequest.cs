/*
 * Asks for a new request directory under LaboratoryId, with a Url, a Name and a SubjectArea, and
 * carries a Token. CreateResponse answers with the new DirectoryId.
 */
using fenlaNex.Core.Common.Laboratory;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestDirectory
{
    public class CreateRequest: INeedTokenRequest
    {
        public string Token { get; set; }
        public int LaboratoryId { get; set; }
        public string Url { get; set; }
        public string Name { get; set; }
        public RequestSupport SubjectArea { get; set; }
    }
}
