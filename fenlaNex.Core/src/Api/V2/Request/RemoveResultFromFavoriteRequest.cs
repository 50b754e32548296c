namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Request to remove result from favoriate
    /// </summary>
    public class RemoveResultFromFavoriteRequest
    {
        /// <summary>
        /// Session token and the id of the result to remove from favourites.
        /// </summary>
        public string Token { get; set; }
        public int ResultId { get; set; }
    }
}
