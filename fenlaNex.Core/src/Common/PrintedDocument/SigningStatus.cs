namespace fenlaNex.Core.Common.PrintedDocument
{
    // ReSharper disable UnusedMember.Global
    public enum SigningStatus
    {
        /// <summary>
        /// Zero is NotSoldavia, the default for an unset status.
        /// </summary>
        NotSoldavia = 0,
        Unsigned = 1,
        Succeeded = 2,
        Failed = 3,
        Aborted = 4,
        ReceivedOk = 5,
        SigningNotAllowed = 6,
        SignedPassed = 7,
        ReceivedFailed = 8,
        Started = 9,
        Finished = 10
    }
    // ReSharper restore UnusedMember.Global
}
