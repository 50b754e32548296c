/*
 * Lists, under a token, the insurance idents for one insurance core data id. They come back as an
 * array with a status whose only defined value is Success.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.InsuranceCoreData
{
    public class GetInsuranceIdentListByInsuranceCoreDataIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int InsuranceCoreDataId { get; set; }
    }

    public class GetInsuranceIdentListByInsuranceCoreDataIdResponse : IStatusCodeResponse<GetInsuranceIdentListByInsuranceCoreDataIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public InsuranceIdentInfo[] Entries { get; set; }

        /// <summary>
        /// This InsuranceIdentInfo is a separate nested type from
        /// GetInsuranceIdentByIdResponse.InsuranceIdentInfo and has no ValidFrom or ValidUntil, so
        /// the two are not interchangeable.
        /// </summary>
        public class InsuranceIdentInfo
        {
            public int Id { get; set; }
            public string InsuranceIdent { get; set; }
            public string Name { get; set; }
            public int InsuranceCoreDataId { get; set; }
        }

        public enum StatusCode
        {
            Success,
        }
    }
}
