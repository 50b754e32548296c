using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Sender
{
	/// <summary>
    /// Antwort auf CreateByTemplateRequest
    /// </summary>
	public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
	{
        /// <summary>
        /// Datenbank-Id des neuen Senders.
        /// </summary>
        public int NewSenderId { get; set; }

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
            /// Numbered by position from 0. NewSenderId only has meaning when the status is
            /// Success.
            /// </summary>
            Success,
            /// <summary>
            /// Value 1.
            /// </summary>
            CustomerNoAlreadyExists,
            /// <summary>
            /// Value 2. Append new codes after this one.
            /// </summary>
            LaboratoryNotFound,
        }
    } // class
} // namespace
