using fenlaNex.Core.Api.V2.Common;

namespace fenlaNex.Core.Api.V2.Response
{
    /// <summary>
    /// Antwortobjekt einer Systembenachrichtigung.
    /// </summary>
    public class GetNotificationInfoResponse
    {
        /// <summary>
        /// Benachrichtigungsmaske.
        /// </summary>
        public NotificationInfoMask NotificationInfo { get; set; }

        /// <summary>
        /// Anzahl aller pathologischen ungelesenen Ergebnisse.
        /// </summary>
        public int CountOfUnreadPathologicalResults { get; set; }

        /// <summary>
        /// Anzahl aller dringenden ungelesenen Ergebnisse.
        /// </summary>
        public int CountOfUnreadUrgentResults { get; set; }

        /// <summary>
        /// Anzahl aller nicht pathologischen ungelesenen Ergebnisse.
        /// </summary>
        public int CountOfUnreadNormalResults { get; set; }

        /// <summary>
        /// Anzahl aller ungelesenen Ergebnisse.
        /// </summary>
        public int CountOfUnreadTotal { get; set; }
    }
}
