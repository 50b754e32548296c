using System;

namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Request to get the value trend of a test.
    /// </summary>
    public class GetValueTrendRequest
    {
        /// <summary>
        /// <c>Token</c> recieved when logging in / registering
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Gets or sets the patient id.
        /// </summary>
        /// <value>
        /// The patient id.
        /// </value>
        public int PatientId { get; set; }

        /// <summary>
        /// Gets or sets the ident of the test.
        /// </summary>
        /// <value>
        /// The ident.
        /// </value>
        public string Identifier { get; set; }

        /// <summary>
        /// Gets or sets the start date.
        /// </summary>
        /// <value>
        /// The start date
        /// </value>
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// Gets or sets the end date.
        /// </summary>
        /// <value>
        /// The end date.
        /// </value>
        public DateTime? EndDate { get; set; }
    }
}
