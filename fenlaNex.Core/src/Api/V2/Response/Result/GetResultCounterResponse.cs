namespace fenlaNex.Core.Api.V2.Response.Result
{
    /// <summary>
    /// Antwortobjekt für den Zähler der Ergebnisse.
    /// </summary>
    public class GetResultCounterResponse
    {
        /// <summary>
        /// Anzahl aller Ergebnisse unter Berücksichtigung der Filter.
        /// </summary>
        public int? CounterAllResults { get; set; }

        /// <summary>
        /// Anzahl der ungelesenden Ergebnisse unter Berücksichtigung der Filter.
        /// </summary>
        public int? CounterUnreadResults { get; set; }

        /// <summary>
        /// Anzahl der pathologischen Ergebnisse unter Berücksichtigung der Filter.
        /// </summary>
        public int? CounterPathologicalResults { get; set; }

        /// <summary>
        /// Anzahl der dringenden Ergebnisse unter Berücksichtigung der Filter.
        /// </summary>
        public int? CounterUrgentResults { get; set; }

        /// <summary>
        /// Anzahl der favorisierten Ergebnisse unter Berücksichtigung der Filter.
        /// </summary>
        public int? CounterFavoriteResults { get; set; }

        /// <summary>
        /// Anzahl der archivierten Ergebnisse unter Berücksichtigung der Filter.
        /// </summary>
        public int? CounterArchiveResults { get; set; }

        /// <summary>
        /// Anzahl der schwer pathologischen Ergebnisse unter Berücksichtigung der Filter.
        /// </summary>
        public int? CounterHighPathologicalResults { get; set; }
    }
}
