namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// An enumeration defining all supported remote implementation types.
    /// </summary>
    public enum RemoteImplementationType
    {
        /// <summary>
        /// Api is declared first, so it is the default value (0).
        /// </summary>
        Api,
        Service
    }
}
