/*
 * A dialog that edits a string dictionary of plugin settings. Each Add method places a label and
 * control at the running top position, fills it from the dictionary and queues a save action that
 * writes it back. Nothing is written until OK runs every save action in order, or until the
 * per-document-type printer button runs them first. That button loads document types through the
 * supplied delegate and edits DocumentPrinter- and DocumentPrinterPaperFormat- keys per type id in
 * a second dialog, writing them directly, so Cancel on the main form does not undo them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using fenlaNex.Connect.fenlaNex.BL.Services;
using fenlaNex.Connect.fenlaNex.BL.Transform;
using fenlaNex.Connect.fenlaNex.BL.Transform.Configuration;

namespace fenlaNex.Connect.fenlaNex.Transform.Configuration
{
    /// <summary>
    /// Edits the plugin settings in place (the keys of TransformPlugin.GetConfiguration, "Password" in plain
    /// text): server and login, workstation, receive data, printers (default, labels, per document type),
    /// entry point, screening sender and template, label format.
    /// </summary>
    public class ConfigurationForm : Form
    {
        /// <summary>
        /// Edited in place: values reach it only through the save actions and the printer dialog.
        /// </summary>
        private readonly IDictionary<string, string> configuration;
        private readonly Func<FenlaNexServerSettings, Task<ICollection<DocumentType>>> loadDocumentTypes;
        /// <summary>
        /// One write-back action per control, in the order the controls were added.
        /// </summary>
        private readonly List<Action> save = new List<Action>();
        /// <summary>
        /// Vertical position for the next control; each Add step moves it down 28 pixels.
        /// </summary>
        private int top = 12;

        public ConfigurationForm(IDictionary<string, string> configuration, Func<FenlaNexServerSettings, Task<ICollection<DocumentType>>> loadDocumentTypes)
        {
            this.configuration = configuration;
            this.loadDocumentTypes = loadDocumentTypes;
            Text = "fenlaNex - Einstellungen";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;

            // The empty first entry lets a printer choice stay unset; installed printers follow in
            // ordinal name order.
            string[] printers = new[] { "" }.Concat(InstalledPrinters()).ToArray();
            AddText("Server:", "ServerAddress");
            AddText("Benutzername:", "Username");
            AddText("Passwort:", "Password", true);
            AddText("Arbeitsplatz:", "Workstation");
            AddCheck("Daten von fenlaNex empfangen (Dokumente, Aufträge)", "ReceiveData");
            AddChoice("Standarddrucker:", "DefaultPrinter", printers);
            AddChoice("Papierformat:", "DefaultPrinterPaperFormat", Enum.GetNames(typeof(PaperFormat)));
            AddChoice("Etikettendrucker:", "DefaultPrinterForLabels", printers);
            AddChoice("Etikettenformat:", "LabelFormat", Enum.GetNames(typeof(LoginRequestLabelFormat)));
            AddText("Etiketten-DPI:", "LabelDpi");
            AddChoice("Einstiegspunkt:", "EntryPoint", Enum.GetNames(typeof(OrderEntryInitStep)));
            AddText("Einsender (Screening):", "SenderIdent");
            AddText("Screening-Vorlage:", "ScreeningTemplateKey");
            AddCheck("Screening-Auftrag nach dem Senden öffnen", "OpenScreeningOrderAfterTransmit");

            // The buttons and client height come from the final top. Example: 14 Add calls from 12
            // give 404, so OK sits at 438 and the height is 474.
            var documentPrinters = new Button { Text = "Drucker je Dokumenttyp...", Left = 12, Top = top, Width = 200 };
            documentPrinters.Click += async (_, e) => await EditDocumentPrintersAsync(printers);
            var ok = new Button { Text = "OK", Left = 282, Top = top + 34, Width = 80, DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Abbrechen", Left = 368, Top = top + 34, Width = 80, DialogResult = DialogResult.Cancel };
            ok.Click += (_, e) => save.ForEach(s => s());
            Controls.AddRange(new Control[] { documentPrinters, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(460, top + 70);
        }

        /// <summary>
        /// A missing key and a null value both read as empty text.
        /// </summary>
        private string Value(string key) => configuration.TryGetValue(key, out string value) ? value ?? "" : "";

        private void AddText(string label, string key, bool password = false)
        {
            var box = new TextBox { Left = 170, Top = top, Width = 278, Text = Value(key), UseSystemPasswordChar = password };
            Controls.Add(new Label { Text = label, Left = 12, Top = top + 3, AutoSize = true });
            Controls.Add(box);
            save.Add(() => configuration[key] = box.Text);
            top += 28;
        }

        private void AddChoice(string label, string key, string[] values)
        {
            var box = new ComboBox { Left = 170, Top = top, Width = 278, DropDownStyle = ComboBoxStyle.DropDownList };
            // A stored value absent from the list is appended so it is still shown and kept; a
            // missing key reads as empty text, which is already listed for printers.
            box.Items.AddRange(values.Contains(Value(key)) ? values : values.Concat(new[] { Value(key) }).ToArray());
            box.SelectedItem = Value(key);
            Controls.Add(new Label { Text = label, Left = 12, Top = top + 3, AutoSize = true });
            Controls.Add(box);
            // A null SelectedItem is saved as empty text.
            save.Add(() => configuration[key] = (string)box.SelectedItem ?? "");
            top += 28;
        }

        private void AddCheck(string label, string key)
        {
            // Checked when the stored text is not a valid bool, including a missing key, so these
            // options default to on; bool.TryParse ignores case.
            var box = new CheckBox { Text = label, Left = 12, Top = top, Width = 436, Checked = !bool.TryParse(Value(key), out bool value) || value };
            Controls.Add(box);
            // Saved as True or False.
            save.Add(() => configuration[key] = box.Checked.ToString());
            top += 28;
        }

        private static IEnumerable<string> InstalledPrinters()
        {
            try
            {
                // Any failure while listing printers gives an empty list, leaving only the empty
                // choice.
                return PrinterSettings.InstalledPrinters.Cast<string>().OrderBy(p => p, StringComparer.Ordinal).ToList();
            }
            catch (Exception)
            {
                return new string[0]; // no printing system
            }
        }

        /// <summary>Asks the server (logged in with the entries of this form) for the document types.</summary>
        private async Task EditDocumentPrintersAsync(string[] printers)
        {
            // Runs every save action first, so the server login below uses the entries as
            // currently typed. This writes them to the dictionary even if the main dialog is later
            // cancelled.
            save.ForEach(s => s());
            ICollection<DocumentType> types = await loadDocumentTypes(new FenlaNexServerSettings
            {
                Name = "",
                ServerAddress = Value("ServerAddress"),
                Username = Value("Username"),
                Password = Value("Password"),
                Workstation = Value("Workstation")
            });
            // Null from the delegate is reported as a failed connection or login, and an empty
            // collection as no configurable documents.
            if (types == null || types.Count == 0)
            {
                MessageBox.Show(this, types == null ? "Der Server konnte nicht erreicht werden oder Ihre Anmeldedaten sind nicht korrekt." : "Es sind keine konfigurierbaren Dokumente für Sie vorhanden.", Text);
                return;
            }
            using (var form = new Form { Text = "Drucker je Dokumenttyp", ClientSize = new Size(560, 300), StartPosition = FormStartPosition.CenterParent })
            {
                var grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
                grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Dokumenttyp", ReadOnly = true });
                var printerColumn = new DataGridViewComboBoxColumn { HeaderText = "Drucker" };
                printerColumn.Items.AddRange(printers.Cast<object>().ToArray());
                var formatColumn = new DataGridViewComboBoxColumn { HeaderText = "Papierformat" };
                formatColumn.Items.AddRange(Enum.GetNames(typeof(PaperFormat)).Cast<object>().ToArray());
                grid.Columns.Add(printerColumn);
                grid.Columns.Add(formatColumn);
                foreach (DocumentType type in types)
                {
                    string printer = Value("DocumentPrinter-" + type.Id);
                    // A stored printer that is not installed is added to the items, because a
                    // combo cell cannot hold a value missing from its items.
                    if (!printerColumn.Items.Contains(printer)) printerColumn.Items.Add(printer);
                    string format = Value("DocumentPrinterPaperFormat-" + type.Id);
                    // An unknown stored format is shown as PaperFormat.Default.
                    grid.Rows.Add(type.Name, printer, formatColumn.Items.Contains(format) ? format : PaperFormat.Default.ToString());
                }
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                form.Controls.Add(grid);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                // Rows are read back by position, pairing row n with the n-th type of the same
                // enumeration.
                int row = 0;
                foreach (DocumentType type in types)
                {
                    configuration["DocumentPrinter-" + type.Id] = (string)grid.Rows[row].Cells[1].Value ?? "";
                    // A cleared format cell saves PaperFormat.Default, and a cleared printer cell
                    // saves empty text.
                    configuration["DocumentPrinterPaperFormat-" + type.Id] = (string)grid.Rows[row].Cells[2].Value ?? PaperFormat.Default.ToString();
                    row++;
                }
            }
        }
    }
}
