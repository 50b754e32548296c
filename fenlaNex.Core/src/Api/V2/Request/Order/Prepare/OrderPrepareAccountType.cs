/*
 * Account types for order preparation, with explicit values and Unknown as zero.
 */
namespace fenlaNex.Core.Api.V2.Request.Order.Prepare
{
    public enum OrderPrepareAccountType
    {
        Unknown = 0,
        PanelPatient = 1,
        PrivatePatient = 2,
        OtherInvoiceRecipient = 3,
        Sender = 4
    }
}
