/*
 * Receives transformed data from the active transform plugin, optionally shows the user a notice,
 * and passes the same array on to the active export plugin, or only logs when none is set. The
 * notice names the patient when all items belong to one patient and reports several patients
 * otherwise.
 */
using fenlaNex.Connect.App.Extensions;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Export;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Core.Api.V2.Request.Order;
using fenlaNex.Core.Utils;
using log4net;
using System;
using System.Linq;

namespace fenlaNex.Connect.App.DataHandler
{
    public class TransformDataHandler
    {
        public static ILog Log = LogManager.GetLogger(typeof(TransformDataHandler));

        public static void HandleTransformData(ITransformPlugin currentTransformPlugin, IExportPlugin currentExportPlugin, IPluginInvoker pluginInvoker, params TransformData[] data)
        {
            Log.Debug("Got transform data");
            Log.Debug(data?.ToLogString() ?? "(null)");

            if (AppData.InformAboutTransformData)
            {
                // Items count as one patient when external id, first and last name, gender and
                // birth date, joined into one string, match for all; every item needs a non-null
                // Patient here. An empty array gives zero groups and so the several-patients
                // message.
                bool singleData = data.GroupBy(x => x.Patient.ExternalId + x.Patient.Firstname + x.Patient.Lastname + x.Patient.Gender + x.Patient.DateOfBirth?.ToString()).Count() == 1;
                // currentTransformPlugin is read whenever notices are on, so it must not be null
                // in that case.
                string message = $"Daten von {currentTransformPlugin.Name} erhalten.";
                if (singleData)
                {
                    var patient = data.First().Patient;
                    bool hasLastName = !string.IsNullOrWhiteSpace(patient.Lastname);
                    bool hasFirstname = !string.IsNullOrWhiteSpace(patient.Firstname);
                    bool hasDateOfBirth = patient.DateOfBirth != null;

                    // Same fallback as for import data: full name with birth date, then full name,
                    // then last name, else the generic text above.
                    if (hasLastName && hasFirstname && hasDateOfBirth)
                    {
                        message = string.Format("Daten von {0} für Patient {1}, {2} ({3:d}) erhalten.", currentTransformPlugin.Name, patient.Lastname, patient.Firstname, patient.DateOfBirth);
                    }
                    else if (hasLastName && hasFirstname)
                    {
                        message = $"Daten von {currentTransformPlugin.Name} für Patient {patient.Lastname}, {patient.Firstname} erhalten.";
                    }
                    else if (hasLastName)
                    {
                        message = $"Daten von {currentTransformPlugin.Name} für Patient {patient.Lastname} erhalten.";
                    }
                }
                else
                {
                    message = "Daten von mehreren Patienten erhalten.";
                }

                pluginInvoker.ShowMessage(message, PluginMessageType.Information);
            }

            if (currentExportPlugin != null)
            {
                Log.Debug($"Send transform data to export plugin '{currentExportPlugin.Name}'");
                currentExportPlugin.HandleTransformData(data);
            }
            else
            {
                Log.Info("No export plugin defined to send transformed data to");
            }
        }
    }
}
