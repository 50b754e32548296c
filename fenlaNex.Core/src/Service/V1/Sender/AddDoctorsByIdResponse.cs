using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Sender
{
	/// <summary>
	/// Antwort auf AddDoctorsByIdRequest
	/// </summary>
	public class AddDoctorsByIdResponse : IStatusCodeResponse<AddDoctorsByIdResponse.StatusCode>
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
            /// Numbered by position from 0. New codes belong at the end so that existing numbers
            /// keep their meaning.
            /// </summary>
            Success,
            /// <summary>
            /// Value 1.
            /// </summary>
            SenderNotFound,
			/// <summary>
			/// Value 2. The trailing comma is allowed, and more members can be appended after it.
			/// </summary>
			DoctorsNotFound,
        }
    } // class
} // namespace
