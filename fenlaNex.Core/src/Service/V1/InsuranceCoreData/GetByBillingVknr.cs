/*
 * Looks up insurance core data by its billing Vknr string under a token. It returns the
 * InsuranceCoreDataInfo shape defined by GetById, or the BillingVknrNotFound status.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.InsuranceCoreData
{
    public class GetByBillingVknrRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public string BillingVknr { get; set; }
    }

    public class GetByBillingVknrResponse : IStatusCodeResponse<GetByBillingVknrResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public GetByIdResponse.InsuranceCoreDataInfo InsuranceCoreData { get; set; }

        public enum StatusCode
        {
            Success,
            BillingVknrNotFound,
        }
    }
}
