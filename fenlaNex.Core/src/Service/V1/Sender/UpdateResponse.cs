using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Sender
{
	/// <summary>
    /// Respons auf Update-Request
    /// </summary>
	public class UpdateResponse : IStatusCodeResponse<UpdateResponse.StatusCode>
	{
        /// <summary>
        /// Statuscode der Antwort.
        /// </summary>
        public StatusCode Status { get; set; }

        /// <summary>
        /// Statusbezeichnung der Antwort.
        /// </summary>
        public string StatusDescription { get; set; }

        /// <summary>
        /// Gibt den Zustand der Operation an.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Numbered by position from 0. New members belong at the end.
            /// </summary>
            Success,
            /// <summary>
            /// Value 1.
            /// </summary>
            SenderNotFound,
            /// <summary>
            /// Value 2.
            /// </summary>
            CustomerNoAlreadyExists,
            /// <summary>
            /// Value 3. The trailing comma is allowed.
            /// </summary>
            LaboratoryNotFound,
        }
    } // class
} // namespace
