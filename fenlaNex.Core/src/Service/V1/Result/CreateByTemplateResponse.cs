using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Result
{
	/// <summary>
    /// Antwort auf CreateByTemplateRequest
    /// </summary>
	public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
	{
        /// <summary>
        /// Datenbank-Id des neuen Ergebnisses.
        /// </summary>
        public int NewResultId { get; set; }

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
            /// Numbered by position from 0. NewResultId only has meaning when the status is
            /// Success.
            /// </summary>
            Success,
            /// <summary>
            /// Value 1.
            /// </summary>
            InvalidSender,
            /// <summary>
            /// Value 2.
            /// </summary>
            LaboratoryNotFound,
            /// <summary>
            /// Value 3.
            /// </summary>
            SenderNotFound,
            /// <summary>
            /// Value 4. Append new codes after this one so the existing numbers stay the same.
            /// </summary>
            PatientNotFound
        }
    } // class
} // namespace
