namespace fenlaNex.Core.Service.V1.Common
{
    /// <summary>
    /// An interface for all responses with status code support.
    /// </summary>
    /// <typeparam name="T">The enumeration to use a the status code type.</typeparam>
    public interface IStatusCodeResponse<T> where T : struct
    {
        /// <summary>
        /// T must be a value type, so a status can never be null.
        /// </summary>
        T Status { get; set; }
        string StatusDescription { get; set; }
    }
}
