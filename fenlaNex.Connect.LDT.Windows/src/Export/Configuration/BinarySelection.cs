/*
 * Pairs a bool with a display label such as "ja" or "nein"; ToString yields only the label.
 */
namespace fenlaNex.Connect.LDT.Export.Configuration
{
    public class BinarySelection
    {
        public bool Value { get; private set; }

        public string Name { get; private set; }

        public BinarySelection(bool value, string name)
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
