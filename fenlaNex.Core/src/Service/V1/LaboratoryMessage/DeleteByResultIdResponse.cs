/*
 * Reports the outcome of deleting by result id: Success, an unknown result, or a user who is not
 * assigned to the result's sender.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryMessage
{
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
