/*
 * Fills in derived insurance fields on an order being prepared and decides whether processing goes
 * on. PreProcessOrderData works on the same insurance object in three fixed steps. First it
 * derives a cost carrier billing section from the suffix of the insurance name. Next it adjusts
 * the account type according to AppData.AccountTypeHandling. Last, AppData.ExtendInsuranceDataMode
 * decides whether the given requester is consulted. IsSktInsurantId and
 * DetectAccountTypeFromInsurantId classify an insurant ID by its pattern of letters and digits.
 */
using log4net;
using fenlaNex.Connect.App.Configuration;
using fenlaNex.Connect.App.InsuranceData;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Metadata.Data;
using System.Linq;

namespace fenlaNex.Connect.App.DataHandler
{
    public class OrderDataPreProcessor
    {
        public static ILog Log = LogManager.GetLogger(typeof(OrderDataPreProcessor));

        /// <summary>
        /// An ID must have exactly this length to count as PanelPatient; any other length gives
        /// PrivatePatient.
        /// </summary>
        private const int InsurantIdLength = 10;

        /// <summary>
        /// Expects order.Order.Insurance to be non-null, because the first steps dereference it
        /// directly. The method changes the order in place and returns false only when the
        /// requester returns false.
        /// </summary>
        public static bool PreProcessOrderData(OrderPrepare order, IExtendInsuranceDataRequester extendInsuranceDataRequester)
        {
            if (!string.IsNullOrWhiteSpace(order.Order.Insurance.HealthInsuranceName) &&
                string.IsNullOrWhiteSpace(order.Order.Insurance.CostCarrierBillingSection))
            {
                // Mappings are tried in enumeration order and the first key that ends the name
                // wins, so the order decides between overlapping suffixes.
                foreach (var item in CostCarrierBillingSectionMapping.Mappings)
                {
                    if (order.Order.Insurance.HealthInsuranceName.EndsWith(item.Key))
                    {
                        Log.InfoFormat("From health insurance name derived cost carrier billing section: {0} (Insurance name: '{1}')", item.Key, order.Order.Insurance.HealthInsuranceName);
                        order.Order.Insurance.CostCarrierBillingSection = item.Value;
                        break;
                    }
                }

                // default, if no other mapping applies
                if (string.IsNullOrWhiteSpace(order.Order.Insurance.CostCarrierBillingSection))
                {
                    // Applies when no suffix matched, and also when the matching mapping value was
                    // blank.
                    order.Order.Insurance.CostCarrierBillingSection = "00";
                }
            }

            // Automatic only touches an account type that is still Unknown; a type sent by the
            // source is left as it is.
            if (AppData.AccountTypeHandling == AccountTypeHandlingMode.Automatic)
            {
                if (order.Order.Insurance.AccountType == OrderPrepareAccountType.Unknown)
                {
                    // The ID takes precedence, and the number is examined only when the ID is
                    // blank.
                    if (!string.IsNullOrWhiteSpace(order.Order.Insurance.InsurantId))
                    {
                        Log.DebugFormat("Versuche aus Versicherten-ID ({0}) den Kassenstatus zu ermitteln", order.Order.Insurance.InsurantId);
                        order.Order.Insurance.AccountType = DetectAccountTypeFromInsurantId(order.Order.Insurance.InsurantId);
                        Log.InfoFormat("Automatisch ermittelter Kassenstatus: {0}", order.Order.Insurance.AccountType);
                    }
                    else if (!string.IsNullOrWhiteSpace(order.Order.Insurance.InsurantNumber))
                    {
                        Log.DebugFormat("Versuche aus Versicherten-Nummer ({0}) den Kassenstatus zu ermitteln", order.Order.Insurance.InsurantNumber);
                        order.Order.Insurance.AccountType = DetectAccountTypeFromInsurantId(order.Order.Insurance.InsurantNumber);
                        Log.InfoFormat("Automatisch ermittelter Kassenstatus: {0}", order.Order.Insurance.AccountType);
                    }
                    else
                    {
                        Log.Warn("Versicherten-ID wurde nicht übermittelt, der Kassenstatus kann somit nicht ermittelt werden.");
                    }

                    //  if ermittelter KS == Unknown dann ersetze/setze auf Ersatzwert
                    if (order.Order.Insurance.AccountType == OrderPrepareAccountType.Unknown)
                    {
                        // Being equal here means the configured fallback is itself Unknown, so the
                        // order stays Unknown.
                        if (order.Order.Insurance.AccountType != AppData.AccountType)
                        {
                            Log.InfoFormat("Kassenstatus '{0}' wird geändert auf Ersatzwert '{1}'.", order.Order.Insurance.AccountType, AppData.AccountType);
                            order.Order.Insurance.AccountType = AppData.AccountType;
                        }
                        else
                        {
                            Log.Info("Automatisch ermittelter Kassenstatus entspricht Ersatzwert. Es wird daher keine Ersetzung durchgeführt.");
                        }
                    }
                }
            }
            else if (AppData.AccountTypeHandling == AccountTypeHandlingMode.Overwrite)
            {
                // Replaces any value, including one sent by the source.
                Log.InfoFormat("Überschreibe Kassenstatus von '{0}' mit '{1}'.", order.Order.Insurance.AccountType, AppData.AccountType);
                order.Order.Insurance.AccountType = AppData.AccountType;
            }
            else if (AppData.AccountTypeHandling == AccountTypeHandlingMode.Keep)
            {
                Log.InfoFormat("Kassenstatus wird von Quelle übernommen und nicht geändert.");
            }

            // Falls back to the number only when the ID is null, not when it is empty or
            // whitespace as the earlier checks allow.
            var insurantId = order.Order?.Insurance?.InsurantId;
            if (insurantId == null)
            {
                insurantId = order.Order?.Insurance?.InsurantNumber;
            }

            var isSkt = IsSktInsurantId(insurantId);
            // Never disables everything. In every other mode, including OnlyIfDataMissing,
            // ShouldShowExtendInsuranceDialog can still enable the request.
            var extendInsuranceData = AppData.ExtendInsuranceDataMode != ExtendInsuranceDataMode.Never && (
                AppData.ExtendInsuranceDataMode == ExtendInsuranceDataMode.Always
                || (AppData.ExtendInsuranceDataMode == ExtendInsuranceDataMode.OnlyIfSkt && isSkt)
                || OrderPrepareExtensions.ShouldShowExtendInsuranceDialog(order));

            if (extendInsuranceData)
            {
                // Under OnlyIfSkt an SKT order has its account type reset to Unknown before the
                // requester sees it, which discards the result of the account-type step.
                if (AppData.ExtendInsuranceDataMode == ExtendInsuranceDataMode.OnlyIfSkt && isSkt && order.Order?.Insurance != null)
                {
                    order.Order.Insurance.AccountType = OrderPrepareAccountType.Unknown;
                }

                return extendInsuranceDataRequester.ShouldUseExtendedInsuranceData(order);
            }

            return true;
        }

        /// <summary>
        /// An ID is SKT when it is non-empty and is neither all digits nor one leading letter
        /// followed by digits. Length is not checked: "A123" and "123" give false, "AB12" gives
        /// true.
        /// </summary>
        public static bool IsSktInsurantId(string insurantId)
        {
            if (insurantId == null || insurantId.Length == 0)
            {
                return false;
            }

            if (char.IsLetter(insurantId.First()) && insurantId.Substring(1).All(x => char.IsDigit(x))
                || insurantId.All(x => char.IsDigit(x)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Example: "A123456789" gives PanelPatient, "1234567890" or any length other than 10
        /// gives PrivatePatient, and a 10-character ID with two letters gives Unknown.
        /// </summary>
        private static OrderPrepareAccountType DetectAccountTypeFromInsurantId(string insurantId)
        {
            if (!string.IsNullOrEmpty(insurantId))
            {
                // check for pattern Buchstabe+Ziffern
                if ((char.IsLetter(insurantId[0]) && insurantId.Substring(1).All(x => char.IsNumber(x)) && insurantId.Length == InsurantIdLength) ||
                    (insurantId.Count(x => char.IsLetter(x)) == 1 && insurantId.Count(x => char.IsNumber(x)) == insurantId.Length - 1 && insurantId.Length == InsurantIdLength))
                {
                    // The second alternative accepts the single letter at any position, e.g.
                    // "12345A7890" gives PanelPatient.
                    return OrderPrepareAccountType.PanelPatient;
                }
                else if (insurantId.All(x => char.IsNumber(x)) || insurantId.Length != InsurantIdLength)
                {
                    // Any length other than ten lands here, including letters-only strings such as
                    // "AB". char.IsNumber also admits numeric characters that are not decimal
                    // digits.
                    return OrderPrepareAccountType.PrivatePatient;
                }
            }

            // Reached for empty input or for ten characters matching neither pattern, such as
            // "12345678-9".
            return OrderPrepareAccountType.Unknown;
        }
    }
}
