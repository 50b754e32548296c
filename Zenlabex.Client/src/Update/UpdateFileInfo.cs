/*
 * Read-only name and size of one update entry, handed to download event handlers; only this
 * assembly can create one.
 */
namespace Zenlabex.Client.Update
{
    public class UpdateFileInfo
    {
        public string Name { get; private set; }
        public ulong Size { get; private set; }

        internal UpdateFileInfo(string name, ulong size)
        {
            Name = name;
            Size = size;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
