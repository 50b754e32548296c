/*
 * Fetches one investigation type by id under a token. The response carries an
 * InvestigationTypeInfo holding only Id and Name, and its status enum defines Success alone.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.InvestigationType
{
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int InvestigationTypeId { get; set; }
    }

    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public InvestigationTypeInfo InvestigationType { get; set; }

        public class InvestigationTypeInfo
        {
            public int Id { get; set; }
            public string Name { get; set; }
        }

        public enum StatusCode
        {
            Success,
        }
    }
}
