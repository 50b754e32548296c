/*
 * Area codes used by the API, numbered in steps of ten.
 */
namespace fenlaNex.Core.Common
{
    public enum ApiAreaCode
    {
        ResultManagement = 10,
        OrderManagement = 20
    }
}
