/*
 * macOS side of the standalone signing plugin: it supplies device identification, the
 * configuration window and the modal dialogs that the base StandalonePlugin calls for card
 * handling, PIN entry, file selection and server login, and it protects passwords with
 * ProtectedData as hex strings. Most dialogs follow one pattern: OnClose copies the window's
 * values into captured locals and calls StopModal to end RunModalForWindow, and the out parameters
 * are filled from those locals afterwards. The insert-card, PIN and credentials dialogs are
 * wrapped in PluginInvoker.InvokeOnMainThread, while the sign form and two-factor dialogs run on
 * the calling thread. Servers[0] holds the one server edited and used here, and the
 * inConfiguration and signWindowShowing flags stop a second configuration or sign window from
 * opening.
 */
using AppKit;
using Foundation;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Mac.Forms;
using fenlaNex.Connect.Core.Standalone;
using fenlaNex.Connect.ValraRo.BL.Configuration;
using fenlaNex.Connect.ValraRo.BL.Process;
using fenlaNex.Connect.ValraRo.BL.Services;
using fenlaNex.Connect.ValraRo.Mac.Standalone.Configuration;
using fenlaNex.Core.Rest;
using PCSC.Exceptions;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;

namespace fenlaNex.Connect.ValraRo.Mac.Standalone
{
    /// <summary>
    /// Exported through MEF under the IStandalonePlugin contract, so a composition container can
    /// find this class by that contract.
    /// </summary>
    [Export(typeof(IStandalonePlugin))]
    public class StandalonePlugin : BL.Standalone.StandalonePlugin
    {
        /// <summary>
        /// Passed as optional entropy to both Protect and Unprotect; a string made by Crypt only
        /// decrypts with the same bytes, so changing this array makes stored values decrypt to
        /// empty.
        /// </summary>
        private static byte[] additionalEntropy = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        /// <summary>
        /// True from the moment the configuration window opens until its OnClose runs; any
        /// ShowConfigureDialog call in that span returns false without showing anything.
        /// </summary>
        private bool inConfiguration;
        /// <summary>
        /// True while a sign window is open; it is reset both by the window's OnClose and by the
        /// finally block in ShowSignForm.
        /// </summary>
        private bool signWindowShowing;
        #region Device identification

        protected override string DeviceKey
        {
            get
            {
                // Each device property reads the shared DeviceIdentification instance.
                return DeviceIdentification.Instance.DeviceKey;
            }
        }

        protected override string OperatingSystem
        {
            get
            {
                return DeviceIdentification.Instance.OperatingSystem;
            }
        }

        protected override string OperatingSystemVersion
        {
            get
            {
                return DeviceIdentification.Instance.OperatingSystemVersion;
            }
        }

        protected override string DeviceModel
        {
            get
            {
                return DeviceIdentification.Instance.DeviceModel;
            }
        }

        protected override string DeviceName
        {
            get
            {
                return DeviceIdentification.Instance.DeviceName;
            }
        }

        #endregion

        #region Configuration

        public override bool ShowConfigureDialog()
        {
            // Re-entry guard; returning false tells the caller that no window was opened.
            if (inConfiguration)
                return false;

            inConfiguration = true;

            // The handlers below index Servers[0], so an empty array first gets one blank server,
            // and the user is warned that none is configured.
            if (Servers.Length == 0)
            {
                Servers = new FenlaNexServer[1];
                Servers[0] = new FenlaNexServer() { Name = "", Password = "", ServerAddress = "", Username = "", Workstation = "" };

                ShowMessage("Es ist kein Remote-Server konfiguriert", PluginMessageType.Warning);
            }

            // A plain scope block follows rather than a using, so the controller is not disposed
            // when this method returns.
            SoldaViaConfigurationWindowController window = new SoldaViaConfigurationWindowController();
            {
                // Tests the values currently typed in the window, not the saved Servers[0], and
                // reports the outcome in a dialog.
                window.OnTestServerSettings += async () =>
                {
                    try
                    {
                        Uri uri;
                        // An empty address fails TryCreate and shows the address error; only a
                        // parsable address goes on to the check that all four fields hold more
                        // than whitespace.
                        if (!Uri.TryCreate(window.Txt_ServerAddress, UriKind.Absolute, out uri))
                            MessageDialogHandler.ShowErrorDialog(
                                "Sie haben keine oder eine ungültige Server-Adresse eingegeben. Stellen Sie sicher, dass die Adresse mit http:// oder https:// beginnt.");
                        else if (!String.IsNullOrWhiteSpace(window.Txt_ServerAddress)
                            && !String.IsNullOrWhiteSpace(window.Txt_UserName)
                            && !String.IsNullOrWhiteSpace(window.Txt_Password)
                            && !String.IsNullOrWhiteSpace(window.Txt_Workstation))
                        {
                            // The name is left empty; the test uses only the address, credentials
                            // and workstation taken from the window.
                            FenlaNexServer server = new FenlaNexServer
                                {
                                    Name = "",
                                    Username = window.Txt_UserName,
                                    Password = window.Txt_Password,
                                    ServerAddress = window.Txt_ServerAddress,
                                    Workstation = window.Txt_Workstation
                                };

                            await TestServerSettingsAsync(server);
                            MessageDialogHandler.ShowInfoDialog(@"Verbindungstest war erfolgreich!");
                        }
                        else
                            MessageDialogHandler.ShowErrorDialog(@"Die Eingaben sind fehlerhaft! Bitte überprüfen Sie die Eingaben");
                    }
                    catch (Exception ex)
                    {
                        // Any exception thrown during the test is shown, with its message placed
                        // after a blank line.
                        MessageDialogHandler.ShowErrorDialog(@"Verbindungstest fehlgeschlagen!" + Environment.NewLine + Environment.NewLine + ex.Message);
                    }
                };
                // Values are written back only after OK, so cancelling leaves the settings
                // unchanged; the flag is cleared in both cases so the dialog can be opened again.
                window.OnClose += (sender, e) =>
                {
                    if (window.OkClicked)
                    {
                        Servers[0].ServerAddress = window.Txt_ServerAddress;
                        Servers[0].Username = window.Txt_UserName;
                        Servers[0].Password = window.Txt_Password;
                        Servers[0].Workstation = window.Txt_Workstation;

                        PathOfUnsignedFiles = window.Txt_PathUnsigned;
                        PathOfSignedFiles = window.Txt_PathSigned;

                        CtApiIccPort = window.CtApiIccPort;
                        CtApiPortNumber = window.CtApiPortNumber;
                        CtApiCardTerminalNumber = window.CtApiCardTerminalNumber;
                        CardReaderIdentifier = window.CardReaderIdentifier;
                        CardReaderType = window.CardReaderType;
                    }

                    inConfiguration = false;
                };
                // Fills the window from the current settings once it has loaded; this relies on
                // Servers[0] existing, which the check above ensures.
                window.OnLoadDone += (sender, e) =>
                {
                    window.Txt_ServerAddress = Servers[0].ServerAddress;
                    window.Txt_UserName = Servers[0].Username;
                    window.Txt_Password = Servers[0].Password;
                    window.Txt_Workstation = Servers[0].Workstation;

                    window.Txt_PathUnsigned = PathOfUnsignedFiles;
                    window.Txt_PathSigned = PathOfSignedFiles;

                    window.CardReaderType = CardReaderType;
                    window.CardReaderIdentifier = CardReaderIdentifier;
                    window.CtApiCardTerminalNumber = CtApiCardTerminalNumber;
                    window.CtApiPortNumber = CtApiPortNumber;
                    window.CtApiIccPort = CtApiIccPort;
                };

                // The window is not run modally, so the controller must stay alive after showing it.
                window.ShowWindow(window.Window);
                // Brings the window to the front and makes it the key window.
                window.Window.MakeKeyAndOrderFront(window.Window);
            }

            // Returns as soon as the window is shown, before the user has finished editing; the
            // new settings arrive later through OnClose.
            return true;
        }

        #endregion

        /// <summary>
        /// Empty hook that subclasses may override.
        /// </summary>
        protected virtual void _Trace(string text)
        {
        }

        protected override void OnStarted()
        {
            base.OnStarted();


        }

        protected override void OnShuttingDown()
        {
            base.OnShuttingDown();
        }

        protected override bool ShowPleaseInsertCard()
        {
            bool result = false;

            // The lambda stores the dialog's answer in the captured local, which is returned after
            // the call; it stays false unless the user chose OK.
            PluginInvoker.InvokeOnMainThread(
                () =>
                {
                    result = MessageDialogHandler.ShowOkCancelDialog(@"Bitte legen Sie eine Karte ein!",
                                                                     @"Karte einlegen");
                }
            );

            return result;
        }

        protected override bool ShowNoHbaAppFoundOnCardInsertCorrectCard()
        {
            bool result = false;

            PluginInvoker.InvokeOnMainThread(
                () =>
                {
                    // Same pattern as ShowPleaseInsertCard, used when the inserted card lacks the
                    // expected application.
                    result = MessageDialogHandler.ShowOkCancelDialog(@"Keine eHBA-Karte! Bitte legen Sie eine korrekte Karte ein!",
                                                                     @"Korrekte Karte einlegen");
                }
            );

            return result;
        }
        protected override bool ShowPleaseEnterPin(out string pin)
        {
            bool result = false;
            string dialogPin = string.Empty;

            PluginInvoker.InvokeOnMainThread(
                () =>
                {
                    // The controller is disposed once RunModalForWindow returns, after OnClose has
                    // copied the PIN.
                    using (var window = new fenlaNex.Connect.ValraRo.Mac.Standalone.Process.EnterPinWindowController())
                    {
                        window.OnClose += (sender, e) =>
                        {
                            // OkClicked is set before the window closes, so it is already true
                            // here when OK was used.
                            if (window.OkClicked)
                            {
                                dialogPin = window.Txt_Pin;
                                result = true;
                            }

                            // Without StopModal the modal loop would keep running after the window
                            // closes, and RunModalForWindow would not return.
                            NSApplication.SharedApplication.StopModal();
                        };

                        NSApplication.SharedApplication.RunModalForWindow(window.Window);
                    }
                }
            );
            // A cancelled dialog gives an empty PIN together with false.
            pin = result ? dialogPin : string.Empty;
            return result;
        }
        protected override SignProcessWorker GetSignProcessWorker(Telvenor.SmartCardManager.ISCard card)
        {
            // A new worker is created for the given card on every call.
            var worker = new fenlaNex.Connect.ValraRo.Mac.Standalone.Process.WFSignProcessWorker(card);
            return worker;
        }

        protected override void OnSignProcessWorkerStarted(SignProcessWorker signProcessWorker)
        {
            // Overrides the Started hook and forwards to the base Started hook.
            base.OnSignProcessWorkerStarted(signProcessWorker);
        }

        protected override bool ShowSignForm(out ISignatureFileSource[] filesToProcess, 
                                                                      out bool deleteFilesAfterSign, 
                                                                      out string reason, 
                                                                      out string location, 
                                                                      out string locationCaption, 
                                                                      out string signatureGraphicFilePath)
        {
            // Same blank-server fallback as in ShowConfigureDialog, needed because OnLoadDone
            // reads Servers[0].
            if (Servers.Length == 0)
            {
                Servers = new FenlaNexServer[1];
                Servers[0] = new FenlaNexServer() { Name = "", Password = "", ServerAddress = "", Username = "", Workstation = "" };
            }

            bool result = false;

            // Defaults returned when the window is cancelled, already open or fails to open: no
            // files, delete-after-sign true and empty strings.
            ISignatureFileSource[] filesToProcessTemp = new List<ISignatureFileSource>().ToArray();
            bool deleteFilesAfterSignTemp = true;
            string reasonTemp = string.Empty;
            string locationTemp = string.Empty;
            string locationCaptionTemp = string.Empty;
            string signatureGraphicFilePathTemp = string.Empty;

            // A call made while a sign window is open skips the window and returns false with
            // those defaults.
            if (!signWindowShowing)
            {
                signWindowShowing = true;

                try
                {
                    // The reader is passed to the window in OnLoadDone and disposed only after the
                    // modal loop ends.
                    using (var cardReader = GetCurrentSmartCardReader())
                    {
                        using (var window = new fenlaNex.Connect.ValraRo.Mac.Standalone.Process.SignWindowController())
                        {
                            // Lets the window open PDF files through the plugin's OpenPdfAsync.
                            window.OpenPdf = OpenPdfAsync;
                            window.OnClose += (sender, e) =>
                            {
                                if (window.OkResult)
                                {
                                    deleteFilesAfterSignTemp = window.DeleteAfterSign;
                                    filesToProcessTemp = window.SelectedFiles;
                                    reasonTemp = window.Txt_Reason;
                                    locationTemp = window.Txt_Location;
                                    locationCaptionTemp = window.Txt_LocationDescription;
                                    signatureGraphicFilePathTemp = window.SignatureGraphicFileName;
                                    result = true;
                                }

                                // Reset inside OnClose; the finally below also resets it if an
                                // exception occurs before the window is shown.
                                signWindowShowing= false;

                                NSApplication.SharedApplication.StopModal();
                            };
                            window.OnLoadDone += (sender, e) =>
                            {
                                // These are set once the window has loaded, giving it the plugin,
                                // the invoker and the open card reader.
                                window.Plugin = this;
                                window.PluginInvoker = PluginInvoker;
                                window.CardReader = cardReader;


                                window.Txt_PathSigned = PathOfSignedFiles;
                                window.Txt_PathUnsigned = PathOfUnsignedFiles;

                                window.Txt_Reason = RecentReason;
                                window.Txt_Location = RecentLocation;

                                // The window receives a new server object, so changes made to it
                                // do not reach Servers[0]; the server name is not copied.
                                window.Server = new FenlaNexServer()
                                {
                                    Username = Servers[0].Username,
                                    Password = Servers[0].Password,
                                    ServerAddress = Servers[0].ServerAddress,
                                    Workstation = Servers[0].Workstation
                                };
                            };

                            NSApplication.SharedApplication.RunModalForWindow(window.Window);
                        }
                    }
                }
                catch (NoServiceException ex)
                    when (ex.SCardError == PCSC.SCardError.NoService)
                {
                    // Only a NoServiceException whose error is NoService lands here; other PC/SC
                    // exceptions fall to the next handler and are shown as their full text.
                    MessageDialogHandler.ShowErrorDialog(@"Der Smart Card Ressourcenmanager wird nicht ausgeführt.");
                }
                catch (PCSCException ex)
                {
                    MessageDialogHandler.ShowErrorDialog(ex.ToString());
                }
                finally
                {
                    // Runs on every exit, including exceptions not caught above, so a failure
                    // cannot leave the flag set and block later calls.
                    signWindowShowing = false;
                }
            }
            
            // On every path that does not throw, the out parameters are filled here from either
            // the dialog's values or the defaults.
            deleteFilesAfterSign = deleteFilesAfterSignTemp;
            filesToProcess = filesToProcessTemp;
            reason = reasonTemp;
            location = locationTemp;
            locationCaption = locationCaptionTemp;
            signatureGraphicFilePath = signatureGraphicFilePathTemp;

            return result;
        }

        internal void ChangeRecentReason(string newRecentReason)
        {
            // Forwards to the two-argument overload, passing this plugin; being internal, it can
            // be called from other types in this assembly.
            ChangeRecentReason(this, newRecentReason);
        }

        internal void ChangeRecentLocation(string newRecentLocation)
        {
            // Same forwarding as ChangeRecentReason, for the location.
            ChangeRecentLocation(this, newRecentLocation);
        }

        /// <summary>
        /// Encodes the password as UTF-16, protects it for the current user, and returns the bytes
        /// as uppercase hex without separators, so the bytes 0x0A and 0xFF become "0AFF". Any
        /// exception, including one from a null password, gives an empty string.
        /// </summary>
        public override string Crypt(string password)
        {
            try
            {
                // Data to protect. Convert a string to a byte[] using Encoding.Unicode.GetBytes().  
                byte[] originalData = Encoding.Unicode.GetBytes(password);

                // Encrypt the data by using the Protect method.
                byte[] encryptedData = ProtectedData.Protect(originalData, additionalEntropy, DataProtectionScope.CurrentUser);

                // Convert the encrypted data to a hex string.
                return BitConverter.ToString(encryptedData).Replace("-", "");
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Reverses Crypt: each pair of hex characters becomes one byte, so "0AFF" gives 0x0A and
        /// 0xFF, which are then unprotected with the same entropy and scope and decoded as UTF-16.
        /// </summary>
        public override string Decrypt(string cryptedPassword)
        {
            try
            {
                // Convert the hex string to a byte[] for decryption.
                int numChars = cryptedPassword.Length;
                // With an odd length the last character has no partner, so Substring throws and
                // the method returns empty; null input also ends in the catch.
                byte[] bytes = new byte[numChars / 2];
                for (int i = 0; i < numChars; i += 2)
                {
                    bytes[i / 2] = Convert.ToByte(cryptedPassword.Substring(i, 2), 16);
                }

                // Decrypt the data by using the Unprotect method.
                byte[] decryptedData = ProtectedData.Unprotect(bytes, additionalEntropy, DataProtectionScope.CurrentUser);

                // Convert the decrypted data to a string.
                return Encoding.Unicode.GetString(decryptedData);
            }
            catch
            {
                // A failed decryption and an empty stored password both return an empty string, so
                // callers cannot tell them apart.
                return "";
            }
        }

        protected override bool AskUserForUsernameAndPasswordForServer(FenlaNexServer server, out string username, out string password, out bool storePersistent)
        {
            bool dialogResult = false;

            username = string.Empty;
            password = string.Empty;
            // After OK, storePersistent is always reported as true, because nothing in the dialog
            // changes it.
            storePersistent = true;

            // The dialog is prefilled with the server's stored credentials.
            string dialogUsername = server.Username;
            string dialogPassword =  server.Password;
            bool dialogStorePersistent = storePersistent;

            // If PluginInvoker is null, no dialog is shown and the method returns false with empty
            // outputs.
            PluginInvoker?.InvokeOnMainThread(
                () =>
                {
                    using (UsernamePasswordWindowController window = new UsernamePasswordWindowController())
                    {
                        window.OnClose += (sender, e) =>
                        {
                            if (window.OkClicked)
                            {
                                dialogUsername = window.Username;
                                dialogPassword = window.Password;
                                dialogResult = true;
                            }

                            NSApplication.SharedApplication.StopModal();
                        };
                        window.OnLoadDone += (sender, e) =>
                        {
                            window.Username = dialogUsername;
                            window.Password = dialogPassword;
                        };

                        NSApplication.SharedApplication.RunModalForWindow(window.Window);
                    }
                }
            );

            if (dialogResult)
            {
                username = dialogUsername;
                password = dialogPassword;
                storePersistent = dialogStorePersistent;
            }

            return dialogResult;
        }

        protected override bool AskUserForTwoFactorCode(out string twoFactorCode, out bool deviceIsTrusted)
        {
            bool dialogResult = false;

            twoFactorCode = string.Empty;
            deviceIsTrusted = false;

            string dialogTwoFactorCode = string.Empty;
            bool dialogMarkDeviceAsTrusted = false;

            // Unlike the other credential dialogs, this one runs modally on the calling thread
            // without PluginInvoker.
            using (TwoFactorWindowController window = new TwoFactorWindowController())
            {
                window.OnClose += (sender, e) =>
                {
                    if (window.OkClicked)
                    {
                        dialogTwoFactorCode = window.TwoFactorCode;
                        dialogMarkDeviceAsTrusted = window.MarkDeviceAsTrusted;
                        dialogResult = true;
                    }

                    NSApplication.SharedApplication.StopModal();
                };

                NSApplication.SharedApplication.RunModalForWindow(window.Window);
            }

            // On cancel the code stays empty and the device is not marked as trusted.
            if (dialogResult)
            {
                twoFactorCode = dialogTwoFactorCode;
                deviceIsTrusted = dialogMarkDeviceAsTrusted;
            }

            return dialogResult;
        }

        protected override RestCoreFramework GetRestCoreFramework(string serverAddress)
        {
            // The address goes through the base-class conversion before the REST client is built
            // on it.
            Uri uri = GetServerAddressAsUri(serverAddress);

            return new RestCoreFramework(uri);
        }

        public void ShowMessage(string message, PluginMessageType type)
        {
            // Messages are shown under the fixed caption "fenlaNex"; with no PluginInvoker nothing
            // is shown.
            PluginInvoker?.ShowMessage(message, type, "fenlaNex");
        }
    }
}
