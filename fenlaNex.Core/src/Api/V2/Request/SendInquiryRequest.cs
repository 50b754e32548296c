namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Body of the request for sending an enquiry to a sender or a laboratory
    /// </summary>
    public class SendInquiryRequest
    {
        /// <summary>
        /// The token for the session
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// The result id
        /// </summary>
        public int? ResultId { get; set; }

        /// <summary>
        /// The sender id
        /// </summary>
        public int? SenderId { get; set; }

        /// <summary>
        /// The inquiry text
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// The client who is sending the inquiry
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The email address of the client sending the inquiry
        /// </summary>
        public string EMail { get; set; }

        /// <summary>
        /// The phone number of the client sending the inquiry
        /// </summary>
        public string Phone { get; set; }
    }
}
