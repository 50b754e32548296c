/*
 * Pairs a value with the text a list control shows for it. ToString returns that text, so any list
 * that prints its items shows DisplayValue.
 */
namespace fenlaNex.Connect.fenlaNex.Mac.Transform.Configuration
{
    public class GenericSelection<T>
    {
        #region Properties
        public T Value { get; private set; }

        public string DisplayValue { get; private set; }

        public GenericSelection(T value, string displayValue)
        {
            Value = value;
            DisplayValue = displayValue;
        }

        public override string ToString() => DisplayValue;
        #endregion
    }
}
