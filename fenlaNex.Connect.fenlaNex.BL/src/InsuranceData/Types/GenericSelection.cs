/*
 * Wraps any value with a display label; ToString returns only the label, with no fallback to Value
 * when the label is null.
 */
namespace fenlaNex.Connect.fenlaNex.BL.InsuranceData.Types
{
    public class GenericSelection<T>
    {
        public T Value { get; set; }
        public string Text { get; set; }

        public GenericSelection(
            T value,
            string text)
        {
            Value = value;
            Text = text;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
