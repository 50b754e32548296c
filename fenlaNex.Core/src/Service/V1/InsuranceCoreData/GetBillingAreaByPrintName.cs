/*
 * Looks up a billing area by its print name under a token. The response returns a BillingAreaInfo,
 * or Success is replaced by the BillingAreaNotFound status.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.InsuranceCoreData
{
    public class GetBillingAreaByPrintNameRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public string PrintName { get; set; }
    }

    public class GetBillingAreaByPrintNameResponse : IStatusCodeResponse<GetBillingAreaByPrintNameResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public BillingAreaInfo BillingArea { get; set; }

        /// <summary>
        /// BillingAreaInfo carries its own Id, an int InsuranceCoeDataId, a PrintName string and
        /// the BillingArea text as a plain string.
        /// </summary>
        public class BillingAreaInfo
        {
            public int Id { get; set; }
            public int InsuranceCoeDataId { get; set; }
            public string PrintName { get; set; }
            public string BillingArea { get; set; }
        }

        public enum StatusCode
        {
            Success,
            BillingAreaNotFound,
        }
    }
}
