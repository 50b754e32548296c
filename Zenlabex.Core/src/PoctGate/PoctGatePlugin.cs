namespace Zenlabex.Core.PoctGate
{
    /// <summary>
    /// Plugins which can be licensed for a module.
    /// </summary>
    public enum PoctGatePlugin
    {
        /// <summary>
        /// No plugins selected, but module can be licensed.
        /// </summary>
        None
    }
}
