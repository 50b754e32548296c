/*
 * Pairs a string field value, which may be empty, with a display label used when the item is
 * shown.
 */
namespace fenlaNex.Connect.LDT.Export.Configuration
{
    public class FieldSelection
    {
        public string Value { get; private set; }

        public string Name { get; private set; }

        public FieldSelection(string value, string name)
        {
            Value = value;
            Name = name;
        }

        public override string ToString()
        {
            // Only a null Name falls back to Value; an empty Name is not null, so it still returns
            // the empty string.
            return this.Name ?? this.Value;
        }
    }
}
