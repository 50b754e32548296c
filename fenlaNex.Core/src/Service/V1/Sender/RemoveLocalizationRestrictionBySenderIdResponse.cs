using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Sender
{
    /// <summary>
    /// Antwort auf RemoveLocalizationRestrictionBySenderIdRequest. Wird verwendet, falls der Sender gefunden wurde.
    /// </summary>
    public class RemoveLocalizationRestrictionBySenderIdResponse : IStatusCodeResponse<RemoveLocalizationRestrictionBySenderIdResponse.StatusCode>
    {/// <summary>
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
            /// Success is 0 and also the default of an unset Status.
            /// </summary>
            Success,
            /// <summary>
            /// Value 1. Clients compare the numeric value, so keep this position.
            /// </summary>
            LocalizationNotFound
        }
    } // class
} // namespace
