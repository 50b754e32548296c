/*
 * Chooses how order numbers are allocated; GlobalCounter is the zero default.
 */
namespace fenlaNex.Core.Api.V2.Common
{
    public enum OrderNumberAllocationType
    {
        GlobalCounter = 0,
        OwnCounter = 1,
        Manually = 2,
    }
}
