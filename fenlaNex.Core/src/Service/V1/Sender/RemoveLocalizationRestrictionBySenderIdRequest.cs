using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Sender
{
    /// <summary>
    /// Entfernt die Restriction (Sender-Localization) anhand von Datenbank-Keys.
    /// </summary>
    public class RemoveLocalizationRestrictionBySenderIdRequest : INeedTokenRequest
    {
        /// <summary>
        /// Token für Authentifizierung.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Datenbank-Id des gewünschten Senders.
        /// </summary>
        public int SenderId { get; set; }

        /// <summary>
        /// Datenbank-Id der gewünschten Localization.
        /// </summary>
        public int LocalizationId { get; set; }
    } // class
} // namespace
