/*
 * Pairs a value of any type with its display text; both are set only by the constructor, so an
 * instance cannot change afterwards.
 */
namespace fenlaNex.Connect.GDT.BL.Common.Configuration
{
    public class GenericSelection<T>
    {
        public T Value { get; private set; }
        public string DisplayValue { get; private set; }

        public GenericSelection(T value, string displayValue)
        {
            Value = value;
            DisplayValue = displayValue;
        }

        /// <summary>
        /// Returns the label rather than Value whenever the object is turned into a string.
        /// </summary>
        public override string ToString()
        {
            return DisplayValue;
        }
    }
}
