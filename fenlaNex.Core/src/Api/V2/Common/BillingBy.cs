namespace fenlaNex.Core.Api.V2.Common
{
    /// <summary>
    /// Information about order billing
    /// </summary>
    public enum BillingBy
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unkown = 0,

        /// <summary>
        /// Laboratory
        /// </summary>
        Laboratory = 1,

        /// <summary>
        /// Sender
        /// </summary>
        Sender = 2,
    }
}
