/*
 * Request and response for finding one result data row within a result by its LaboratoryTestIdent.
 * The two not-found codes keep an unknown result apart from a result that has no row with that
 * ident, and the row comes back as this namespace's ResultDataInfo.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.ResultData
{
    public class GetByLaboratoryTestIdentRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public string LaboratoryTestIdent { get; set; }
        public int ResultId { get; set; }
    }

    public class GetByLaboratoryTestIdentResponse : IStatusCodeResponse<GetByLaboratoryTestIdentResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            ResultNotFound = 1,
            ResultDataNotFound = 2
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public GetByIdResponse.ResultDataInfo ResultData { get; set; }
    }
}
