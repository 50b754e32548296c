/*
 * Entry point for order data coming from an import plugin. It logs the data and, if enabled, shows
 * the user a German notice naming the first patient found. It then runs the orders one by one
 * through the preprocessor and hands the whole array to the active transform plugin. Preprocessing
 * stops at the first order it rejects, and the array is forwarded only if no order was rejected.
 * Without a transform plugin the data is only logged.
 */
using fenlaNex.Connect.App.InsuranceData;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Core.Api.V2.Request.Order;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Utils;
using log4net;
using System.Linq;

namespace fenlaNex.Connect.App.DataHandler
{
    public static class ImportDataHandler
    {
        public static ILog Log = LogManager.GetLogger(typeof(ImportDataHandler));

        public static void HandleImportData(OrderPrepare[] data, IExtendInsuranceDataRequester extendInsuranceDataRequester, ITransformPlugin currentTransformPlugin, IPluginInvoker pluginInvoker, string transformerCommand = "")
        {
            Log.Debug("Got import data");
            Log.Debug(data?.ToLogString() ?? "(null)");

            if (AppData.InformAboutImportData)
            {
                string message = "Patientendaten erhalten.";
                // The name shown comes from the first order that has a patient, while the count in
                // the suffix below includes orders without one.
                var patient = data?.Where(x => x.Patient != null).Select(x => x.Patient).FirstOrDefault();
                // Suffix for the other orders: 1 order gives none, 2 give " und einem weiteren
                // Patienten", 5 give " und 4 weiteren Patienten".
                string moreThanOnText = data?.Length > 1 ? $" und {((data?.Length == 2) ? "einem" : (data?.Length - 1).ToString())} weiteren Patienten" : "";

                if (patient != null)
                {
                    bool hasLastName = !string.IsNullOrWhiteSpace(patient.Lastname);
                    bool hasFirstname = !string.IsNullOrWhiteSpace(patient.Firstname);
                    bool hasDateOfBirth = patient.DateOfBirth != null;

                    // Falls back from full name with birth date, to full name, to last name only;
                    // without a last name the generic message set above is kept.
                    if (hasLastName && hasFirstname && hasDateOfBirth)
                    {
                        message = string.Format("Daten von Patient {0}, {1} ({2:d}){3} erhalten.", patient.Lastname, patient.Firstname, patient.DateOfBirth, moreThanOnText);
                    }
                    else if (hasLastName && hasFirstname)
                    {
                        message = $"Daten von Patient {patient.Lastname}, {patient.Firstname}{moreThanOnText} erhalten.";
                    }
                    else if (hasLastName)
                    {
                        message = $"Daten von Patient {patient.Lastname}{moreThanOnText} erhalten.";
                    }
                }

                pluginInvoker.ShowMessage(message, PluginMessageType.Information);
            }

            if (currentTransformPlugin != null)
            {
                bool send = false;
                // data must not be null here because it is enumerated directly; an empty array
                // leaves send false and is logged as cancelled.
                foreach (var order in data)
                {
                    // send holds only the latest result, and the break ensures a false is never
                    // overwritten by a later order.
                    send = OrderDataPreProcessor.PreProcessOrderData(order, extendInsuranceDataRequester);

                    if (!send)
                    {
                        break;
                    }
                }

                if (send)
                {
                    Log.DebugFormat("Send import data to current transform plugin '{0}'", currentTransformPlugin.Name);
                    currentTransformPlugin.HandleImportData(data, transformerCommand);
                }
                else
                {
                    Log.WarnFormat($"Import data sending canceled by user.");
                }
            }
            else
            {
                Log.Info("No transform plugin defined to send imported data to");
            }
        }
    }
}
