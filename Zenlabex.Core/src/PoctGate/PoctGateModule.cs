namespace Zenlabex.Core.PoctGate
{
    /// <summary>
    /// Available module of POCT Gate.
    /// </summary>
    public enum PoctGateModule
    {
        /// <summary>
        /// Transmit is zero, so an entry whose Module is never set reads as Transmit.
        /// </summary>
        Transmit,
        Receive,
        QC
    }
}
