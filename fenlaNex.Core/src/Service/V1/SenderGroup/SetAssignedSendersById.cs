namespace fenlaNex.Core.Service.V1.SenderGroup {
    using System.ComponentModel.DataAnnotations;

    using fenlaNex.Core.Service.V1.Common;
    using static fenlaNex.Web.Resources.Validators;

    /// <summary>
    /// A request message with information about setting the senders assigned to a senderGroup
    /// </summary>
    public class SetAssignedSendersByIdRequest : INeedTokenRequest {

        /// <summary>
        /// Gets or sets the security token.
        /// </summary>
        /// <value>
        /// The user security token.
        /// </value>
        public string Token { get; set; }

        /// <summary>
        /// Gets or sets the id of the sender group for setting assigned senders.
        /// </summary>
        /// <value>
        /// The ID of the sender group.
        /// </value>
        [Range(0, int.MaxValue, ErrorMessageResourceName = "Validator_SenderGroup_InvalidSenderGroupId", ErrorMessageResourceType = typeof(SenderGroupResources))]
        public int SenderGroupId { get; set; }

        /// <summary>
        /// Gets or sets the IDs of the senders.
        /// </summary>
        /// <value>
        /// The IDs of the senders.
        /// </value>
        public int[] SenderIds { get; set; }
    }

    /// <summary>
    /// Response message with information about sender
    /// </summary>
    public class SetAssignedSendersByIdResponse : IStatusCodeResponse<SetAssignedSendersByIdResponse.StatusCode> {

        /// <summary>
        /// Sender group messages status codes
        /// </summary>
        public enum StatusCode {

            /// <summary>
            /// The success.
            /// </summary>
            Success = 0,

            /// <summary>
            /// Sender Group not found
            /// </summary>
            SenderGroupNotFound = 1,

            /// <summary>
            /// Sender not found
            /// </summary>
            SenderNotFound = 2
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public StatusCode Status { get; set; }

        /// <summary>
        /// Gets or sets the description of the status.
        /// </summary>
        /// <value>
        /// The status description.
        /// </value>
        public string StatusDescription { get; set; }
    }
}
