#region

using fenlaNex.Core.Api.V2.Response.News;

#endregion

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Service contract for news. The laboratory id is optional, so the caller may pass null.
    /// </summary>
    public interface INews
    {
        /// <summary>
        ///     Holt News vom Server
        /// </summary>
        /// <param name="laboratoryId">Die Labor Id, optional</param>
        /// <returns></returns>
        GetNewsResponse Get(int? laboratoryId);
    }
}
