/*
 * Names initialization steps, numbered from zero in declaration order, Patient first.
 */
namespace fenlaNex.Core.Api.V2.Request
{
    public enum InitStep
    {
        Patient,
        OrderData,
        Requests,
        Material
    }
}
