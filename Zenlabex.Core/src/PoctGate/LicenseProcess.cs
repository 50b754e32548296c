namespace Zenlabex.Core.PoctGate
{
    /// <summary>
    /// License process.
    /// </summary>
    public enum LicenseProcess
    {
        /// <summary>
        /// Calculation is made by license type.
        /// </summary>
        DefaultByType
    }
}
