/*
 * Runs the Windows manual order entry: it opens at most one patient data form, connects that
 * form's events to the base plugin's template, order and card reader calls, and passes ID card
 * scanner events into the form while it is open. The constructor subscribes to the scanner events
 * once. ShowCreateOrderWindow creates and shows the form, then turns on ID card usage. FormClosed
 * clears the form field and turns that usage off again. Every scanner callback goes through
 * OnOrderForm, which moves the work onto the form's thread. ShowConfigureDialog copies the
 * settings into a modal dialog and writes them back only when the user confirms.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using fenlaNex.Connect.Core.Import;
using fenlaNex.Connect.ManualDataInput.BL.Processing.CardReader;
using fenlaNex.Connect.ManualDataInput.Windows.Import.Forms;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;

namespace fenlaNex.Connect.ManualDataInput.Windows.Import
{
    /// <summary>
    /// The Windows "Manuelle Erfassung": one order window at a time. While it is open, a configured ID card scanner
    /// scans every document laid on it and the window takes over what was read.
    /// </summary>
    [Export(typeof(IImportPlugin))]
    public class ImportPlugin : BL.Import.ImportPlugin
    {
        /// <summary>
        /// Holds the open order window, or null. It is set before Show and cleared in FormClosed,
        /// and the scanner's thread reads it through OnOrderForm, so this field is the only route
        /// from scanner events to the window.
        /// </summary>
        private PatientDataCollectionForm orderForm;

        /// <summary>
        /// These handlers live as long as the plugin, not as long as one window. While no window is
        /// open, OnOrderForm drops every status text and every read result.
        /// </summary>
        public ImportPlugin()
        {
            // Only a detected card starts a scan; the other events report progress or hand over
            // the read data.
            IdCardPresent += (s, e) => StartIdCardScan();
            IdCardScanning += (s, e) => ShowIdCardStatus("Ausweis wird gelesen…");
            IdCardRead += (s, applyData) => OnOrderForm(form => form.ApplyIdCardData(applyData));
            NoIdCardDetected += (s, e) => ShowIdCardStatus("Auf dem Ausweisleser wurde kein Ausweis erkannt.");
            IdCardScanned += (s, e) => ShowIdCardStatus("Ausweis gelesen. Legen Sie den nächsten Ausweis auf.");
            IdCardScannerNotAvailable += (s, e) => ShowIdCardStatus("Der Ausweisleser ist nicht verfügbar.");
        }

        protected override void ShowCreateOrderWindow()
        {
            // When a window already exists it is activated and the method returns, so orderForm
            // never refers to more than one window.
            if (orderForm != null)
            {
                orderForm.Activate();
                return;
            }

            var form = new PatientDataCollectionForm(DoCollectBillingInformation, DoCollectMailAndPhoneForScreening);
            // KeepAccountType starts out true only when the stored recent account type differs
            // from the enum's default.
            form.KeepAccountType = GetRecentAccountType(this) != default(OrderPrepareAccountType);
            form.OrderPrepareResetted += (s, data) => FillOrderPrepareWithTemplateData(this, data);
            // form.KeepAccountType is read when the event fires, so the template is stored with
            // the value the user has set at that moment, not the value from opening.
            form.StoreOrderPrepareTemplateData += (s, data) => StoreOrderPrepareTemplate(this, data, form.KeepAccountType);
            form.DoOrderPrepare += (s, data) => DoOrderPrepare(new[] { data });
            // Without a configured card reader, the form's card reading event gets no handler from
            // here.
            if (IsCardConfigured())
            {
                form.CardReadingAquired += (s, data) => FillOrderPrepareFromCardReader(data, form.KeepAccountType);
            }
            // The field is cleared first, so the next call opens a new window; then ID card usage
            // is switched off.
            form.FormClosed += (s, e) =>
            {
                orderForm = null;
                DisableIdCardUsage();
            };
            // The field is assigned before Show, and ID card usage is enabled only after Show has
            // created the handle. OnOrderForm ignores a form without a handle, so an event
            // arriving earlier would be lost.
            orderForm = form;
            form.Show();

            if (IsIdCardScannerConfigured())
            {
                form.ShowStatus("Ausweisleser: Legen Sie einen Ausweis oder Reisepass auf.");
                EnableIdCardUsage();
            }
        }

        protected override void CloseCreateOrderWindow()
        {
            orderForm?.Close();
        }

        public override bool ShowConfigureDialog()
        {
            using (var form = new ManualDataInputConfigurationForm(CardReaderService.GetSupportedDrivers(), GetSupportedIdCardScanner()))
            {
                form.SetCardReader(CardReaderType, CardReaderIdentifier);
                form.CtApiPortNumber = CtApiPortNumber;
                form.CtApiCardTerminalNumber = CtApiCardTerminalNumber;
                form.CtApiIccPort = CtApiIccPort;
                form.IdCardScanner = IdCardScanner;
                form.DoOcrScanOnIdCard = DoOcrScanOnIdCard;
                form.DoCollectBillingInformation = DoCollectBillingInformation;
                form.DoCollectMailAndPhoneForScreening = DoCollectMailAndPhoneForScreening;
                // Cancel or closing the dialog leaves every setting unchanged, because values are
                // copied back only after OK.
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                CardReaderType = form.CardReaderType;
                CardReaderIdentifier = form.CardReaderIdentifier;
                CtApiPortNumber = form.CtApiPortNumber;
                CtApiCardTerminalNumber = form.CtApiCardTerminalNumber;
                CtApiIccPort = form.CtApiIccPort;
                // An empty scanner choice is stored as null, not as an empty string.
                IdCardScanner = string.IsNullOrEmpty(form.IdCardScanner) ? null : form.IdCardScanner;
                DoOcrScanOnIdCard = form.DoOcrScanOnIdCard;
                DoCollectBillingInformation = form.DoCollectBillingInformation;
                DoCollectMailAndPhoneForScreening = form.DoCollectMailAndPhoneForScreening;
                return true;
            }
        }

        private void ShowIdCardStatus(string text) => OnOrderForm(form => form.ShowStatus(text));

        /// <summary>The scanner reports on its own thread; the window is changed on its thread, if it is still open.</summary>
        private void OnOrderForm(Action<PatientDataCollectionForm> action)
        {
            // The field is read once into a local. A FormClosed that sets it to null between the
            // check and the call therefore cannot break this code, and the queued lambda uses the
            // same copy.
            var form = orderForm;
            if (form != null && form.IsHandleCreated && !form.IsDisposed)
            {
                // BeginInvoke queues the action on the window's thread and returns at once, so the
                // scanner's thread never waits for the UI.
                form.BeginInvoke(new Action(() => action(form)));
            }
        }
    }
}
