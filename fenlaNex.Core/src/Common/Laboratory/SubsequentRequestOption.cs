namespace fenlaNex.Core.Common.Laboratory
{
    /// <summary>
    /// SubsequentRequestOption describes the possibilities of creating further subsequent requests on an order.
    /// </summary>
    public enum SubsequentRequestOption
    {
        NotAllowed = 0,
        NoLimitation = 1,
        Time = 2
    }
}
