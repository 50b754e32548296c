namespace fenlaNex.Core.Common.Cleanup
{
    /// <summary>
    /// The two Running states are marked blocking; Ready (0) is the default, so a fresh record is
    /// ready to run.
    /// </summary>
    public enum CleanupState
    {
        /// <summary>
        /// document cleanup is ready for execution
        /// </summary>
        Ready = 0,

        /// <summary>
        /// document cleanup in in preparation (BLOCKING)
        /// </summary>
        PrepareRunning = 1,

        /// <summary>
        /// document cleanup is ready for delete 
        /// </summary>
        PrepareFinished = 2,

        /// <summary>
        /// document cleanup running (BLOCKING)
        /// </summary>
        RunRunning = 3
    }
}
