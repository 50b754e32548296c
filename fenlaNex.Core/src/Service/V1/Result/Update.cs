/*
 * Request and response for writing back a whole result, sent in the same ResultInfo shape that
 * GetByIdResponse returns. Status separates success from five failure codes, which cover the
 * sender, laboratory, patient and result that the payload refers to.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Result
{
    public class UpdateRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public GetByIdResponse.ResultInfo Result { get; set; }
    }

    public class UpdateResponse : IStatusCodeResponse<UpdateResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            InvalidSender = 1,
            LaboratoryNotFound = 2,
            SenderNotFound = 3,
            PatientNotFound = 4,
            ResultNotFound = 5
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
    }
}
