namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Request to add result to favoriate
    /// </summary>
    public class AddResultToFavoriteRequest
    {
        /// <summary>
        /// Session token from login or registration, plus the id of the result to mark as
        /// favourite.
        /// </summary>
        public string Token { get; set; }
        public int ResultId { get; set; }
    }
}
