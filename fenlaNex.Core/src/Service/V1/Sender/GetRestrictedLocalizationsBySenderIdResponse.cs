using fenlaNex.Core.Service.V1.Common;
using fenlaNex.Core.Service.V1.Localization;

namespace fenlaNex.Core.Service.V1.Sender
{
    /// <summary>
    /// Antwort auf GetRestrictedLocalizationsBySenderIdRequest. 
    /// Wird verwendet, falls die Regionalisierung des Senders benutzerdefiniert ist.
    /// </summary>
    public class GetRestrictedLocalizationsBySenderIdResponse : IStatusCodeResponse<GetRestrictedLocalizationsBySenderIdResponse.StatusCode>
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
        /// Angefragte Localizations.
        /// </summary>
        public Localization.GetByIdResponse.LocalizationInfo[] Entries { get; set; }

        /// <summary>
        /// Gibt den Zustand der Operation an.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// This is the only member and it is 0. Entries uses the LocalizationInfo type from the
            /// Localization namespace, which is qualified here because the name would otherwise
            /// clash with this namespace's GetByIdResponse.
            /// </summary>
            Success
        }
    } // class
} // namespace
