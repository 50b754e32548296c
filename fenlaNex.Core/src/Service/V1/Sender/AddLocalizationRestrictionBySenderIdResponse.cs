using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Sender
{
    /// <summary>
    /// Antwort auf AddLocalizationRestrictionBySenderIdRequest. Wird verwendet, falls der Sender gefunden wurde.
    /// </summary>
    public class AddLocalizationRestrictionBySenderIdResponse : IStatusCodeResponse<AddLocalizationRestrictionBySenderIdResponse.StatusCode>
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
            /// Success is 0 and also the default, so an unset Status reads as Success.
            /// </summary>
            Success,
            /// <summary>
            /// Value 1. Keep it in this position, because clients compare the numeric value.
            /// </summary>
            LocalizationNotFound
        }
    } // class
} // namespace
