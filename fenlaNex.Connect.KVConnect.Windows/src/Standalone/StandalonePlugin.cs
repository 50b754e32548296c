/*
 * Windows Forms side of the standalone plugin: the class is exported through MEF as an
 * IStandalonePlugin and fills in the base plugin's UI and platform hooks. The configuration and
 * sign-and-send dialogs read and write the first entry of Servers, while credential prompts return
 * entered values through out parameters. Passwords are protected with Windows DPAPI for the
 * current user and stored as hex text. Job engines start on the main thread after base startup and
 * stop before base shutdown. Open job windows are tracked per job, so a second request brings the
 * existing one to the front.
 */
using PCSC.Exceptions;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Telvenor.SmartCardManager;
using fenlaNex.Connect.ValraRo.BL.Configuration;
using fenlaNex.Connect.ValraRo.BL.Services;
using fenlaNex.Connect.KVConnect.BL.Standalone;
using fenlaNex.Connect.KVConnect.BL.Standalone.Configuration;
using fenlaNex.Connect.KVConnect.Windows.Standalone.Configuration;
using fenlaNex.Connect.KVConnect.Windows.Standalone.ValraRo;
using fenlaNex.Connect.KVConnect.Windows.Standalone.Postbox;
using CorePluginMessageType = fenlaNex.Connect.Core.PluginMessageType;

namespace fenlaNex.Connect.KVConnect.Windows.Standalone
{
    [Export(typeof(Core.Standalone.IStandalonePlugin))]
    public class StandalonePlugin : BL.Standalone.StandalonePlugin
    {
        /// <summary>
        /// All device details come from the shared DeviceIdentification instance.
        /// </summary>
        protected override string DeviceKey => Core.Forms.DeviceIdentification.Instance.DeviceKey;
        protected override string OperatingSystem => Core.Forms.DeviceIdentification.Instance.OperatingSystem;
        protected override string OperatingSystemVersion => Core.Forms.DeviceIdentification.Instance.OperatingSystemVersion;
        protected override string DeviceModel => Core.Forms.DeviceIdentification.Instance.DeviceModel;
        protected override string DeviceName => Core.Forms.DeviceIdentification.Instance.DeviceName;

        /// <summary>
        /// Open job windows keyed by their job config. An entry exists only while its modal dialog
        /// is showing, so ShowJob can activate that window instead of opening a second one.
        /// </summary>
        private Dictionary<JobConfig, Form> JobForms = new Dictionary<JobConfig, Form>();

        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(StandalonePlugin));

        /// <summary>
        /// Passed as the entropy argument to both ProtectedData.Protect and Unprotect. Data
        /// protected with one value can only be unprotected with the same value, so changing it
        /// makes stored passwords decrypt to an empty string.
        /// </summary>
        private static byte[] additionalEntropy = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        /// <summary>
        /// Returns true and writes the edited values back only when the dialog closes with OK. On
        /// cancel it returns false, though a blank first server may already have been added.
        /// </summary>
        public override bool ShowConfigureDialog()
        {
            // Guarantees that Servers[0] exists, since the form is filled from and saved into that
            // entry. Only the first server is ever edited here.
            if (Servers.Length == 0)
            {
                Servers = new FenlaNexServer[1];
                Servers[0] = new FenlaNexServer
                {
                    Name = "",
                    Password = "",
                    ServerAddress = "",
                    Username = "",
                    Workstation = ""
                };
            }

            using (var form = new ConfigurationForm
            {
                ConfigUsers = Users,
                PathOfUnsignedFiles = PathOfUnsignedFiles,
                Username = Servers[0].Username,
                Password = Servers[0].Password,
                ServerAddress = Servers[0].ServerAddress,
                Workstation = Servers[0].Workstation,
                CardReaderType = CardReaderType,
                CardReaderIdentifier = CardReaderIdentifier,
                CtApiCardTerminalNumber = CtApiCardTerminalNumber,
                CtApiPortNumber = CtApiPortNumber,
                CtApiIccPort = CtApiIccPort
            })
            {
                // Connection test wired to the form's test event. It checks the current, unsaved
                // form values and reports the outcome in a message box without changing the
                // plugin's settings.
                form.OnTestFenlaNexServerSettings += async (_, __) => {
                    try
                    {
                        if (!Uri.TryCreate(form.ServerAddress, UriKind.Absolute, out var _))
                        {
                            MessageBox.Show("Sie haben keine oder eine ungültige Server-Adresse eingegeben. Stellen Sie sicher, dass die Adresse mit http:// oder https:// beginnt.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        if (String.IsNullOrWhiteSpace(form.ServerAddress) ||
                            String.IsNullOrWhiteSpace(form.Username) ||
                            String.IsNullOrWhiteSpace(form.Password) ||
                            String.IsNullOrWhiteSpace(form.Workstation))
                        {
                            MessageBox.Show("Eingaben fehlerhaft!", "Eingaben überprüfen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // Temporary server used only for the test; Name is left empty and the
                        // object is not stored.
                        var server = new FenlaNexServer
                        {
                            Name = "",
                            Username = form.Username,
                            Password = form.Password,
                            ServerAddress = form.ServerAddress,
                            Workstation = form.Workstation,
                        };

                        // Any exception thrown by the test lands in the catch below, and its
                        // message is appended to the failure text.
                        await TestServerSettingsAsync(server);

                        MessageBox.Show("Verbindungstest erfolgreich!", "Verbindungstest", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Verbindungstest fehlgeschlagen!" + Environment.NewLine + Environment.NewLine + ex.Message, "Verbindungstest", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                };

                if (form.ShowDialog() == DialogResult.OK)
                {
                    PathOfUnsignedFiles = form.PathOfUnsignedFiles;

                    // Only the four connection fields of the first server are overwritten; its
                    // Name is kept.
                    Servers[0].Username = form.Username;
                    Servers[0].Password = form.Password;
                    Servers[0].ServerAddress = form.ServerAddress;
                    Servers[0].Workstation = form.Workstation;

                    Users = form.ConfigUsers;

                    CardReaderType = form.CardReaderType;
                    CardReaderIdentifier = form.CardReaderIdentifier;

                    CtApiCardTerminalNumber = form.CtApiCardTerminalNumber;
                    CtApiPortNumber = form.CtApiPortNumber;
                    CtApiIccPort = form.CtApiIccPort;

                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Forwards to the overload that takes the plugin instance, so code in this assembly can
        /// update the value without passing the plugin itself.
        /// </summary>
        internal void ChangeRecentReason(string newRecentReason)
        {
            ChangeRecentReason(this, newRecentReason);
        }

        internal void ChangeRecentLocation(string newRecentLocation)
        {
            ChangeRecentLocation(this, newRecentLocation);
        }

        /// <summary>
        /// Encodes the password as UTF-16, protects it with DPAPI for the current Windows user and
        /// returns it as uppercase hex without separators, e.g. bytes 0x0A 0xFF become "0AFF". Any
        /// failure yields an empty string instead of an exception.
        /// </summary>
        protected override string Crypt(string password)
        {
            try
            {
                var unencrpytedBytes = Encoding.Unicode.GetBytes(password);
                var encrpytedBytes = ProtectedData.Protect(unencrpytedBytes, additionalEntropy, DataProtectionScope.CurrentUser);
                return BitConverter.ToString(encrpytedBytes)
                            .Replace("-", "");
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Reverses Crypt: each pair of hex characters becomes one byte, e.g. "0AFF" gives 0x0A and
        /// 0xFF, then DPAPI unprotects the bytes for the current user. Null input, odd length,
        /// non-hex characters or data protected by another user all end in the catch and return an
        /// empty string.
        /// </summary>
        protected override string Decrypt(string cryptedPassword)
        {
            try
            {
                int numberChars = cryptedPassword.Length;
                byte[] encrpytedBytes = new byte[numberChars / 2];
                for (int i = 0; i < numberChars; i += 2)
                {
                    encrpytedBytes[i / 2] = Convert.ToByte(cryptedPassword.Substring(i, 2), 16);
                }
                var unencrpytedBytes = ProtectedData.Unprotect(encrpytedBytes, additionalEntropy, DataProtectionScope.CurrentUser);
                return Encoding.Unicode.GetString(unencrpytedBytes);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Writes to the System.Diagnostics trace listeners with the executing assembly's name as a
        /// prefix, e.g. "[AssemblyName] text".
        /// </summary>
        protected virtual void _Trace(string text)
        {
            Trace.WriteLine("[" + Assembly.GetExecutingAssembly().GetName().Name + "] " + text);
        }

        /// <summary>
        /// Base startup runs first. The job engines are then started through the invoker on the
        /// main thread, identified by the Windows sending system's name-and-version string.
        /// </summary>
        protected override void OnStarted()
        {
            base.OnStarted();
            PluginInvoker.InvokeOnMainThread(() =>
            {
                StartJobEngines(SendingSystemInfoWindows.Current.NameVersionForClient());
            });
        }

        /// <summary>
        /// Stops the job engines before base shutdown, the reverse of the startup order.
        /// </summary>
        protected override void OnShuttingDown()
        {
            StopJobEngines();
            base.OnShuttingDown();
        }

        /// <summary>
        /// Modal inbox view that receives this plugin; the form is disposed when closed.
        /// </summary>
        public override void ShowInboxDialog()
        {
            using (PostboxForm form = new PostboxForm(BL.Standalone.Postbox.PostboxType.Inbox, this))
            {
                form.ShowDialog();
            }
        }

        public override void ShowOutboxDialog()
        {
            using (PostboxForm form = new PostboxForm(BL.Standalone.Postbox.PostboxType.Outbox, this))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// A null config is ignored. A job whose window is already open is brought to the front;
        /// otherwise a modal window opens for supported job types.
        /// </summary>
        public override void ShowJob(JobConfig jobConfig, KVCUserConfig userConfig)
        {
            if (jobConfig == null) return;

            if (JobForms.ContainsKey(jobConfig))
            {
                JobForms[jobConfig].Activate();
            }
            else
            {
                // Only LDT result retrieval jobs have a window; any other job type does nothing.
                switch (jobConfig.Type)
                {
                    case BL.Models.JobTypes.GetLdtBefund:
                        {
                            using (var f = new LDT.LDTAbrufStatusForm(jobConfig, userConfig, this))
                            {
                                // The entry is registered before the modal call blocks and removed
                                // after it returns, so it marks the window as open for its whole
                                // lifetime.
                                JobForms.Add(jobConfig, f);
                                f.ShowDialog();
                                JobForms.Remove(jobConfig);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Last sign-and-send form. Once its using block ends it is disposed, so the next call
        /// creates a fresh form instead of activating this one.
        /// </summary>
        private SignAndSendForm soldaviaSignSendForm;

        public override void ShowSoldaViaSignSendDialog(Telvenor.SmartCardManager.ISmartCardManager reader)
        {
            // Checked only in debug builds; release builds pass a null reader on to the form.
            Debug.Assert(reader != null);

            if (soldaviaSignSendForm != null && !soldaviaSignSendForm.IsDisposed)
            {
                soldaviaSignSendForm.Activate();
            }
            else
            {
                // With no server configured, a blank first entry is created and an error message
                // is shown, but the dialog still opens with empty credentials.
                if (Servers.Length == 0)
                {
                    Servers = new FenlaNexServer[1];
                    Servers[0] = new FenlaNexServer
                    {
                        Name = "",
                        Password = "",
                        ServerAddress = "",
                        Username = "",
                        Workstation = ""
                    };
                    ShowMessage("Es ist kein Remote-Server konfiguriert", Core.PluginMessageType.Error);
                }

                if (Servers.Length == 0)
                {
                    Servers = new FenlaNexServer[1];
                    Servers[0] = new FenlaNexServer
                    {
                        Name = "",
                        Password = "",
                        ServerAddress = "",
                        Username = "",
                        Workstation = ""
                    };
                }

                try
                {
                    // The form gets a separate server object holding copies of the first server's
                    // four connection fields; Name is not set.
                    using (soldaviaSignSendForm = new SignAndSendForm(reader, Users, this, new FenlaNexServer
                    {
                        Username = Servers[0].Username,
                        Password = Servers[0].Password,
                        ServerAddress = Servers[0].ServerAddress,
                        Workstation = Servers[0].Workstation
                    }))
                    {
                        soldaviaSignSendForm.OpenPdf = OpenPdfAsync;
                        soldaviaSignSendForm.ShowDialog();
                    }
                }
                catch (PCSC.Exceptions.NoServiceException ex) when (ex.SCardError == PCSC.SCardError.NoService)
                {
                    // Reached only when the PC/SC layer reports that its service is not running;
                    // other smart card errors propagate to the caller.
                    MessageBox.Show("Der Smart Card Ressourcenmanager wird nicht ausgeführt.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Shows the login dialog prefilled with the server's stored username and password. Out
        /// parameters cannot be captured in a lambda, so the dialog works on locals, which are
        /// copied out only on OK. On cancel, username and password stay empty; storePersistent is
        /// always true.
        /// </summary>
        protected override bool AskUserForUsernameAndPasswordForServer(FenlaNexServer server, out string username, out string password, out bool storePersistent)
        {
            var dialogResult = false;
            username = "";
            password = "";
            storePersistent = true;

            var dialogUsername = server.Username;
            var dialogPassword = server.Password;

            // The dialog runs through the invoker on the main thread, and dialogResult and the
            // entered values are read after the invoke returns.
            PluginInvoker.InvokeOnMainThread(() =>
            {
                using (var form = new Core.Forms.EnterUsernameAndPasswordForm
                {
                    Username = dialogUsername,
                    Password = dialogPassword,
                })
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        dialogUsername = form.Username;
                        dialogPassword = form.Password;
                        dialogResult = true;
                    }
                    else
                    {
                        dialogResult = false;
                    }
                }
            });
            if (dialogResult)
            {
                username = dialogUsername;
                password = dialogPassword;
            }
            return dialogResult;
        }

        /// <summary>
        /// On cancel the code stays empty and the device is not marked as trusted.
        /// </summary>
        protected override bool AskUserForTwoFactorCode(out string twoFactorCode, out bool markDeviceAsTrusted)
        {
            twoFactorCode = string.Empty;
            markDeviceAsTrusted = false;
            using (var form = new Core.Forms.TwoFactorForm())
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    twoFactorCode = form.TwoFactorCode;
                    markDeviceAsTrusted = form.MarkDeviceAsTrusted;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// If no invoker is set, the message is dropped without error.
        /// </summary>
        public override void ShowMessage(string message, CorePluginMessageType type)
        {
            PluginInvoker?.ShowMessage(message, type);
        }
    }
}
