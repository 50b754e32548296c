/*
 * Collects PDFs to sign, either every PDF found under the plugin's unsigned-files folder on
 * opening or, on request, the documents returned by the fenlaNex server, and sends the checked
 * ones as one signed delivery. SignAndSend checks the input, connects the card reader, checks that
 * a card with a QES application is present, then hands card, PIN and addresses to a worker shown
 * in a modal status window. The reader connection is opened and closed inside that one call; the
 * plugin supplies the last signature reason and location on opening and receives the new ones
 * after a run.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using fenlaNex.Connect.Controls;
using fenlaNex.Connect.CardReader.Infrastructure;
using fenlaNex.Connect.KVConnect.BL.Standalone.Configuration;
using fenlaNex.Connect.ValraRo.BL.Configuration;
using fenlaNex.Connect.ValraRo.BL.Services;
using Telvenor.SmartCardManager;

namespace fenlaNex.Connect.KVConnect.Windows.Standalone.ValraRo
{
    /// <summary>
    /// SoldaVia sign and send: the PDFs of the folder of unsigned files (or, on request, the
    /// documents waiting on the fenlaNex server) are QES-signed with the doctor's card and sent as one
    /// SoldaVia delivery from the chosen KV-Connect user to the recipient; the progress window shows
    /// the steps.
    /// </summary>
    public class SignAndSendForm : Form
    {
        private readonly ISmartCardManager reader;
        private readonly StandalonePlugin plugin;
        private readonly FenlaNexServer server;
        private readonly ComboBox senderComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox recipientTextBox = new TextBox();
        private readonly CheckBox requestMdnCheckBox = new CheckBox { Text = "Eingangsbestätigung anfordern", Checked = true, AutoSize = true };
        private readonly CheckedListBox documentsListBox = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly ComboBox musterComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox pinTextBox = new TextBox { UseSystemPasswordChar = true };
        private readonly TextBox reasonTextBox = new TextBox();
        private readonly TextBox locationTextBox = new TextBox();

        /// <summary>
        /// Set by the caller; without it the "Anzeigen" button does nothing.
        /// </summary>
        public Func<ISignatureFileSource, Task> OpenPdf { get; set; }

        public SignAndSendForm(ISmartCardManager reader, KVCUserConfig[] users, StandalonePlugin plugin, FenlaNexServer server)
        {
            this.reader = reader ?? throw new ArgumentNullException(nameof(reader));
            this.plugin = plugin ?? throw new ArgumentNullException(nameof(plugin));
            // The server may be null; only fetching remote documents needs it and checks for it.
            this.server = server;

            Text = "SoldaVia signieren und versenden";
            ClientSize = new Size(620, 520);
            StartPosition = FormStartPosition.CenterScreen;
            senderComboBox.Items.AddRange(users ?? new KVCUserConfig[0]);
            // With no users nothing is selected, and SignAndSend then refuses to run.
            if (senderComboBox.Items.Count > 0) senderComboBox.SelectedIndex = 0;
            musterComboBox.Items.AddRange(new object[] { "Muster06", "Muster10", "Muster10A" });
            // Index 1 makes "Muster10" the default form type.
            musterComboBox.SelectedIndex = 1;
            reasonTextBox.Text = plugin.RecentReason;
            locationTextBox.Text = plugin.RecentLocation;
            // A remote document names its KV-Connect recipient.
            documentsListBox.ItemCheck += (s, e) =>
            {
                // ItemCheck fires before the check state changes, so NewValue is the state being
                // set. Only checking a remote document with an address copies that address,
                // overwriting what was typed; after checking two such documents, the second one's
                // address stays.
                if (e.NewValue == CheckState.Checked && documentsListBox.Items[e.Index] is RemoteSignatureFileSource remote && !string.IsNullOrEmpty(remote.KvConnectAddress))
                    recipientTextBox.Text = remote.KvConnectAddress;
            };

            var fields = DialogLayout.NewTable(170);
            fields.AddRow("Absender (KV-Connect)", senderComboBox);
            fields.AddRow("Empfänger (KV-Connect)", recipientTextBox);
            fields.AddRow("", requestMdnCheckBox);
            fields.AddRow("Muster", musterComboBox);
            fields.AddRow("Grund der Signatur", reasonTextBox);
            fields.AddRow("Ort", locationTextBox);
            fields.AddRow("PIN (QES)", pinTextBox);

            var remoteButton = new Button { Text = "Vom Server abrufen", AutoSize = true };
            // Errors of the fetch are shown by LoadRemoteDocumentsAsync itself.
            remoteButton.Click += async (s, e) => await LoadRemoteDocumentsAsync();
            var showButton = new Button { Text = "Anzeigen", AutoSize = true };
            showButton.Click += async (s, e) =>
            {
                // Opens the highlighted item, which need not be one of the checked ones.
                if (documentsListBox.SelectedItem is ISignatureFileSource source && OpenPdf != null) await OpenPdf(source);
            };
            var signButton = new Button { Text = "Signieren und versenden", AutoSize = true };
            signButton.Click += (s, e) => SignAndSend();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            buttons.Controls.AddRange(new Control[] { remoteButton, showButton, signButton });

            // The Fill list is added first so the later docked controls take their edges before it
            // fills the rest.
            Controls.Add(documentsListBox);
            Controls.Add(new Label { Text = "Dokumente:", Dock = DockStyle.Top });
            Controls.Add(fields);
            Controls.Add(buttons);
            LoadLocalDocuments();
        }

        private void LoadLocalDocuments()
        {
            documentsListBox.Items.Clear();
            // A missing folder leaves the list empty.
            if (Directory.Exists(plugin.PathOfUnsignedFiles))
            {
                // Subfolders are searched too, but only the file name is shown, so equal names
                // from different subfolders look alike in the list.
                foreach (var file in Directory.GetFiles(plugin.PathOfUnsignedFiles, "*.pdf", SearchOption.AllDirectories))
                {
                    documentsListBox.Items.Add(new LocalSignatureFileSource(file, Path.GetFileName(file)));
                }
            }
        }

        private async Task LoadRemoteDocumentsAsync()
        {
            // The address has to parse as an absolute URI; a relative or empty one counts as not
            // configured.
            if (server == null || !Uri.TryCreate(server.ServerAddress, UriKind.Absolute, out _))
            {
                MessageBox.Show(this, "Es ist kein fenlaNex-Server konfiguriert.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // A failed login ends the fetch without a message of its own here.
                if (!plugin.LoginFenlaNexServer(server)) return;
                var documents = await FenlaNexService.Instance.GetDocumentsAsync(CancellationToken.None);
                // The list, including all local files, is replaced only after the fetch succeeds;
                // an exception leaves the old list in place.
                documentsListBox.Items.Clear();
                documentsListBox.Items.AddRange(documents);
                MessageBox.Show(this, $"Es wurden {documents.Length} Dokumente abgerufen.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.GetBaseException().Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SignAndSend()
        {
            var files = documentsListBox.CheckedItems.Cast<ISignatureFileSource>().ToArray();
            // Checked before the reader is touched, so this early return needs no disconnect.
            if (files.Length == 0 || senderComboBox.SelectedItem == null || string.IsNullOrWhiteSpace(recipientTextBox.Text))
            {
                MessageBox.Show(this, "Bitte Absender, Empfänger und mindestens ein Dokument wählen.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                // Connect is inside the try so that the finally block also disconnects after the
                // card checks return early or anything throws.
                reader.Connect();
                var card = reader.GetCard();
                if (card == null)
                {
                    MessageBox.Show(this, CardReaderUserMessages.CardIsMissing, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!card.IsQESAppAvailable())
                {
                    MessageBox.Show(this, CardReaderUserMessages.QesAppIsMissing, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Only documents without a type get the chosen Muster; remote documents that bring
                // a type keep it. The value is written onto the source objects, so it stays with
                // them if they are sent again.
                foreach (var file in files.Where(x => string.IsNullOrEmpty(x.SoldaViaType)))
                {
                    file.SoldaViaType = (string)musterComboBox.SelectedItem;
                }

                // Worker and status window are disposed when the dialog returns; the recipient
                // address is passed trimmed.
                using (var worker = new SignAndSendStatusForm.WFSignAndSendProcessWorker(SendingSystemInfoWindows.Current.NameVersionForClient(), card)
                {
                    SourceFiles = files,
                    Reader = reader.ReaderName,
                    CardPin = pinTextBox.Text,
                    Reason = reasonTextBox.Text,
                    Location = locationTextBox.Text,
                    LocationCaption = "Ort",
                    FromConfig = (KVCUserConfig)senderComboBox.SelectedItem,
                    ToAddress = recipientTextBox.Text.Trim(),
                    RequestMDN = requestMdnCheckBox.Checked
                })
                using (var statusForm = new SignAndSendStatusForm(worker))
                {
                    // Blocks until the status window closes. A popup message from the worker takes
                    // precedence over the success notice, which needs an OK result.
                    statusForm.ShowDialog(this);
                    if (!string.IsNullOrWhiteSpace(worker.PopupMessage))
                    {
                        MessageBox.Show(this, worker.PopupMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (statusForm.DialogResult == DialogResult.OK)
                    {
                        MessageBox.Show(this, "Die Dokumente wurden signiert und versendet.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                // The reason and location are stored after every run that reaches this point,
                // whatever the dialog result, but not after a card check failed or an exception.
                plugin.ChangeRecentReason(reasonTextBox.Text);
                plugin.ChangeRecentLocation(locationTextBox.Text);
            }
            catch (Exception ex)
            {
                // The exception is turned into a user message by CardReaderUserMessages rather
                // than shown raw.
                MessageBox.Show(this, CardReaderUserMessages.GetErrorMessageOnSignProcess(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Connect may have thrown before connecting, hence the check.
                if (reader.IsConnected)
                {
                    reader.Disconnect();
                }
            }
        }
    }
}
