/*
 * Billing responsibility: Undefined (0, the default), Laboratory (1) or Sender (2).
 */
namespace fenlaNex.Core.Common.ResultData
{
    public enum ResponsibleForBilling
    {
        Undefined = 0,
        Laboratory = 1,
        Sender = 2
    }
}
