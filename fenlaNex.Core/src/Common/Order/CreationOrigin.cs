/*
 * Where an order was created; Unknown is zero, and All is an ordinary member at 4.
 */
namespace fenlaNex.Core.Common.Order
{
    public enum CreationOrigin
    {
        Unknown = 0,
        Api = 1,
        Web = 2,
        Screening = 3,
        All = 4,
        ScreeningApi = 5
    }
}
