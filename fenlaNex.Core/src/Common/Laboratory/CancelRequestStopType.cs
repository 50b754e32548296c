namespace fenlaNex.Core.Common.Laboratory
{
    /// <summary>
    /// Time is zero, so an unset stop type uses the deadline rule, e.g. partial result date plus
    /// three days.
    /// </summary>
    public enum CancelRequestStopType
    {
        /// <summary>
        /// E.g., For Request who has date of Partial-Result (Teildatum),
        /// users have time until three days past the partial result date to cancel the request.
        /// So the deadline is the Teildatum +3 days
        /// </summary>
        Time = 0,

        /// <summary>
        /// Canceling is only allowed on analysis/parameters if the result document is not archived for analysis/parameters
        /// </summary>
        CancelPerParameter = 1,

        /// <summary>
        /// Canceling is only allowed while the document of the underlying order still exist instead of a time restriction/deadline,
        /// e.g., order pdf is created.
        /// Disclaimer: the deadline may change for different account-types
        /// </summary>
        CancelPerOrder = 2
    }
}
