using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace fenlaNex.Connect.ManualDataInput.Windows.Import.Forms
{
    /// <summary>
    /// Labelled rows in a group box and choice lists whose entries carry a value and show a text.
    /// </summary>
    internal static class FormRows
    {
        public sealed class Item
        {
            public object Value;
            public string Text;
            public override string ToString() => Text;
        }

        public static T Selected<T>(ComboBox box) => (T)((Item)box.SelectedItem).Value;

        /// <summary>A value without an entry selects the first entry.</summary>
        public static void SelectValue(ComboBox box, object value) =>
            box.SelectedItem = box.Items.Cast<Item>().FirstOrDefault(item => Equals(item.Value, value)) ?? box.Items[0];

        /// <summary>Adds a labelled row below the rows the box has.</summary>
        public static T Row<T>(GroupBox box, string label, T field) where T : Control
        {
            int y = 20 + box.Controls.Count / 2 * 24;
            box.Controls.Add(new Label { Text = label, Location = new Point(10, y + 3), Size = new Size(140, 20) });
            field.Location = new Point(155, y);
            field.Width = 215;
            box.Controls.Add(field);
            return field;
        }

        public static TextBox AddText(GroupBox box, string label, string name) => Row(box, label, new TextBox { Name = name });

        public static ComboBox AddChoice<T>(GroupBox box, string label, string name, params (T value, string text)[] items)
        {
            var combo = Row(box, label, new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList });
            combo.Items.AddRange(items.Select(item => (object)new Item { Value = item.value, Text = item.text }).ToArray());
            combo.SelectedIndex = 0;
            return combo;
        }
    }
}
