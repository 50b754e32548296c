/*
 * Pairs an LdtFileType with a display label; ToString returns only the label, so a control that
 * shows items through ToString displays the name while the report type travels with the item.
 */
using fenlaNex.Connect.LDT.BL.Processing;

namespace fenlaNex.Connect.LDT.Export.Configuration
{
    public class BefundtypSelection
    {
        public LdtFileType Befundtyp { get; private set; }

        public string Name { get; private set; }

        public BefundtypSelection(LdtFileType befundtyp, string name)
        {
            Befundtyp = befundtyp;
            Name = name;
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
