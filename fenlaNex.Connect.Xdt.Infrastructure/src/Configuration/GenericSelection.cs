/*
 * Pairs a value with its display text, both fixed after construction; ToString returns the text,
 * so anything that formats the object through ToString shows the text rather than the value.
 */
namespace fenlaNex.Connect.Xdt.Infrastructure.Configuration
{
    public class GenericSelection<T>
    {
        public GenericSelection(T value, string displayValue)
        {
            this.Value = value;
            this.DisplayValue = displayValue;
        }

        public T Value
        {
            get;
            private set;
        }

        public string DisplayValue
        {
            get;
            private set;
        }

        public override string ToString()
        {
            return this.DisplayValue;
        }
    }
}
