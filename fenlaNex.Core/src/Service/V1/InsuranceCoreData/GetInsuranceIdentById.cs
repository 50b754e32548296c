/*
 * Fetches one insurance ident by id under a token. The response's InsuranceIdentInfo is the same
 * shape the ident-string lookup returns, and Status is Success or InsuranceIdentNotFound.
 */
using fenlaNex.Core.Service.V1.Common;
using System;

namespace fenlaNex.Core.Service.V1.InsuranceCoreData
{
    public class GetInsuranceIdentByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int InsuranceIdentId { get; set; }
    }

    public class GetInsuranceIdentByIdResponse : IStatusCodeResponse<GetInsuranceIdentByIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public InsuranceIdentInfo InsuranceIdent { get; set; }

        public class InsuranceIdentInfo
        {
            public int Id { get; set; }
            public string InsuranceIdent { get; set; }
            public string Name { get; set; }
            public int InsuranceCoreDataId { get; set; }
            /// <summary>
            /// ValidFrom and ValidUntil are both nullable, so either end of the validity range may
            /// be left open.
            /// </summary>
            public DateTime? ValidFrom { get; set; }
            public DateTime? ValidUntil { get; set; }
        }

        public enum StatusCode
        {
            Success,
            InsuranceIdentNotFound,
        }
    }
}
