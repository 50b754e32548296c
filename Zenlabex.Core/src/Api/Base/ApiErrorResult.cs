namespace Zenlabex.Core.Api.Base
{
    /// <summary>
    /// APi error result model.
    /// </summary>
    public class ApiErrorResult
    {
        /// <summary>
        /// Error code.
        /// </summary>
        public ApiErrorCode ErrorCode { get; set; }

        /// <summary>
        /// Description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="errorCode">Error code.</param>
        /// <param name="description">Description.</param>
        public ApiErrorResult(ApiErrorCode errorCode, string description = "")
        {
            // Error code is stored exactly as given; no check is made against the enum's defined
            // values.
            ErrorCode = errorCode;
            // Description defaults to an empty string when omitted, but an explicit null is kept
            // as null.
            Description = description;
        }
    }
}
