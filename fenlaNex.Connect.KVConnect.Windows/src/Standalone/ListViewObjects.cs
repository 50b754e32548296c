using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace fenlaNex.Connect.KVConnect.Windows.Standalone
{
    /// <summary>
    /// Object lists on the WinForms ListView: columns made from the public properties of the row
    /// type (column Name = property name), one row per object with the object in Tag.
    /// </summary>
    internal static class ListViewObjects
    {
        public static void GenerateColumns(this ListView listView, Type rowType)
        {
            foreach (var property in rowType.GetProperties())
            {
                listView.Columns.Add(property.Name, property.Name);
            }
        }

        public static void SetObjects<T>(this ListView listView, IEnumerable<T> rows, Func<T, string> imageKey = null)
        {
            listView.BeginUpdate();
            listView.Items.Clear();
            foreach (var row in rows)
            {
                var cells = listView.Columns.Cast<ColumnHeader>().Select(c => Convert.ToString(typeof(T).GetProperty(c.Name)?.GetValue(row))).ToArray();
                listView.Items.Add(new ListViewItem(cells) { Tag = row, ImageKey = imageKey?.Invoke(row) ?? "" });
            }
            listView.EndUpdate();
        }
    }
}
