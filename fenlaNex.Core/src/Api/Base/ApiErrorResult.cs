/*
 * Holds the error code and optional text of a failed API call; BaseCore builds one by
 * deserializing an error response body.
 */
using Newtonsoft.Json;


namespace fenlaNex.Core.Api.Base
{
    public class ApiErrorResult
    {
        public ApiErrorCode ErrorCode { get; set; }
        public string Description { get; set; }

        public ApiErrorResult(ApiErrorCode errorCode, string description = "")
        {
            ErrorCode = errorCode;
            Description = description;
        }
    }
}
