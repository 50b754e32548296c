/*
 * Holds a status code, a message and a warning count as plain public fields.
 */
namespace fenlaNex.Core.Api.V2.Response
{
    public class BaseResponse
    {
        public string StatusCode;
        public string Message;
        public int WarningCount;
    }
}
