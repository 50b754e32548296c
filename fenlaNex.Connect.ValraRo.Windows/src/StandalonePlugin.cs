/*
 * Supplies the Windows side of the signing plugin that the base class drives. ShowSignForm
 * collects the input and keeps its window alive afterwards. The same window then answers the PIN
 * prompt and becomes the worker's progress display through WFSignProcessWorker and
 * OnSignProcessWorkerStarted. Server settings live in the first entry of Servers, which
 * EnsureServer creates when the list is empty. Passwords are stored as DPAPI-protected hex for the
 * current Windows user, and the card and login prompts appear as message boxes or small forms.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Forms;
using fenlaNex.Connect.Core.Standalone;
using fenlaNex.Connect.ValraRo.BL.Configuration;
using fenlaNex.Connect.ValraRo.BL.Process;
using fenlaNex.Connect.ValraRo.BL.Services;
using fenlaNex.Connect.ValraRo.Windows.Standalone.Configuration;
using fenlaNex.Connect.ValraRo.Windows.Standalone.Process;
using Telvenor.SmartCardManager;

namespace fenlaNex.Connect.ValraRo.Windows.Standalone
{
    /// <summary>
    /// The Windows plugin "Digitale Muster QES Signierung" (fenlaNex.Connect.ValraRo.Mac.Standalone is the
    /// Mac one): sign window, configure dialog, DPAPI password protection and the card dialogs.
    /// </summary>
    [Export(typeof(IStandalonePlugin))]
    public class StandalonePlugin : BL.Standalone.StandalonePlugin
    {
        /// <summary>
        /// Entropy of Protect and Unprotect, as the Mac plugin uses it; changing it makes every stored password
        /// undecryptable.
        /// </summary>
        private static readonly byte[] additionalEntropy = new byte[11];

        /// <summary>
        /// The open sign window: it hands over the PIN and shows the worker's progress and log.
        /// </summary>
        private SignForm signForm;

        /// <summary>
        /// These device values are sent with the server login in GetRemoteDocumentsAsync.
        /// </summary>
        protected override string DeviceKey => DeviceIdentification.Instance.DeviceKey;

        protected override string OperatingSystem => DeviceIdentification.Instance.OperatingSystem;

        protected override string OperatingSystemVersion => DeviceIdentification.Instance.OperatingSystemVersion;

        protected override string DeviceModel => DeviceIdentification.Instance.DeviceModel;

        protected override string DeviceName => DeviceIdentification.Instance.DeviceName;

        /// <summary>
        /// The dialog works on the first server; without one a blank one is made.
        /// </summary>
        public override bool ShowConfigureDialog()
        {
            // Guarantees that Servers[0] exists before the form reads it.
            EnsureServer();
            using (var form = new ConfigurationForm())
            {
                form.Server = Servers[0];
                form.PathOfUnsignedFiles = PathOfUnsignedFiles;
                form.PathOfSignedFiles = PathOfSignedFiles;
                form.CardReaderType = CardReaderType;
                form.CardReaderIdentifier = CardReaderIdentifier;
                form.CtApiPortNumber = CtApiPortNumber;
                form.CtApiIccPort = CtApiIccPort;
                form.CtApiCardTerminalNumber = CtApiCardTerminalNumber;
                // The form can test the entered server settings through this delegate.
                form.TestServerSettings = TestServerSettingsAsync;
                if (form.ShowDialog() != DialogResult.OK)
                {
                    // On cancel nothing is written back.
                    return false;
                }

                // Only the first server is replaced; any further entries stay untouched.
                Servers[0] = form.Server;
                PathOfUnsignedFiles = form.PathOfUnsignedFiles;
                PathOfSignedFiles = form.PathOfSignedFiles;
                CardReaderType = form.CardReaderType;
                CardReaderIdentifier = form.CardReaderIdentifier;
                CtApiPortNumber = form.CtApiPortNumber;
                CtApiIccPort = form.CtApiIccPort;
                CtApiCardTerminalNumber = form.CtApiCardTerminalNumber;
                return true;
            }
        }

        protected override bool ShowSignForm(out ISignatureFileSource[] filesToProcess, out bool deleteFilesAfterSign, out string reason, out string location, out string locationCaption, out string signatureGraphicFilePath)
        {
            // GetRemoteDocumentsAsync, reachable from the window, reads Servers[0] without
            // checking it.
            EnsureServer();
            // The out values get empty defaults so that the cancel path also returns defined
            // values.
            filesToProcess = new ISignatureFileSource[0];
            deleteFilesAfterSign = false;
            reason = location = locationCaption = signatureGraphicFilePath = string.Empty;

            // A window left over from an earlier run is released before a new one is built.
            signForm?.Dispose();
            signForm = new SignForm
            {
                CardReader = GetCurrentSmartCardReader(),
                OpenPdf = OpenPdfAsync,
                GetRemoteDocuments = GetRemoteDocumentsAsync,
                PathOfSignedFiles = PathOfSignedFiles,
                Reason = RecentReason,
                Location = RecentLocation
            };
            // The setter lists the folder's PDFs, all ticked, into the new window.
            signForm.PathOfUnsignedFiles = PathOfUnsignedFiles;
            if (signForm.ShowDialog() != DialogResult.OK)
            {
                // The window is dropped on cancel, so a later ShowPleaseEnterPin finds no window
                // and returns false.
                signForm.Dispose();
                signForm = null;
                return false;
            }

            // On OK the window is deliberately kept open: the PIN prompt reads from it and the
            // worker later shows its progress in it.
            filesToProcess = signForm.SelectedFiles;
            deleteFilesAfterSign = signForm.DeleteAfterSign;
            reason = signForm.Reason;
            location = signForm.Location;
            locationCaption = signForm.LocationCaption;
            signatureGraphicFilePath = signForm.SignatureGraphicFileName;
            // The worker writes into the signed folder chosen in the window.
            PathOfSignedFiles = signForm.PathOfSignedFiles;
            return true;
        }

        /// <summary>
        /// The sign window shows the worker's progress and log until the user closes it.
        /// </summary>
        protected override SignProcessWorker GetSignProcessWorker(ISCard card) => new WFSignProcessWorker(card) { ParentForm = signForm };

        protected override void OnSignProcessWorkerStarted(SignProcessWorker signProcessWorker)
        {
            // The base handling runs first, because ShowProgress blocks in ShowDialog until the
            // user closes the window.
            base.OnSignProcessWorkerStarted(signProcessWorker);
            signForm.ShowProgress(signProcessWorker);
        }

        protected override void OnShuttingDown()
        {
            base.OnShuttingDown();
            signForm?.Dispose();
            signForm = null;
        }

        /// <summary>
        /// The PIN typed into the sign window.
        /// </summary>
        protected override bool ShowPleaseEnterPin(out string pin)
        {
            // No dialog is shown; the PIN comes from the sign window, and a missing window or an
            // empty PIN counts as declined.
            pin = signForm?.Pin ?? string.Empty;
            return pin.Length > 0;
        }

        /// <summary>
        /// Returns true only when the user clicks OK.
        /// </summary>
        protected override bool ShowPleaseInsertCard() => AskOkCancel("Bitte legen Sie eine Karte ein!", "Karte einlegen");

        protected override bool ShowNoHbaAppFoundOnCardInsertCorrectCard() => AskOkCancel("Keine eHBA-Karte! Bitte legen Sie eine korrekte Karte ein!", "Korrekte Karte einlegen");

        protected override bool AskUserForUsernameAndPasswordForServer(FenlaNexServer server, out string username, out string password, out bool storePersistent)
        {
            bool result = false;
            string dialogUsername = server.Username, dialogPassword = server.Password;
            // The form runs on the main thread; if there is no PluginInvoker, no form is shown,
            // result stays false and empty credentials are returned.
            PluginInvoker?.InvokeOnMainThread(() =>
            {
                using (var form = new EnterUsernameAndPasswordForm { Username = dialogUsername, Password = dialogPassword })
                {
                    result = form.ShowDialog() == DialogResult.OK;
                    dialogUsername = form.Username;
                    dialogPassword = form.Password;
                }
            });
            username = result ? dialogUsername : string.Empty;
            password = result ? dialogPassword : string.Empty;
            // Storing the credentials is requested on every call, confirmed or not.
            storePersistent = true;
            return result;
        }

        protected override bool AskUserForTwoFactorCode(out string twoFactorCode, out bool markDeviceAsTrusted)
        {
            using (var form = new TwoFactorForm())
            {
                bool result = form.ShowDialog() == DialogResult.OK;
                twoFactorCode = result ? form.TwoFactorCode : string.Empty;
                // The device is trusted only when the dialog is confirmed and the box is ticked.
                markDeviceAsTrusted = result && form.MarkDeviceAsTrusted;
                return result;
            }
        }

        /// <summary>
        /// Protects the UTF-16 bytes for the current user and returns them as uppercase hex; any failure
        /// gives an empty string.
        /// </summary>
        public override string Crypt(string password)
        {
            try
            {
                // Each protected byte becomes two hex digits once the dashes are removed, so the
                // string is twice as long as the protected blob; a null password throws inside the
                // try and yields "".
                return BitConverter.ToString(ProtectedData.Protect(Encoding.Unicode.GetBytes(password), additionalEntropy, DataProtectionScope.CurrentUser)).Replace("-", "");
            }
            catch
            {
                return "";
            }
        }

        public override string Decrypt(string cryptedPassword)
        {
            try
            {
                // Reads two hex digits per byte, for example "0A1F" becomes 0x0A, 0x1F; with an
                // odd length the last digit is dropped.
                var bytes = Enumerable.Range(0, cryptedPassword.Length / 2).Select(i => Convert.ToByte(cryptedPassword.Substring(i * 2, 2), 16)).ToArray();
                // Fails, and so yields "", for invalid hex or data protected for another user or
                // with other entropy.
                return Encoding.Unicode.GetString(ProtectedData.Unprotect(bytes, additionalEntropy, DataProtectionScope.CurrentUser));
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Logs in on the first server with this device and lists its unsigned documents; the worker
        /// later sends the signing feedback through the same session.
        /// </summary>
        protected async Task<RemoteSignatureFileSource[]> GetRemoteDocumentsAsync()
        {
            var server = Servers[0];
            // The credentials are set again on every fetch, so edits to the server settings take
            // effect at once.
            FenlaNexService.Instance.SetCredentials(GetServerAddressAsUri(server.ServerAddress), server.Username, server.Password, DeviceKey, OperatingSystem, OperatingSystemVersion, DeviceModel, DeviceName);
            if (!FenlaNexService.Instance.Login())
            {
                // SignForm shows this message in an error box.
                throw new InvalidOperationException("Der Server konnte nicht erreicht werden oder Ihre Anmeldedaten sind nicht korrekt.");
            }
            return await FenlaNexService.Instance.GetDocumentsAsync();
        }

        private void EnsureServer()
        {
            if (Servers.Length == 0)
            {
                // A single blank server, so Servers[0] always has an entry with empty values.
                Servers = new[] { new FenlaNexServer { Name = "", Password = "", ServerAddress = "", Username = "", Workstation = "" } };
            }
        }

        private bool AskOkCancel(string text, string caption)
        {
            bool result = false;
            // result stays false unless the message box returns OK.
            PluginInvoker.InvokeOnMainThread(() => result = MessageBox.Show(text, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK);
            return result;
        }
    }
}
