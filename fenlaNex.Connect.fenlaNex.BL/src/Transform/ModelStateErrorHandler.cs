/*
 * Pulls a JSON model-state error out of a longer error text and turns a faulty patient house
 * number into a German message for the user. The constructor parses once into modelStateResponse.
 * Any parse failure leaves that field null. IsModelStateError then checks for real messages.
 * GetErrorMessage builds text only for a key containing the address number phrase and otherwise
 * returns an empty string.
 */
using System;
using System.Linq;
using Newtonsoft.Json;

namespace fenlaNex.Connect.fenlaNex.BL.Transform
{
    public class ModelStateErrorHandler
    {
        private const string PatientNumberKeyPhrase = ".Patient.Address.Number";
        private FenlaNexModelStateResponse modelStateResponse;

        public ModelStateErrorHandler(string errorMessage)
        {
            // Only null is rejected here; any other text constructs fine and, if it holds no
            // parsable JSON, simply yields no model state.
            if (errorMessage == null)
            {
                throw new ArgumentNullException(nameof(errorMessage));
            }

            this.ProcessMessage(errorMessage);
        }

        /// <summary>
        /// True only when some key has at least one non-empty message, e.g. {"k": [""]} has a key
        /// but still returns false.
        /// </summary>
        public bool IsModelStateError() => !(
                                              this.modelStateResponse?.ModelState == null
                                              || !this.modelStateResponse.ModelState.Keys.Any()
                                              || !this.modelStateResponse.ModelState.Values.Any(value => value.Any(message => !string.IsNullOrEmpty(message)))
                                          );

        public string GetErrorMessage()
        {
            if (this.modelStateResponse?.ModelState != null)
            {
                var key = this.modelStateResponse.ModelState.Keys.FirstOrDefault(k => k.Contains(PatientNumberKeyPhrase));

                if (key != null && this.modelStateResponse.ModelState.TryGetValue(key, out var value))
                {
                    var message = string.Join(" ", value);

                    var userFriendlyMessage = "Die Angabe '" + this.MapKeyUserFriendly(key) + "' ist fehlerhaft:" + Environment.NewLine +
                                              Environment.NewLine +
                                              message + Environment.NewLine +
                                              Environment.NewLine +
                                              "Überprüfen Sie die Stammdaten im AIS und passen Sie diese gegebenenfalls an.";

                    return userFriendlyMessage;
                }
            }

            return string.Empty;
        }

        private void ProcessMessage(string errorMessage)
        {
            try
            {
                // Parsing starts at the first {"Message": marker; if it is absent IndexOf gives
                // -1, Substring throws and the empty catch leaves modelStateResponse null.
                var modelStatePosition = errorMessage.Substring(errorMessage.IndexOf("{\"Message\":", StringComparison.Ordinal));
                this.modelStateResponse = JsonConvert.DeserializeObject<FenlaNexModelStateResponse>(modelStatePosition);
            }
            catch
            {
            }
        }

        private string MapKeyUserFriendly(string key)
        {
            return key.Contains(PatientNumberKeyPhrase) ? "Hausnummer" : key;
        }
    }
}
