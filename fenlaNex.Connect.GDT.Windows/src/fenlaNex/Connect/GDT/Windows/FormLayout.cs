using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using fenlaNex.Connect.Controls;
using fenlaNex.Connect.GDT.BL.Common.Configuration;
using fenlaNex.Connect.Xdt.Infrastructure.Configuration;

namespace fenlaNex.Connect.GDT.Windows
{
    /// <summary>
    /// Builds the plain label/control rows and the OK/Cancel bar shared by the GDT dialogs.
    /// </summary>
    internal static class FormLayout
    {
        public const string DefaultNoSelectionEncoding = "(Erkennen nach GDT-Angabe)";

        /// <summary>
        /// Sets up a fixed dialog with an OK/Cancel bar at the bottom; content is added above it.
        /// </summary>
        public static void InitDialog(Form form, string title, int width, int height, Control content)
        {
            form.ClientSize = new Size(width, height);
            form.MakeFixedDialog(title);
            form.ShowInTaskbar = false;
            content.Dock = DockStyle.Fill;
            form.AddOkCancel(content);
        }

        public static TableLayoutPanel NewTable()
        {
            var table = new TableLayoutPanel { ColumnCount = 2, AutoScroll = true, Padding = new Padding(6) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            return table;
        }

        public static TableLayoutPanel AddTab(TabControl tabs, string title)
        {
            var page = new TabPage(title);
            var table = NewTable();
            table.Dock = DockStyle.Fill;
            page.Controls.Add(table);
            tabs.TabPages.Add(page);
            return table;
        }

        public static T AddRow<T>(this TableLayoutPanel table, string label, T control) where T : Control
        {
            // Anchored rather than docked, so label and field stay on one line in any row height.
            control.Anchor = control is CheckBox ? AnchorStyles.Left : AnchorStyles.Left | AnchorStyles.Right;
            control.AutoSize = control is CheckBox;

            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(control);
            return control;
        }

        public static ComboBox NewComboBox<T>(IEnumerable<GenericSelection<T>> items)
        {
            var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            comboBox.Items.AddRange(items.Cast<object>().ToArray());
            comboBox.SelectedIndex = 0;
            return comboBox;
        }

        /// <summary>
        /// A value missing from the list selects the first entry.
        /// </summary>
        public static void SetSelectedValue<T>(this ComboBox comboBox, T value)
        {
            comboBox.SelectedItem = comboBox.Items.Cast<GenericSelection<T>>().FirstOrDefault(x => EqualityComparer<T>.Default.Equals(x.Value, value)) ?? comboBox.Items[0];
        }

        public static T GetSelectedValue<T>(this ComboBox comboBox)
        {
            return ((GenericSelection<T>)comboBox.SelectedItem).Value;
        }

        /// <summary>
        /// The first entry has no encoding and stands for detection from the GDT data.
        /// </summary>
        public static void SetEncodings(this ComboBox comboBox, Encoding[] encodings)
        {
            comboBox.Items.Clear();
            comboBox.Items.Add(new EncodingSelectionItem(null, DefaultNoSelectionEncoding));
            comboBox.Items.AddRange(encodings.Select(x => (object)new EncodingSelectionItem(x)).ToArray());
            comboBox.SelectedIndex = 0;
        }

        public static void SetEncoding(this ComboBox comboBox, Encoding encoding)
        {
            comboBox.SelectedItem = comboBox.Items.Cast<EncodingSelectionItem>().FirstOrDefault(x => x.Encoding?.CodePage == encoding?.CodePage) ?? comboBox.Items[0];
        }

        public static Encoding GetEncoding(this ComboBox comboBox)
        {
            return (comboBox.SelectedItem as EncodingSelectionItem)?.Encoding;
        }
    }
}
