/*
 * Decides whether an order's insurance data is incomplete enough that the user should be asked to
 * extend it.
 */
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Import;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using log4net;

namespace fenlaNex.Connect.App.InsuranceData
{
    public static class OrderPrepareExtensions
    {
        public static ILog Log = LogManager.GetLogger(typeof(OrderPrepareExtensions));

        public static bool ShouldShowExtendInsuranceDialog(this OrderPrepare order)
        {
            // order.Order.Insurance must be set; a missing account type always asks for extension.
            if (order.Order.Insurance.AccountType == OrderPrepareAccountType.Unknown)
            {
                Log.Debug($"ExtendInsuranceDialog should be shown. No account type given.");

                return true;
            }

            // Panel and private patients both require a non-blank insurance number; any other
            // known account type never triggers the dialog.
            if (order.Order.Insurance.AccountType == OrderPrepareAccountType.PanelPatient)
            {
                if (string.IsNullOrWhiteSpace(order.Order.Insurance.HealthInsuranceNumber))
                {
                    Log.Debug($"ExtendInsuranceDialog should be shown. Account type PanelPatient needs HealthInsuranceNumber.");
                    return true;
                }
            }
            else if (order.Order.Insurance.AccountType == OrderPrepareAccountType.PrivatePatient)
            {
                if (string.IsNullOrWhiteSpace(order.Order.Insurance.HealthInsuranceNumber))
                {
                    Log.Debug($"ExtendInsuranceDialog should be shown. Account type PrivatePatient needs HealthInsuranceNumber.");
                    return true;
                }
            }

            return false;
        }
    }
}
