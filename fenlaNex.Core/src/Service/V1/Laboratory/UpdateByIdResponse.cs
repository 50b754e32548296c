/*
 * Reports the outcome of a laboratory update. Apart from Success, each code names one lookup or
 * validation failure, such as an invalid order number, unlabeled materials, a duplicate ident or a
 * missing archive path. Only Status and StatusDescription are returned.
 */
using fenlaNex.Core.Common;
using fenlaNex.Core.Service.V1.Common;
using Newtonsoft.Json;

namespace fenlaNex.Core.Service.V1.Laboratory
{
    public class UpdateByIdResponse : IStatusCodeResponse<UpdateByIdResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            OrderNumberLengthInvalid = 1,
            OrderNumberFormatInvalid = 2,
            MaterialsWithoutALabelDetected = 3,
            LaboratoryIdentAlreadyUsed = 4,
            SubjectAreaNotSpecifiedOrInvalid = 5,
            LaboratoryNotFound = 6,
            ResultDocumentArchivePathNotSpecified = 7,
        }
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
    }
}
