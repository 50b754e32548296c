namespace Zenlabex.Core.Api.V1.Request.License
{
    /// <summary>
    /// Client type.
    /// </summary>
    public enum ClientType
    {
        /// <summary>
        /// Desktop computer.
        /// </summary>
        Desktop,

        /// <summary>
        /// Server computer.
        /// </summary>
        Server
    }
}
