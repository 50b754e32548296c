namespace fenlaNex.Core.Api.V2.Request.Order.Prepare
{
    /// <summary>
    /// Information über eine Schwangerschaft.
    /// </summary>
    public class OrderPreparePregnancyInformation
    {
        /// <summary>
        /// Dauer der Schwangerschaft in Wochen.
        /// </summary>
        public int DurationInWeeks { get; set; }
        
        /// <summary>
        /// zusätzliche Anzahl an Tagen.
        /// </summary>
        public int DurationInDays { get; set; }

        /// <summary>
        /// Besteht eine Schwangerschaft?
        /// </summary>
        public bool? IsPregnant { get; set; }
    }
}
