/*
 * Declares five order-entry steps, numbered 0 to 4 in listed order; Patient is 0.
 */
namespace fenlaNex.Connect.fenlaNex.BL.Transform.Configuration
{
    public enum OrderEntryInitStep
    {
        Patient,
        OrderData,
        Requests,
        Material,
        Screening
    }
}
