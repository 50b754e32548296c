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
        Aborted = 4
    }
    // ReSharper restore UnusedMember.Global
}
