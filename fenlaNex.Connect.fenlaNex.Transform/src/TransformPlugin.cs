/*
 * Adapts the shared plugin base to a Windows desktop host. The base class calls these overrides to
 * print, to read device data, to protect the stored password and to ask the user through modal
 * WinForms dialogs. Login dialogs go through RunOnMainThread. The order page lives in one
 * TransformForm that NavigateTo creates and later reuses. Proxy-aware calls and error messages are
 * handed to the PluginInvoker host object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Forms;
using fenlaNex.Connect.Core.Forms.Proxy;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Connect.fenlaNex.BL.InsuranceData.Types;
using fenlaNex.Connect.fenlaNex.BL.Services;
using fenlaNex.Connect.fenlaNex.BL.Transform;
using fenlaNex.Connect.fenlaNex.BL.Transform.Forms;
using fenlaNex.Connect.fenlaNex.Transform.Configuration;
using fenlaNex.Connect.fenlaNex.Transform.Processing;
using OrderPrepareAccountType = global::fenlaNex.Core.Api.V2.Request.Order.Prepare.OrderPrepareAccountType;
using RequestDocumentType = global::fenlaNex.Core.Api.V2.Response.SignalR.RequestDocumentType;

namespace fenlaNex.Connect.fenlaNex.Transform
{
    /// <summary>
    /// The fenlaNex lab-portal transform for Windows: the BL plugin with its dialogs (WinForms), the order
    /// dialog with the embedded browser, DPAPI for the stored password and printing through the spooler.
    /// </summary>
    [Export(typeof(ITransformPlugin))]
    public class TransformPlugin : global::fenlaNex.Connect.fenlaNex.BL.Transform.TransformPlugin
    {
        /// <summary>
        /// Stays null until the first NavigateTo and is replaced only after the form has been
        /// disposed.
        /// </summary>
        private TransformForm transformForm;

        /// <summary>The order dialog, once one was opened; it is hidden on close and reused.</summary>
        protected TransformForm OrderDialog => transformForm;

        protected override void PrintDocument(byte[] printData, string printerName, RequestDocumentType documentType, PaperFormat paperFormat = PaperFormat.Default)
        {
            // Only labels go raw, and only when the label format is not PDF; a Label with
            // LabelFormat PDF and every other document type print as PDF.
            bool raw = documentType == RequestDocumentType.Label && LabelFormat != LoginRequestLabelFormat.PDF;
            PrinterHandler.Print(printData, printerName, paperFormat, raw, DefaultPrintDocumentName, TempPrintFileTryDeleteCount, TempPrintFileTryDeleteDelayInMilliseconds);
        }

        /// <summary>
        /// The fingerprint and DeviceKey return the same device key.
        /// </summary>
        public override string UniqueFingerPrint => DeviceIdentification.Instance.DeviceKey;

        protected override LoginRequestDocumentFormat GetPreferredDocumentFormat() => LoginRequestDocumentFormat.PDF;

        protected override string DeviceKey => DeviceIdentification.Instance.DeviceKey;

        protected override string OperatingSystem => DeviceIdentification.Instance.OperatingSystem;

        protected override string OperatingSystemVersion => DeviceIdentification.Instance.OperatingSystemVersion;

        protected override string DeviceModel => DeviceIdentification.Instance.DeviceModel;

        protected override string DeviceName => DeviceIdentification.Instance.DeviceName;

        /// <summary>
        /// Starts as PDF; the base class can set it, which changes how PrintDocument treats labels.
        /// </summary>
        protected override LoginRequestLabelFormat LabelFormat { get; set; } = LoginRequestLabelFormat.PDF;

        /// <summary>DPAPI for the current user, written as hex; any failure gives "".</summary>
        protected override string Crypt(string password)
        {
            try
            {
                // The UTF-16 bytes of the password are protected for the current Windows user
                // without extra entropy and written as hex without hyphens, e.g. bytes 0x0A, 0xFF
                // give "0AFF"; only that user can read them back.
                return BitConverter.ToString(ProtectedData.Protect(Encoding.Unicode.GetBytes(password), null, DataProtectionScope.CurrentUser)).Replace("-", "");
            }
            catch
            {
                return "";
            }
        }

        protected override string Decrypt(string cryptedPassword)
        {
            try
            {
                // Reverses Crypt: each pair of hex digits becomes one byte, an odd last digit is
                // dropped by the integer division, and bad hex or data protected for another user
                // ends in the catch and gives "".
                byte[] bytes = Enumerable.Range(0, cryptedPassword.Length / 2).Select(i => Convert.ToByte(cryptedPassword.Substring(i * 2, 2), 16)).ToArray();
                // Must decode with Encoding.Unicode to match the encoding Crypt used.
                return Encoding.Unicode.GetString(ProtectedData.Unprotect(bytes, null, DataProtectionScope.CurrentUser));
            }
            catch
            {
                return "";
            }
        }

        /// <summary>Edits the stored settings; OK applies them (the host then saves GetConfiguration()).</summary>
        public override bool ShowConfigureDialog()
        {
            IDictionary<string, string> configuration = GetConfiguration();
            // The dialog edits the password in plain text, taken from the Password property; Crypt
            // is applied again only after OK.
            configuration["Password"] = Password ?? "";
            // LoadDocumentTypesAsync lets the dialog query the server with the unsaved settings
            // before they are applied.
            using (var form = new ConfigurationForm(configuration, LoadDocumentTypesAsync))
            {
                // On cancel the edited dictionary is dropped and the stored configuration stays as
                // it was.
                if (form.ShowDialog() != DialogResult.OK)
                    return false;
                configuration["Password"] = Crypt(configuration["Password"]);
                SetConfiguration(configuration);
                return true;
            }
        }

        /// <summary>Logs in with the settings being edited and asks for the printable document types.</summary>
        private async Task<ICollection<DocumentType>> LoadDocumentTypesAsync(FenlaNexServerSettings settings)
        {
            // Gives null instead of a collection when authentication fails, so the dialog must
            // handle null.
            return await EnsureAuthenticatedAsync(settings) ? await GetAvailableDocumentTypesAsync(settings.ServerAddress) : null;
        }

        /// <summary>
        /// The credential resolver lets the host ask for proxy credentials while the action runs.
        /// </summary>
        protected override bool ExecuteWithProxySupport(Action action) =>
            PluginInvoker.ExecuteWithProxySupport(action, ProxySupport.GetResolveCredentialsDelegate());

        protected override Task<bool> ExecuteWithProxySupportAsync(Func<Task> action) =>
            PluginInvoker.ExecuteWithProxySupportAsync(action, ProxySupport.GetResolveCredentialsDelegate());

        /// <summary>
        /// While PluginInvoker is null the message is dropped without an exception.
        /// </summary>
        protected override void ShowErrorMessage(string text) => PluginInvoker?.ShowMessage(text, PluginMessageType.Error);

        protected override bool ShowSelectSenderDialog(IEnumerable<Sender> senders, out string selectedSenderId)
        {
            using (var form = new SelectSenderForm(senders, null, null, false))
            {
                bool ok = form.ShowDialog() == DialogResult.OK;
                // The Id is read even after cancel, so the out value can be set while the method
                // returns false.
                selectedSenderId = form.SelectedSender?.Id;
                return ok;
            }
        }

        protected override bool ShowSelectSenderAndDoctorDialog(IEnumerable<Sender> senders, string initialSelectedSenderId, string initialSelectedDoctorId, out string selectedSenderId, out string selectedDoctorId)
        {
            using (var form = new SelectSenderForm(senders, initialSelectedSenderId, initialSelectedDoctorId, true))
            {
                bool ok = form.ShowDialog() == DialogResult.OK;
                selectedSenderId = form.SelectedSender?.Id;
                // With one doctor for the sender this is that doctor even though the list stays
                // hidden; null when none can be given.
                selectedDoctorId = form.SelectedDoctor?.Id;
                return ok;
            }
        }

        protected override bool ShowSelectOrderDialog(IEnumerable<Order> orders, out string selectedOrderId)
        {
            using (var form = new SelectItemForm<Order>("Auftrag auswählen", "Offene Aufträge:", orders, null))
            {
                bool ok = form.ShowDialog() == DialogResult.OK;
                selectedOrderId = form.SelectedItem?.Id;
                return ok;
            }
        }

        protected override void NavigateTo(string url, bool noUserConfirmationOnClose)
        {
            // ForceClose when the caller wants no confirmation on close, otherwise AskAndHide.
            FormCloseType closeType = noUserConfirmationOnClose ? FormCloseType.ForceClose : FormCloseType.AskAndHide;
            // A hidden but undisposed form is reused: NavigateTo changes its address and close
            // behaviour instead of building a new browser.
            if (transformForm == null || transformForm.IsDisposed)
            {
                transformForm = new TransformForm(new Uri(url), PluginInvoker) { CloseReason = closeType };
            }
            else
            {
                transformForm.NavigateTo(new Uri(url), closeType);
            }
            transformForm.Show();
            // Show alone leaves an already visible form behind other windows; Activate brings it
            // forward.
            transformForm.Activate();
        }

        protected override bool AskUserForUsernameAndPassword(string currentUsername, out string newUsername, out string newPassword)
        {
            bool ok = false;
            string username = null, password = null;
            // Out parameters cannot be captured by a lambda, so the dialog writes into locals that
            // are copied out after RunOnMainThread returns.
            RunOnMainThread(() =>
            {
                using (var form = new EnterUsernameAndPasswordForm { Username = currentUsername })
                {
                    ok = form.ShowDialog() == DialogResult.OK;
                    username = form.Username;
                    password = form.Password;
                }
            });
            newUsername = username;
            newPassword = password;
            return ok;
        }

        protected override bool AskUserForTwoFactorCode(out string twoFactorCode, out bool markDeviceAsTrusted)
        {
            // Same local-variable pattern as AskUserForUsernameAndPassword, for the code and the
            // trusted-device flag.
            bool ok = false, trusted = false;
            string code = null;
            RunOnMainThread(() =>
            {
                using (var form = new TwoFactorForm())
                {
                    ok = form.ShowDialog() == DialogResult.OK;
                    code = form.TwoFactorCode;
                    trusted = form.MarkDeviceAsTrusted;
                }
            });
            twoFactorCode = code;
            markDeviceAsTrusted = trusted;
            return ok;
        }

        /// <summary>On the host's main thread; at once while the plugin is not started (the configure dialog).</summary>
        private void RunOnMainThread(Action action)
        {
            // Without a PluginInvoker the action runs directly on the calling thread.
            if (PluginInvoker == null) action(); else PluginInvoker.InvokeOnMainThread(action);
        }

        protected override bool ShowAccountTypeSelectionForOrder(OrderPrepareAccountType currentAccountType, out OrderPrepareAccountType newAccountType)
        {
            // Preselects the item whose AccountType equals currentAccountType; with no match
            // nothing is selected and OK stays disabled.
            using (var form = new SelectItemForm<AccountTypeSelectionItem>("Abrechnungsart", "Bitte wählen Sie die Abrechnungsart des Auftrags:",
                InsuranceDataTypes.AccountTypes, InsuranceDataTypes.AccountTypes.FirstOrDefault(a => a.AccountType == currentAccountType)))
            {
                bool ok = form.ShowDialog() == DialogResult.OK && form.SelectedItem != null;
                // Cancel keeps currentAccountType, so the out value is set on both paths.
                newAccountType = ok ? form.SelectedItem.AccountType : currentAccountType;
                return ok;
            }
        }
    }
}
