/*
 * Request and response for deleting the result data of one result, chosen by ResultId. Status
 * separates success from an unknown result and from a user not assigned to the sender.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.ResultData
{
    public class DeleteByResultIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int ResultId { get; set; }
    }

    public class DeleteByResultIdResponse : IStatusCodeResponse<DeleteByResultIdResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            ResultNotFound = 1,
            UserNotAssignedToSender = 2
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
    }
}
