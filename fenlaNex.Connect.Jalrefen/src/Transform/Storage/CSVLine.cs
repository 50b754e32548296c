/*
 * Wraps the parsed column texts of one line in a Collection, copied in their given order.
 */
using System.Collections.ObjectModel;

namespace fenlaNex.Connect.Jalrefen.Transform.Storage
{
	public class CSVLine
	{
		public Collection<string> Columns { get; private set; }

		public CSVLine(string[] Columns)
		{
			this.Columns = new Collection<string>();

			foreach (string Column in Columns)
			{
				this.Columns.Add(Column);
			}
		}
	}
}
