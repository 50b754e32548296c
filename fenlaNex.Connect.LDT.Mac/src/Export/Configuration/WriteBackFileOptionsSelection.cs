/*
 * Pairs an LdtWriteBackFileOptions value with a display label. Converting an instance to text
 * gives the label through ToString, while Value holds the option that the label stands for.
 */
using System;
using fenlaNex.Connect.LDT.BL.Processing;

namespace fenlaNex.Connect.LDT.Mac.Export.Configuration
{
	public class WriteBackFileOptionsSelection
	{
		public LdtWriteBackFileOptions Value
		{
			get;
			private set;
		}

		public String Name
		{
			get;
			private set;
		}

		public WriteBackFileOptionsSelection (LdtWriteBackFileOptions value, String name)
		{
			this.Value = value;
			this.Name = name;
		}

		public override string ToString ()
		{
			return Name;
		}
	}
}
