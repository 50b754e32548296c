/*
 * Holds one parsed CSV row and copies the given column strings into its own Collection.
 */
using System;
using System.Collections.ObjectModel;

namespace fenlaNex.Connect.Jalrefen.Transform.Storage
{
	public class CSVLine
	{
		public Collection<String> Columns { get; private set; }

		public CSVLine(string[] Columns)
		{
			this.Columns = new Collection<string>();

			foreach (string column in Columns)
				this.Columns.Add(column);
		}
	}
}
