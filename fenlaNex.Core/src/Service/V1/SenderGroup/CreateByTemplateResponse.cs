using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.SenderGroup
{
    /// <summary>
    /// Antwort auf CreateByTemplateRequest.
    /// </summary>
    public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
    {
        /// <summary>
        /// Datenbank-Id der neuen Kundengruppe.
        /// </summary>
        public int NewSenderGroupId { get; set; }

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
            /// Numbered by position from 0. NewSenderGroupId only has meaning when the status is
            /// Success.
            /// </summary>
            Success,
            /// <summary>
            /// Value 1.
            /// </summary>
            LaboratoryNotFound,
            /// <summary>
            /// Value 2. Append new codes after this one.
            /// </summary>
            SenderNotFound
        }
    } // class
} // namespace
