/*
 * Wraps a Boolean with a display label, so the true/false choice shows as its label text through
 * ToString.
 */
using System;

namespace fenlaNex.Connect.LDT.Mac.Export.Configuration
{
	public class BinarySelection
	{
		public Boolean Value
		{
			get;
			private set;
		}

		public String Name
		{
			get;
			private set;
		}

		public BinarySelection (Boolean value, String name)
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
