/*
 * Wraps an LdtWriteBackFileOptions value with its display label; ToString returns the label, so a
 * bound list shows text while the selected item still yields the option.
 */
using fenlaNex.Connect.LDT.BL.Processing;

namespace fenlaNex.Connect.LDT.Export.Configuration
{
    public class WriteBackFileOptionsSelection
    {
        public LdtWriteBackFileOptions Value { get; private set; }

        public string Name { get; private set; }

        public WriteBackFileOptionsSelection(LdtWriteBackFileOptions value, string name)
        {
            Value = value;
            Name = name;
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
