/*
 * Edits two groups of settings in one dialog: the caller assigns the public properties, shows the
 * form and reads the properties back after OK. The user list is bound to userSource; whenever the
 * selected user changes, jobSource is given a new list built from that user's Jobs array, and
 * every change to that list is written back to the array. The job type combo box and the card
 * reader combo box are kept in step by hand, not by data binding. The account buttons run their
 * service calls through ActionButton, which commits pending edits first and reports success or
 * error in a message box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using fenlaNex.Connect.Controls;
using fenlaNex.Connect.KVConnect.BL.Services;
using fenlaNex.Connect.KVConnect.BL.Standalone.Configuration;
using fenlaNex.Connect.ValraRo.BL.Services;
using Newtonsoft.Json;

namespace fenlaNex.Connect.KVConnect.Windows.Standalone.Configuration
{
    /// <summary>
    /// Settings of the KV-Connect plugin. Tab "KV-Connect": the users (system, login, keystore,
    /// archives, check interval) with connection test, keystore check, certificate request and
    /// password change, and each user's jobs. Tab "SoldaVia": the fenlaNex server, the folder of
    /// unsigned files and the card reader. The users are edited as copies, so Cancel changes nothing.
    /// </summary>
    public class ConfigurationForm : Form
    {
        /// <summary>
        /// Holds the copies made in the ConfigUsers setter; userSource and the user ListBox show
        /// this list.
        /// </summary>
        private readonly BindingList<KVCUserConfig> users = new BindingList<KVCUserConfig>();
        private readonly BindingSource userSource = new BindingSource();
        /// <summary>
        /// Its DataSource is either the JobConfig type (schema only, no items) or a fresh
        /// BindingList for the selected user; see ShowJobs.
        /// </summary>
        private readonly BindingSource jobSource = new BindingSource();
        /// <summary>
        /// Not data-bound: a job's Type is shown through TypeOf and written back only on
        /// SelectionChangeCommitted.
        /// </summary>
        private readonly ComboBox jobTypeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox readerComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox unsignedPathTextBox = new TextBox(), serverAddressTextBox = new TextBox(), usernameTextBox = new TextBox(),
            passwordTextBox = new TextBox { UseSystemPasswordChar = true }, workstationTextBox = new TextBox();
        /// <summary>
        /// The maxima match the property types, so the casts in the getters below cannot overflow;
        /// the ICC port cannot go below 1.
        /// </summary>
        private readonly NumericUpDown ctTerminalUpDown = new NumericUpDown { Maximum = ushort.MaxValue }, ctPortUpDown = new NumericUpDown { Maximum = ushort.MaxValue },
            ctIccPortUpDown = new NumericUpDown { Minimum = 1, Maximum = byte.MaxValue };
        /// <summary>
        /// Shared by the system list, the account actions and the default system of a new user.
        /// </summary>
        private readonly KVConnectSystemService systemService = new KVConnectSystemService(SendingSystemInfoWindows.Current.NameVersionForClient());

        /// <summary>
        /// Raised by the connection test button on the second tab; the form does no check of its
        /// own.
        /// </summary>
        public event EventHandler OnTestFenlaNexServerSettings;

        public ConfigurationForm()
        {
            Text = "KV-Connect Einstellungen";
            ClientSize = new Size(760, 560);
            StartPosition = FormStartPosition.CenterScreen;
            userSource.DataSource = users;
            // Giving the source the item type lets the job controls bind to JobConfig members
            // before any user is selected.
            jobSource.DataSource = typeof(JobConfig);
            userSource.CurrentChanged += (s, e) => ShowJobs();
            jobSource.ListChanged += (s, e) => { if (Current != null && jobSource.DataSource is BindingList<JobConfig> jobs) Current.Jobs = jobs.ToArray(); };
            // A job whose Type has no LDTJobTyp leaves the combo box empty.
            jobSource.CurrentChanged += (s, e) => jobTypeComboBox.SelectedItem = jobSource.Current is JobConfig job ? TypeOf(job) : null;
            jobTypeComboBox.Items.AddRange(new object[] { LDTJobTyp.LDT_BEFUND_ABRUF, LDTJobTyp.LDT_BEFUND_VERSAND, LDTJobTyp.LDT_AUFTRAG_ABRUF, LDTJobTyp.LDT_AUFTRAG_VERSAND });
            jobTypeComboBox.SelectionChangeCommitted += (s, e) => { if (jobSource.Current is JobConfig job) job.Type = ((LDTJobTyp)jobTypeComboBox.SelectedItem).JobType; };
            readerComboBox.Items.AddRange(CardReaderService.GetSupportedDrivers());

            var tabs = new TabControl { Dock = DockStyle.Fill };
            tabs.TabPages.Add(UsersPage());
            tabs.TabPages.Add(SoldaViaPage());
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Width = 90 };
            // Commits the last pending edits before DialogResult.OK closes the form.
            ok.Click += (s, e) => { userSource.EndEdit(); jobSource.EndEdit(); };
            var buttons = this.NewOkCancelBar(ok);
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            // The tabs are added before the Bottom-docked bar so the bar claims the bottom edge
            // and the tabs fill the rest.
            Controls.Add(tabs);
            Controls.Add(buttons);
        }

        public KVCUserConfig[] ConfigUsers
        {
            // Returns the edited copies themselves in a new array.
            get => users.ToArray();
            set
            {
                users.Clear();
                // A null value clears the list.
                foreach (var user in value ?? new KVCUserConfig[0])
                {
                    // The JSON round trip makes a deep copy, so edits stay off the caller's
                    // objects until they read ConfigUsers back; only members Json.NET serializes
                    // are carried over.
                    users.Add(JsonConvert.DeserializeObject<KVCUserConfig>(JsonConvert.SerializeObject(user)));
                }
                // Refreshes the job list explicitly after the list has been rebuilt.
                ShowJobs();
            }
        }

        public string PathOfUnsignedFiles { get => unsignedPathTextBox.Text; set => unsignedPathTextBox.Text = value; }
        public string Username { get => usernameTextBox.Text; set => usernameTextBox.Text = value; }
        public string Password { get => passwordTextBox.Text; set => passwordTextBox.Text = value; }
        public string ServerAddress { get => serverAddressTextBox.Text; set => serverAddressTextBox.Text = value; }
        public string Workstation { get => workstationTextBox.Text; set => workstationTextBox.Text = value; }

        public CardReaderType CardReaderType
        {
            // Returns CardReaderType.None when no reader is selected.
            get => (readerComboBox.SelectedItem as global::fenlaNex.Connect.ValraRo.BL.Services.CardReader)?.Type ?? CardReaderType.None;
            set => SelectReader(value, CardReaderIdentifier);
        }

        public string CardReaderIdentifier
        {
            get => (readerComboBox.SelectedItem as global::fenlaNex.Connect.ValraRo.BL.Services.CardReader)?.Identifier;
            set => SelectReader(CardReaderType, value);
        }

        public ushort CtApiCardTerminalNumber { get => (ushort)ctTerminalUpDown.Value; set => ctTerminalUpDown.Value = value; }
        public ushort CtApiPortNumber { get => (ushort)ctPortUpDown.Value; set => ctPortUpDown.Value = value; }
        /// <summary>
        /// Raised to at least 1, since setting a NumericUpDown Value below its Minimum of 1 throws.
        /// </summary>
        public byte CtApiIccPort { get => (byte)ctIccPortUpDown.Value; set => ctIccPortUpDown.Value = Math.Max((byte)1, value); }

        /// <summary>
        /// Null while the user list is empty.
        /// </summary>
        private KVCUserConfig Current => userSource.Current as KVCUserConfig;

        private void ShowJobs()
        {
            jobSource.DataSource = new BindingList<JobConfig>((Current?.Jobs ?? new JobConfig[0]).ToList());
        }

        private void SelectReader(CardReaderType type, string identifier)
        {
            // With no entry matching both type and identifier, SelectedItem becomes null and
            // nothing is selected.
            readerComboBox.SelectedItem = readerComboBox.Items.Cast<global::fenlaNex.Connect.ValraRo.BL.Services.CardReader>().FirstOrDefault(x => x.Type == type && x.Identifier == identifier);
        }

        private static LDTJobTyp TypeOf(JobConfig job)
        {
            // An unknown job type ends in ArgumentOutOfRangeException, which is mapped to null.
            try { return LDTJobTyp.GetByJobType(job.Type); }
            catch (ArgumentOutOfRangeException) { return null; }
        }

        private TabPage UsersPage()
        {
            var userList = new ListBox { DataSource = userSource, Dock = DockStyle.Fill };
            var systems = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            systems.Items.AddRange(systemService.Systems);
            // OnPropertyChanged writes the chosen system into the user as soon as it is picked.
            systems.DataBindings.Add("SelectedItem", userSource, nameof(KVCUserConfig.KVCSystem), true, DataSourceUpdateMode.OnPropertyChanged);
            var interval = new NumericUpDown { Minimum = 1, Maximum = 1440 };
            // This binding uses the default update mode, so the interval is written when the
            // control is validated.
            interval.DataBindings.Add("Value", userSource, nameof(KVCUserConfig.MinutesMessageCheck), true);

            var userFields = Fields(
                ("KV-Connect System", systems),
                ("Benutzer (Adresse)", Bound(new TextBox(), userSource, nameof(KVCUserConfig.Username))),
                ("Passwort", Bound(new TextBox { UseSystemPasswordChar = true }, userSource, nameof(KVCUserConfig.Password))),
                ("Schlüsselspeicher", Browse(Bound(new TextBox(), userSource, nameof(KVCUserConfig.KeyStore)), false)),
                ("PIN Schlüsselspeicher", Bound(new TextBox { UseSystemPasswordChar = true }, userSource, nameof(KVCUserConfig.Pin))),
                ("Posteingang-Archiv", Browse(Bound(new TextBox(), userSource, nameof(KVCUserConfig.InboxPath)), true)),
                ("Postausgang-Archiv", Browse(Bound(new TextBox(), userSource, nameof(KVCUserConfig.OutboxPath)), true)),
                ("Abruf alle (Minuten)", interval));
            var accountButtons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            accountButtons.Controls.AddRange(new Control[]
            {
                ActionButton("Verbindung testen", async user =>
                {
                    // A failure is thrown out of this delegate and shown by ActionButton as an
                    // error.
                    await systemService.ConnectionTestAsync(user.KVCSystem, user.Username, user.Password, CancellationToken.None);
                    return "Verbindungstest erfolgreich!";
                }),
                ActionButton("Schlüsselspeicher prüfen", user => Task.FromResult(KeyStoreText(user))),
                ActionButton("Zertifikat beantragen", async user =>
                {
                    // Runs the certificate request on a thread-pool thread, then reports the
                    // keystore state again so the new certificate shows.
                    await Task.Run(() => systemService.CreateOrUpdateKSCSRAsync(user.KVCSystem, user.Username, user.Password, user.KeyStore, user.Pin, CancellationToken.None));
                    return KeyStoreText(user);
                }),
                ActionButton("Passwort ändern", async user =>
                {
                    using (var form = new Core.Forms.EnterUsernameAndPasswordForm { Text = "Neues KV-Connect Passwort", Username = user.Username, Password = "" })
                    {
                        // Null tells ActionButton to show no message.
                        if (form.ShowDialog(this) != DialogResult.OK) return null;
                        await new UserService(SendingSystemInfoWindows.Current.NameVersionForClient()).ChangePasswordAsync(user.KVCSystem, user.Username, user.Password, form.Password, CancellationToken.None);
                        // The new password is stored in the copy only after the server accepted
                        // the change.
                        user.Password = form.Password;
                        return "Das Passwort wurde geändert.";
                    }
                })
            });

            var jobList = new ListBox { DataSource = jobSource, Dock = DockStyle.Fill };
            var jobFields = Fields(
                ("Name", Bound(new TextBox(), jobSource, nameof(JobConfig.Name))),
                ("Typ", jobTypeComboBox),
                ("Aktiv", Bound(new CheckBox(), jobSource, nameof(JobConfig.Active), "Checked")),
                ("Intervall (Minuten)", Bound(new NumericUpDown { Minimum = 1, Maximum = 10080 }, jobSource, nameof(JobConfig.Minutes), "Value")),
                ("Labor (KV-Connect Adresse)", Bound(new TextBox(), jobSource, nameof(JobConfig.From))),
                ("Ausgabeverzeichnis", Browse(Bound(new TextBox(), jobSource, nameof(JobConfig.OutputPath)), true)));

            var userBox = new GroupBox { Text = "Benutzer", Dock = DockStyle.Fill };
            userBox.Controls.Add(userFields);
            userBox.Controls.Add(accountButtons);
            var jobBox = new GroupBox { Text = "Aufträge des Benutzers", Dock = DockStyle.Bottom, Height = 210 };
            jobBox.Controls.Add(jobFields);
            // A new job starts as an active result-fetch job; 190 is the width of the list column.
            jobBox.Controls.Add(WithAddRemove(jobList, jobSource, () => new JobConfig { Name = "LDT Befund Abruf", Type = BL.Models.JobTypes.GetLdtBefund, Active = true }, 190));
            var page = new TabPage("KV-Connect");
            page.Controls.Add(userBox);
            page.Controls.Add(jobBox);
            // A new user gets the first known system, or null when there are none. Added last, the
            // list panel docks first on the left, then the job box on the bottom, and the user box
            // fills the rest.
            page.Controls.Add(WithAddRemove(userList, userSource, () => new KVCUserConfig { KVCSystem = systemService.Systems.FirstOrDefault() }, 190));
            return page;
        }

        private TabPage SoldaViaPage()
        {
            var test = new Button { Text = "Verbindung testen", AutoSize = true };
            test.Click += (s, e) => OnTestFenlaNexServerSettings?.Invoke(this, EventArgs.Empty);
            var page = new TabPage("SoldaVia");
            page.Controls.Add(Fields(
                ("fenlaNex Server-Adresse", serverAddressTextBox),
                ("Benutzer", usernameTextBox),
                ("Passwort", passwordTextBox),
                ("Arbeitsplatz", workstationTextBox),
                ("", test),
                ("Unsignierte Dateien", Browse(unsignedPathTextBox, true)),
                ("Kartenleser", readerComboBox),
                ("CT-API Terminal-Nummer", ctTerminalUpDown),
                ("CT-API Port", ctPortUpDown),
                ("CT-API ICC-Port", ctIccPortUpDown)));
            return page;
        }

        /// <summary>
        /// Runs an account action for the selected user and shows its result text (or the error).
        /// </summary>
        private Button ActionButton(string text, Func<KVCUserConfig, Task<string>> action)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += async (s, e) =>
            {
                // Without a selected user the click does nothing.
                if (Current == null) return;
                // Pushes pending edits into the current user before the action reads its fields.
                userSource.EndEdit();
                Cursor = Cursors.WaitCursor;
                try
                {
                    var result = await action(Current);
                    if (result != null) MessageBox.Show(this, result, text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    // GetBaseException shows the innermost exception's message rather than a
                    // wrapping one's.
                    MessageBox.Show(this, ex.GetBaseException().Message, text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            };
            return button;
        }

        private string KeyStoreText(KVCUserConfig user)
        {
            var state = systemService.GetKeyStoreState(user.KeyStore, user.Pin);
            // Gives two lines, keystore state and certificate state, plus a third "gültig bis"
            // line with the date in the culture's short format when CertUntil is set.
            return $"{state.KeystoreState}\n{state.CertState}" + (state.CertUntil.HasValue ? $"\ngültig bis {state.CertUntil.Value:d}" : "");
        }

        private static Control Bound(Control control, BindingSource source, string member, string property = "Text")
        {
            // OnPropertyChanged writes every change, each keystroke in a text box, straight into
            // the bound object.
            control.DataBindings.Add(property, source, member, true, DataSourceUpdateMode.OnPropertyChanged);
            return control;
        }

        private static TableLayoutPanel Fields(params (string Label, Control Control)[] rows)
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 170));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach (var row in rows)
            {
                // Buttons keep their own size; every other control fills its cell.
                row.Control.Dock = row.Control is Button ? DockStyle.None : DockStyle.Fill;
                // The label goes in before the control, so the two-column table places them side
                // by side in one row.
                table.Controls.Add(new Label { Text = row.Label, AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(row.Control);
            }
            return table;
        }

        /// <summary>
        /// A text box with a "..." button that picks a folder or a keystore file.
        /// </summary>
        private static Control Browse(Control textBox, bool folder)
        {
            var button = new Button { Text = "...", Dock = DockStyle.Right, Width = 30 };
            button.Click += (s, e) =>
            {
                if (folder)
                {
                    // Starts from the folder currently typed in.
                    using (var dialog = new FolderBrowserDialog { SelectedPath = textBox.Text })
                    {
                        if (dialog.ShowDialog() == DialogResult.OK) textBox.Text = dialog.SelectedPath;
                    }
                }
                else
                {
                    // With OverwritePrompt off, both an existing file and a new file name can be
                    // chosen without a warning.
                    using (var dialog = new SaveFileDialog { FileName = textBox.Text, Filter = "PKCS#12 (*.p12)|*.p12|Alle Dateien|*.*", OverwritePrompt = false })
                    {
                        if (dialog.ShowDialog() == DialogResult.OK) textBox.Text = dialog.FileName;
                    }
                }
                // Writes the picked path into any bound source; for an unbound text box the list
                // is empty and nothing happens.
                textBox.DataBindings.Cast<Binding>().ToList().ForEach(b => b.WriteValue());
            };
            var panel = new Panel { Height = textBox.Height + 4 };
            // The text box is added before the Right-docked button so the button takes the right
            // edge and the text box fills the rest.
            textBox.Dock = DockStyle.Fill;
            panel.Controls.Add(textBox);
            panel.Controls.Add(button);
            return panel;
        }

        private static Control WithAddRemove(ListBox list, BindingSource source, Func<object> create, int width)
        {
            // For a width of 190, each button is 85 pixels wide.
            var add = new Button { Text = "Neu", Width = width / 2 - 10 };
            // Add returns the new item's index; moving Position there selects it, and for the user
            // list that also shows its jobs.
            add.Click += (s, e) => source.Position = source.Add(create());
            var remove = new Button { Text = "Entfernen", Width = width / 2 - 10 };
            // An empty list is left untouched.
            remove.Click += (s, e) => { if (source.Current != null) source.RemoveCurrent(); };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
            buttons.Controls.AddRange(new Control[] { add, remove });
            var panel = new Panel { Dock = DockStyle.Left, Width = width };
            panel.Controls.Add(list);
            panel.Controls.Add(buttons);
            return panel;
        }
    }
}
