/*
 * Edits the lab server login, the card reader with its CT-API numbers, and the two document
 * folders. The caller fills the public properties before ShowDialog and reads them back after OK.
 * Choosing a reader type refills the reader list from the drivers reported by CardReaderService;
 * these are fetched in the Load handler, so values set before showing are matched again once the
 * dialog opens. The connection test builds a FenlaNexServer from the fields and passes it to the
 * TestServerSettings delegate, then reports success or the exception's message.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using fenlaNex.Connect.ValraRo.BL.Configuration;
using fenlaNex.Connect.ValraRo.BL.Services;

namespace fenlaNex.Connect.ValraRo.Windows.Standalone.Configuration
{
    /// <summary>
    /// The configure dialog (the Mac plugin's SoldaViaConfigurationWindow): lab server with a connection test, reader
    /// type and reader (PC/SC reader name or CT-API library), CT-API port, ICC and terminal number, folders.
    /// </summary>
    public class ConfigurationForm : Form
    {
        /// <summary>
        /// All controls sit at fixed pixel positions, without layout panels.
        /// </summary>
        private readonly TextBox txt_serverAddress = new TextBox { Name = "txt_serverAddress", Left = 150, Top = 12, Width = 330 };
        private readonly TextBox txt_userName = new TextBox { Name = "txt_userName", Left = 150, Top = 40, Width = 330 };
        private readonly TextBox txt_password = new TextBox { Name = "txt_password", Left = 150, Top = 68, Width = 330, UseSystemPasswordChar = true };
        private readonly TextBox txt_workstation = new TextBox { Name = "txt_workstation", Left = 150, Top = 96, Width = 330 };
        private readonly Button btn_testServerSettings = new Button { Name = "btn_testServerSettings", Text = "Verbindung testen", Left = 150, Top = 123, Width = 150 };
        private readonly ComboBox cmb_cardReaderType = new ComboBox { Name = "cmb_cardReaderType", Left = 150, Top = 162, Width = 150, DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// Not a drop-down list, so an identifier that matches no found driver can still be typed
        /// or kept.
        /// </summary>
        private readonly ComboBox cmb_cardReader = new ComboBox { Name = "cmb_cardReader", Left = 150, Top = 190, Width = 330 };
        /// <summary>
        /// Port and terminal accept any ushort, and ICC any byte from 1 up, matching the casts in
        /// the properties.
        /// </summary>
        private readonly NumericUpDown num_ctApiPort = new NumericUpDown { Name = "num_ctApiPort", Left = 150, Top = 218, Width = 60, Maximum = ushort.MaxValue };
        private readonly NumericUpDown num_ctApiIcc = new NumericUpDown { Name = "num_ctApiIcc", Left = 290, Top = 218, Width = 50, Minimum = 1, Maximum = byte.MaxValue };
        private readonly NumericUpDown num_ctApiTerminal = new NumericUpDown { Name = "num_ctApiTerminal", Left = 420, Top = 218, Width = 60, Maximum = ushort.MaxValue };
        private readonly TextBox txt_pathUnsigned = new TextBox { Name = "txt_pathUnsigned", Left = 150, Top = 258, Width = 295 };
        private readonly TextBox txt_pathSigned = new TextBox { Name = "txt_pathSigned", Left = 150, Top = 286, Width = 295 };
        /// <summary>
        /// Starts empty so FillReaders works if the type is set before Load; it is filled once in
        /// the Load handler.
        /// </summary>
        private BL.Services.CardReader[] supportedDrivers = new BL.Services.CardReader[0];

        public ConfigurationForm()
        {
            Text = "Digitale Muster QES Signierung - Einstellungen";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(494, 356);
            var ok = new Button { Text = "OK", Left = 310, Top = 320, Width = 80, DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Abbrechen", Left = 400, Top = 320, Width = 80, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[]
            {
                Caption("Server-Adresse:", 15), txt_serverAddress, Caption("Benutzername:", 43), txt_userName,
                Caption("Passwort:", 71), txt_password, Caption("Arbeitsplatz:", 99), txt_workstation, btn_testServerSettings,
                Caption("Kartenleser-Typ:", 165), cmb_cardReaderType, Caption("Kartenleser:", 193), cmb_cardReader,
                Caption("CT-API Port (COM):", 221), num_ctApiPort, new Label { Text = "ICC:", Left = 250, Top = 221, Width = 40 }, num_ctApiIcc,
                new Label { Text = "Terminal:", Left = 350, Top = 221, Width = 70 }, num_ctApiTerminal,
                Caption("Unsignierte Dateien:", 261), txt_pathUnsigned, FolderButton(txt_pathUnsigned, 257),
                Caption("Signierte Dateien:", 289), txt_pathSigned, FolderButton(txt_pathSigned, 285), ok, cancel
            });
            AcceptButton = ok;
            CancelButton = cancel;

            cmb_cardReaderType.Items.AddRange(new object[] { CardReaderType.PCSC, CardReaderType.CTAPI });
            // Any change of type, including one made through the CardReaderType setter, refills
            // the reader list.
            cmb_cardReaderType.SelectedIndexChanged += (s, e) => FillReaders();
            btn_testServerSettings.Click += async (s, e) => await TestServerAsync();
            // Drivers are read when the dialog loads, after the caller has set the properties;
            // FillReaders then selects the stored identifier among them if it is present.
            Load += (s, e) =>
            {
                supportedDrivers = CardReaderService.GetSupportedDrivers();
                FillReaders();
            };
        }

        public Func<FenlaNexServer, Task> TestServerSettings { get; set; }

        public FenlaNexServer Server
        {
            // Builds a new object on each read, with an empty Name; edits to that object do not
            // reach the fields.
            get => new FenlaNexServer { Name = "", ServerAddress = txt_serverAddress.Text, Username = txt_userName.Text, Password = txt_password.Text, Workstation = txt_workstation.Text };
            set
            {
                // A null Server throws here.
                txt_serverAddress.Text = value.ServerAddress;
                txt_userName.Text = value.Username;
                txt_password.Text = value.Password;
                txt_workstation.Text = value.Workstation;
            }
        }

        /// <summary>
        /// A null path is stored as an empty string.
        /// </summary>
        public string PathOfUnsignedFiles { get => txt_pathUnsigned.Text; set => txt_pathUnsigned.Text = value ?? ""; }

        public string PathOfSignedFiles { get => txt_pathSigned.Text; set => txt_pathSigned.Text = value ?? ""; }

        public CardReaderType CardReaderType
        {
            // With nothing selected, the type reads as None; setting None clears the selection,
            // which fires the refill.
            get => cmb_cardReaderType.SelectedItem is CardReaderType type ? type : CardReaderType.None;
            set => cmb_cardReaderType.SelectedItem = value == CardReaderType.None ? null : (object)value;
        }

        /// <summary>
        /// The PC/SC reader name or the CT-API library path, chosen from the found ones or typed in.
        /// </summary>
        public string CardReaderIdentifier
        {
            // A found driver yields its Identifier rather than its display text; otherwise the
            // typed text is returned as is.
            get => cmb_cardReader.SelectedItem is BL.Services.CardReader reader ? reader.Identifier : cmb_cardReader.Text;
            set => cmb_cardReader.Text = value ?? "";
        }

        /// <summary>
        /// The cast cannot overflow, because the control's Maximum equals ushort.MaxValue.
        /// </summary>
        public ushort CtApiPortNumber { get => (ushort)num_ctApiPort.Value; set => num_ctApiPort.Value = value; }

        /// <summary>
        /// The ICC control's minimum is 1, so a stored 0 becomes 1 instead of making NumericUpDown
        /// throw on an out-of-range value.
        /// </summary>
        public byte CtApiIccPort { get => (byte)num_ctApiIcc.Value; set => num_ctApiIcc.Value = Math.Max((byte)1, value); }

        public ushort CtApiCardTerminalNumber { get => (ushort)num_ctApiTerminal.Value; set => num_ctApiTerminal.Value = value; }

        private static Label Caption(string text, int top) => new Label { Text = text, Left = 12, Top = top, Width = 135 };

        /// <summary>
        /// The readers of the chosen type; the typed or stored identifier stays.
        /// </summary>
        private void FillReaders()
        {
            // Read before clearing, because clearing the items drops the selected driver and with
            // it the identifier that a selection supplies.
            var identifier = CardReaderIdentifier;
            cmb_cardReader.Items.Clear();
            cmb_cardReader.Items.AddRange(supportedDrivers.Where(x => x.Type == CardReaderType).Cast<object>().ToArray());
            // Reselects the driver with the same identifier. For example, switching from PC/SC to
            // CT-API while a PC/SC reader is chosen finds no match, so that name stays as typed
            // text.
            cmb_cardReader.SelectedItem = cmb_cardReader.Items.Cast<BL.Services.CardReader>().FirstOrDefault(x => x.Identifier == identifier);
            if (cmb_cardReader.SelectedItem == null)
            {
                cmb_cardReader.Text = identifier;
            }
            // The CT-API numbers can be edited only for CT-API readers; their values are kept
            // while the fields are disabled.
            num_ctApiPort.Enabled = num_ctApiIcc.Enabled = num_ctApiTerminal.Enabled = CardReaderType == CardReaderType.CTAPI;
        }

        private async Task TestServerAsync()
        {
            // Only checks that the text parses as an absolute URI, so a bare host name is rejected
            // before the delegate is called.
            if (!Uri.TryCreate(txt_serverAddress.Text, UriKind.Absolute, out _))
            {
                MessageBox.Show(this, "Sie haben keine oder eine ungültige Server-Adresse eingegeben. Stellen Sie sicher, dass die Adresse mit http:// oder https:// beginnt.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // Any exception, including one from an unassigned TestServerSettings, ends in the
                // failure message.
                await TestServerSettings(Server);
                MessageBox.Show(this, "Verbindungstest war erfolgreich!", Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Verbindungstest fehlgeschlagen!" + Environment.NewLine + Environment.NewLine + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private Button FolderButton(TextBox textBox, int top)
        {
            var button = new Button { Text = "...", Left = 450, Top = top, Width = 30 };
            button.Click += (s, e) =>
            {
                // Browsing starts at the path already in the box; the box changes only on OK.
                using (var dialog = new FolderBrowserDialog { SelectedPath = textBox.Text })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        textBox.Text = dialog.SelectedPath;
                    }
                }
            };
            return button;
        }
    }
}
