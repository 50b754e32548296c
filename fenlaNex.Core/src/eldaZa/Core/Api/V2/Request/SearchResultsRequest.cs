using System;

namespace eldaZa.Core.Api.V2.Request
{
    /// <summary>
    /// Stellt einen Request zum Suchen von Ergebnissen dar.
    /// </summary>
    public class SearchResultsRequest
    {
        /// <summary>
        /// Token für Authentifizierung
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Freitextsuche
        /// </summary>
        public string Query { get; set; }

        /// <summary>
        /// Beginn des Zeitraums für welches Ergebnisse gelistet werden.
        /// </summary>
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// Ende des Zeitraums für welches Ergebnisse gelistet werden.
        /// </summary>
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Gibt an, ob nur Ergebnisse vom Typ "Befund" oder "Vorbefund" gelistet werden sollen.
        /// </summary>
        public ResultSearchType SearchType { get; set; }

        /// <summary>
        /// Gibt an, wie die Ergebnisliste sortiert werden soll.
        /// </summary>
        public ResultSearchOrderType Order { get; set; }
    }
}
