/*
 * Pairs an LdtFileType value with a display label. Both are set only in the constructor, and
 * ToString returns the label.
 */
using System;
using fenlaNex.Connect.LDT.BL.Processing;

namespace fenlaNex.Connect.LDT.Mac.Export.Configuration
{
	public class BefundtypSelection
	{
		public LdtFileType Befundtyp
		{
			get;
			private set;
		}

		public String Name
		{
			get;
			private set;
		}

		public BefundtypSelection (LdtFileType befundtyp, String name)
		{
			this.Befundtyp = befundtyp;
			this.Name = name;
		}

		public override string ToString ()
		{
			return Name;
		}
	}
}
