namespace fenlaNex.Connect.Jalrefen.Transform.Storage.Models
{
    /// <summary>
    /// Stored as its int value in MOrders.Status.
    /// </summary>
    public enum OrderStatus
    {
        Open = 0
    }
}
