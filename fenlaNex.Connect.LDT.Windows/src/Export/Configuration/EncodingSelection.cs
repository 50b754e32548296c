/*
 * Couples an LdtCharacterSet with the label shown for it; ToString returns only the label, so the
 * character set rides along as the item's value.
 */
using fenlaNex.Connect.LDT.BL.Processing;

namespace fenlaNex.Connect.LDT.Export.Configuration
{
    public class EncodingSelection
    {
        public LdtCharacterSet CharacterSet { get; private set; }

        public string Name { get; private set; }

        public EncodingSelection(LdtCharacterSet characterSet, string name)
        {
            CharacterSet = characterSet;
            Name = name;
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
