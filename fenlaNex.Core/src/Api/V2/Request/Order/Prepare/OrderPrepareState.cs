/*
 * Ranks order preparation states from Normal up to VeryImportant, with Unknown zero.
 */
namespace fenlaNex.Core.Api.V2.Request.Order.Prepare
{
    public enum OrderPrepareState
    {
        Unknown = 0,
        Normal = 1,
        Important = 2,
        VeryImportant = 3
    }
}
