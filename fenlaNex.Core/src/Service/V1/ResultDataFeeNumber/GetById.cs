/*
 * Request and response for reading one fee number entry by id, plus the ResultDataFeeNumberInfo
 * shape that the other ResultDataFeeNumber messages reuse. Each entry belongs to a result data row
 * through ResultDataId.
 */
using fenlaNex.Core.Common.ResultData;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.ResultDataFeeNumber
{
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int ResultDataFeeNumberId { get; set; }
    }

    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            ResultDataFeeNumberNotFound = 1
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public ResultDataFeeNumberInfo ResultDataFeeNumber { get; set; }

        public class ResultDataFeeNumberInfo
        {
            public int Id { get; set; }
            public int ResultDataId { get; set; }
            public string FeeNumber { get; set; }
            /// <summary>
            /// CostsInCent and Multiplier are nullable ints, so a missing amount or factor is sent
            /// as null rather than 0.
            /// </summary>
            public int? CostsInCent { get; set; }
            public string TypeOfExamination { get; set; }
            public int? Multiplier { get; set; }
            public string Explanation { get; set; }
            public ResponsibleForBilling BillingThrough { get; set; }
        }
    }
}
