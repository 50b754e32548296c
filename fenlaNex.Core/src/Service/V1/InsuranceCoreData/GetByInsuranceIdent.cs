/*
 * Looks up an insurance ident string under a token and returns an InsuranceIdentInfo and an
 * InsuranceCoreDataInfo together, reusing the shapes from the two by-id lookups, or the
 * InsuranceIdentNotFound status.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.InsuranceCoreData
{
    public class GetByInsuranceIdentRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public string InsuranceIdent { get; set; }
    }

    public class GetByInsuranceIdentResponse : IStatusCodeResponse<GetByInsuranceIdentResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public GetInsuranceIdentByIdResponse.InsuranceIdentInfo InsuranceIdent { get; set; }
        public GetByIdResponse.InsuranceCoreDataInfo InsuranceCoreData { get; set; }

        public enum StatusCode
        {
            Success,
            InsuranceIdentNotFound,
        }
    }
}
