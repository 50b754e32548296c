/*
 * A modal settings dialog: the caller sets its properties before showing it and reads them back
 * after OK. The constructor fills the reader and scanner menus, each led by a "none" entry, and
 * stacks the labelled controls with FormRows. UpdateControls keeps the CT-API fields and the
 * mail/phone option enabled or disabled to match the current choices. The test button builds a
 * reader from the current, unsaved values and reports what it finds without closing the dialog.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using fenlaNex.Connect.CardReader.Infrastructure;
using fenlaNex.Connect.ManualDataInput.BL.Processing.CardReader;
using static fenlaNex.Connect.ManualDataInput.Windows.Import.Forms.FormRows;

namespace fenlaNex.Connect.ManualDataInput.Windows.Import.Forms
{
    using CardReader = BL.Processing.CardReader.CardReader;

    /// <summary>
    /// The configuration dialog (Windows twin of the Mac ManualDataInputConfigurationWindowController): card reader,
    /// CT-API port, ID card scanner and what the order window collects.
    /// </summary>
    public class ManualDataInputConfigurationForm : Form
    {
        /// <summary>
        /// This is the shown text of the first entry in both menus; its value is null for the
        /// reader menu and string.Empty for the scanner menu.
        /// </summary>
        private const string DefaultNoSelectionValue = "(kein)";

        private readonly ComboBox menu_cardReader, menu_idCardScanner;
        private readonly TextBox txt_portNumber, txt_terminalNumber, txt_iccPort;
        private readonly CheckBox chb_ocrScanOnIdCard, chb_collectBillingInformation, chb_collectMailAndPhoneForScreening;

        /// <summary>
        /// The layout uses fixed pixel positions. Inside each group box, Row places every new row
        /// 24 pixels below the last one.
        /// </summary>
        public ManualDataInputConfigurationForm(CardReader[] supportedDrivers, string[] supportedIdCardScanners)
        {
            Text = "Manuelle Erfassung - Einstellungen";
            ClientSize = new Size(400, 330);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;

            var cardReader = new GroupBox { Text = "Kartenleser (eGK)", Location = new Point(10, 10), Size = new Size(380, 125) };
            // The explicit null cast gives the tuple array the element type CardReader. The null
            // entry makes CardReaderType return None and CardReaderIdentifier return an empty
            // string.
            menu_cardReader = AddChoice(cardReader, "Kartenleser", nameof(menu_cardReader),
                new[] { ((CardReader)null, DefaultNoSelectionValue) }.Concat(supportedDrivers.Select(d => (d, d.Name))).ToArray());
            txt_portNumber = AddText(cardReader, "CT-API-Port", nameof(txt_portNumber));
            txt_terminalNumber = AddText(cardReader, "CT-API-Terminalnummer", nameof(txt_terminalNumber));
            // This is the fourth row: Row computes y = 20 + 6 / 2 * 24 = 92, which still fits in
            // the 125-pixel group.
            txt_iccPort = AddText(cardReader, "CT-API-Kartenslot", nameof(txt_iccPort));
            // The handler is attached after AddChoice has already selected index 0, so it does not
            // fire during construction, before chb_collectBillingInformation exists.
            menu_cardReader.SelectedIndexChanged += (s, e) => UpdateControls();

            var idCard = new GroupBox { Text = "Ausweisleser", Location = new Point(10, 140), Size = new Size(380, 75) };
            // The scanner "none" entry carries string.Empty, so IdCardScanner returns an empty
            // string rather than null when nothing is chosen.
            menu_idCardScanner = AddChoice(idCard, "Ausweisleser", nameof(menu_idCardScanner),
                new[] { (string.Empty, DefaultNoSelectionValue) }.Concat(supportedIdCardScanners.Select(s => (s, s))).ToArray());
            // The row has an empty label; the group already holds a label and a menu, so Row
            // places it at y = 20 + 1 * 24 = 44.
            chb_ocrScanOnIdCard = Row(idCard, "", new CheckBox { Name = nameof(chb_ocrScanOnIdCard), Text = "Sichtzone lesen (Anschrift)" });

            // These two boxes sit directly on the form, below both groups, and are not labelled
            // rows.
            chb_collectBillingInformation = new CheckBox { Name = nameof(chb_collectBillingInformation), Text = "Abrechnungsdaten erfassen", Location = new Point(20, 225), AutoSize = true };
            chb_collectMailAndPhoneForScreening = new CheckBox { Name = nameof(chb_collectMailAndPhoneForScreening), Text = "E-Mail und Telefon beim Screening erfassen", Location = new Point(20, 250), AutoSize = true };
            chb_collectBillingInformation.CheckedChanged += (s, e) => UpdateControls();

            // Buttons with a DialogResult close the modal dialog with that result; the test button
            // has none, so the dialog stays open after a test.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(180, 290), Size = new Size(100, 28) };
            var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(290, 290), Size = new Size(100, 28) };
            var test = new Button { Text = "Testen", Location = new Point(10, 290), Size = new Size(100, 28) };
            test.Click += (s, e) => TestCardReader();
            Controls.AddRange(new Control[] { cardReader, idCard, chb_collectBillingInformation, chb_collectMailAndPhoneForScreening, ok, cancel, test });
            AcceptButton = ok;
            CancelButton = cancel;
            // This sets the initial enabled states once every control exists.
            UpdateControls();
        }

        public CardReaderType CardReaderType => Selected<CardReader>(menu_cardReader)?.Type ?? CardReaderType.None;

        public string CardReaderIdentifier => Selected<CardReader>(menu_cardReader)?.Identifier ?? string.Empty;

        /// <summary>
        /// Selects the configured reader; one that is not connected now gets its own entry, so that it stays configured.
        /// </summary>
        public void SetCardReader(CardReaderType type, string identifier)
        {
            // The lookup matches on Type and Identifier and skips the null "none" entry. Because
            // of this, calling the method again for a reader added earlier finds that entry
            // instead of adding a second one.
            var known = menu_cardReader.Items.Cast<Item>().Select(i => i.Value as CardReader).FirstOrDefault(r => r != null && r.Type == type && r.Identifier == identifier);
            // With type None or an empty identifier, known stays null, and SelectValue then picks
            // the "none" entry, whose value is null.
            if (known == null && type != CardReaderType.None && !string.IsNullOrEmpty(identifier))
            {
                known = new CardReader(type, identifier, identifier);
                // The added entry shows the identifier as its text, because no driver name is
                // available for a reader that is not listed.
                menu_cardReader.Items.Add(new Item { Value = known, Text = identifier });
            }
            SelectValue(menu_cardReader, known);
        }

        public ushort CtApiPortNumber
        {
            // Empty, non-numeric or out-of-range text falls back to port 1; for example, "70000"
            // does not fit a ushort and gives 1.
            get => ushort.TryParse(txt_portNumber.Text, out var port) ? port : (ushort)1;
            set => txt_portNumber.Text = value.ToString();
        }

        public ushort CtApiCardTerminalNumber
        {
            // Unparsable text gives terminal number 0.
            get => ushort.TryParse(txt_terminalNumber.Text, out var number) ? number : (ushort)0;
            set => txt_terminalNumber.Text = value.ToString();
        }

        public byte CtApiIccPort
        {
            // Unparsable text and 0 both give slot 1, so the value is always between 1 and 255.
            get => byte.TryParse(txt_iccPort.Text, out var iccPort) && iccPort > 0 ? iccPort : (byte)1;
            set => txt_iccPort.Text = value.ToString();
        }

        public string IdCardScanner
        {
            get => Selected<string>(menu_idCardScanner);
            set
            {
                // A configured scanner that is not among the supported ones gets its own entry, so
                // the setting survives the dialog.
                if (!string.IsNullOrEmpty(value) && !menu_idCardScanner.Items.Cast<Item>().Any(i => Equals(i.Value, value)))
                {
                    menu_idCardScanner.Items.Add(new Item { Value = value, Text = value });
                }
                // A null value is turned into string.Empty so that it matches the "none" entry
                // instead of silently falling back to the first entry.
                SelectValue(menu_idCardScanner, value ?? string.Empty);
            }
        }

        public bool DoOcrScanOnIdCard
        {
            get => chb_ocrScanOnIdCard.Checked;
            set => chb_ocrScanOnIdCard.Checked = value;
        }

        public bool DoCollectBillingInformation
        {
            get => chb_collectBillingInformation.Checked;
            set => chb_collectBillingInformation.Checked = value;
        }

        public bool DoCollectMailAndPhoneForScreening
        {
            get => chb_collectMailAndPhoneForScreening.Checked;
            set => chb_collectMailAndPhoneForScreening.Checked = value;
        }

        /// <summary>The CT-API fields count only for a CT-API reader; mail and phone only for screening orders.</summary>
        private void UpdateControls()
        {
            // The port, terminal and slot fields can be edited only while a CT-API reader is
            // selected; their values are still read back otherwise.
            txt_portNumber.Enabled = txt_terminalNumber.Enabled = txt_iccPort.Enabled = CardReaderType == CardReaderType.CTAPI;
            // When billing data is collected, the order form hides the screening group, so the
            // mail and phone option is disabled.
            chb_collectMailAndPhoneForScreening.Enabled = !chb_collectBillingInformation.Checked;
        }

        /// <summary>Connects to the selected reader and shows the type of the inserted card or what went wrong.</summary>
        private void TestCardReader()
        {
            // The outer catch handles failures while creating the reader, such as a wrong type or
            // identifier. The inner catch handles failures while connecting or reading a card. The
            // two report errors under different titles.
            try
            {
                // The using block disposes the reader even when connecting fails.
                using (var reader = CardReaderService.CreateReader(CardReaderType, CardReaderIdentifier, CtApiCardTerminalNumber, CtApiPortNumber, CtApiIccPort))
                {
                    try
                    {
                        reader.Connect();
                        MessageBox.Show(this, CardReaderUserMessages.GetCardTypeAsDisplayText(reader.GetCard()), CardReaderUserMessages.CardCheckTitle);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(this, CardReaderUserMessages.GetErrorMessageOnCardCheck(reader, e), CardReaderUserMessages.CardCheckTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        // The reader is disconnected only if Connect succeeded. If Disconnect
                        // throws, the exception escapes the inner try and is shown by the outer
                        // catch.
                        if (reader.IsConnected)
                        {
                            reader.Disconnect();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CardReaderUserMessages.GetErrorMessageOnCardReaderCheck(e), CardReaderUserMessages.CardTerminalCheckTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
