/*
 * Request and response for marking one result as confirmed by its id. Besides Success, Status has
 * codes named for an unknown result, a user not assigned to the sender, and a result that is
 * already confirmed.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Result
{
    public class SetConfirmedByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int ResultId { get; set; }
    }

    public class SetConfirmedByIdResponse : IStatusCodeResponse<SetConfirmedByIdResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            ResultNotFound = 1,
            UserNotAssignedToSender = 2,
            AlreadyConfirmed = 3
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
    }
}
