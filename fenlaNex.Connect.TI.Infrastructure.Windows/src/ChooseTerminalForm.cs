/*
 * Modal dialog that lists the connector's card terminals as "Name (CtId)" below a leading "kein"
 * entry. SelectedTerminal maps the combo box index back to the array that was passed in.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using fenlaNex.Connect.TI.Services.Soap.EventService;

namespace fenlaNex.Connect.TI.Infrastructure.Windows.Forms
{
    /// <summary>
    /// Lets the user pick one card terminal of the connector (Windows counterpart of
    /// ChooseTerminalWindowController in fenlaNex.Connect.TI.Infrastructure.Mac.Forms). The first
    /// entry "kein" means no terminal.
    /// </summary>
    public class ChooseTerminalForm : Form
    {
        private const string DefaultNoSelectionItem = "kein";

        private readonly CardTerminal[] terminals;
        private readonly ComboBox comboTerminals = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 12, Top = 32, Width = 300 };

        public ChooseTerminalForm(CardTerminal[] terminals)
        {
            // A null array is rejected; an empty array leaves "kein" as the only entry.
            this.terminals = terminals ?? throw new ArgumentNullException(nameof(terminals));

            Text = "Kartenterminal auswählen";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(324, 100);

            var label = new Label { Text = "Kartenterminal:", Left = 12, Top = 12, AutoSize = true };
            // OK closes the dialog with any entry selected, including "kein", so callers must
            // handle a null SelectedTerminal.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 156, Top = 66, Width = 75 };
            var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Left = 237, Top = 66, Width = 75 };

            comboTerminals.Items.Add(DefaultNoSelectionItem);
            // Entries keep the array order, so combo index i (i ≥ 1) belongs to terminals[i - 1].
            // With two terminals, index 2 yields terminals[1] and index 0 yields null.
            comboTerminals.Items.AddRange(terminals.Select(t => (object)$"{t.Name} ({t.CtId})").ToArray());
            // The first terminal is preselected when there is one; otherwise "kein" is.
            comboTerminals.SelectedIndex = terminals.Length > 0 ? 1 : 0;

            Controls.AddRange(new Control[] { label, comboTerminals, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// The chosen terminal, or null for "kein".
        /// </summary>
        public CardTerminal SelectedTerminal => comboTerminals.SelectedIndex > 0 ? terminals[comboTerminals.SelectedIndex - 1] : null;
    }
}
