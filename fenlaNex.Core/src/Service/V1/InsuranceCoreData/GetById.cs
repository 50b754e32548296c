/*
 * Defines the token-authenticated request for one insurance core data record by id and the
 * response carrying InsuranceCoreDataInfo. That shape is also used by the billing Vknr lookup and
 * the insurance ident lookup. Status is Success or InsuranceCoreDataNotFound.
 */
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Service.V1.Common;
using System;

namespace fenlaNex.Core.Service.V1.InsuranceCoreData
{
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int InsuranceCoreDataId { get; set; }
    }

    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public InsuranceCoreDataInfo InsuranceCoreData { get; set; }

        public class InsuranceCoreDataInfo
        {
            public int Id { get; set; }
            public string BillingVknr { get; set; }
            public string Name { get; set; }
            public string ShortName { get; set; }
            /// <summary>
            /// ValidUntil is a nullable DateTime, so a record may carry no end date.
            /// FollowerInsuranceBillingVknr holds another Vknr as a string, not an int id.
            /// </summary>
            public DateTime? ValidUntil { get; set; }
            public string FollowerInsuranceBillingVknr { get; set; }
            public FeeRegulations FeeRegulation { get; set; }
        }

        public enum StatusCode
        {
            Success,
            InsuranceCoreDataNotFound,
        }
    }
}
