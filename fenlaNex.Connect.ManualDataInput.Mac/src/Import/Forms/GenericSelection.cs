/*
 * Pairs a value with a text label, both fixed at construction; ToString returns the label, so
 * rendering an entry shows its text.
 */
namespace fenlaNex.Connect.ManualDataInput.Mac.Import.Forms {
    public class GenericSelection<T> {
        public T Value { get; private set; }
        public string DisplayValue { get; private set; }

        public GenericSelection(T value, string displayValue) {
            this.Value = value;
            this.DisplayValue = displayValue;
        }

        public override string ToString () {
            return DisplayValue;
        }
    }
}
