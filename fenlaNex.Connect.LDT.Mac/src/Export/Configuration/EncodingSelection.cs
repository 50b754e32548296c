/*
 * Pairs an LdtCharacterSet with a display label. Both properties have private setters and are
 * assigned only in the constructor, and ToString yields the label rather than the character set.
 */
using System;
using fenlaNex.Connect.LDT.BL.Processing;

namespace fenlaNex.Connect.LDT.Mac.Export.Configuration
{
	public class EncodingSelection
	{
		public LdtCharacterSet CharacterSet
		{
			get;
			private set;
		}

		public String Name
		{
			get;
			private set;
		}

		public EncodingSelection (LdtCharacterSet characterSet, String name)
		{
			this.CharacterSet = characterSet;
			this.Name = name;
		}

		public override string ToString ()
		{
			return Name;
		}
	}
}
