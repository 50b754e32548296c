/*
 * Reports an export outcome; Unknown is zero and so the default.
 */
namespace fenlaNex.Core.Api.V2.Common
{
    public enum ExportOrderStatus
    {
        Unknown = 0,
        Successful = 1,
        Error = 2
    }
}
