using System.Collections.Generic;
using fenlaNex.Core.Api.V2.Request.Authentication;

namespace fenlaNex.Core.Api.V2.Request.Order
{
    /// <summary>
    /// Struktur für den Aufruf der Methode zum Setzen des Ergebnis-Status
    /// eines exportierten Auftrags.
    /// </summary>
    public class ExportFeedbackRequest
    {
        /// <summary>
        /// Absender des Auftrags.
        /// </summary>
        public LoginRequest Authentication { get; set; }
        
        /// <summary>
        /// Liste der Rückmeldungen.
        /// </summary>
        public List<ExportFeedback> Feedbacks { get; set; }
    }
}
