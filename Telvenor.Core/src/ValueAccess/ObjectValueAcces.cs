/*
 * Adapts a typed value accessor so callers can read and write it as object.
 */
namespace Telvenor.Core.ValueAccess
{
    public class ObjectValueAcces<T> : IValueAccess<object>
    {
        private IValueAccess<T> ValueAccess;
        public ObjectValueAcces(IValueAccess<T> valueAccess)
        {
            this.ValueAccess = valueAccess;
        }

        public object GetValue()
        {
            // A value-type T is boxed on the way out.
            return ValueAccess.GetValue();
        }

        public void SetValue(object value)
        {
            // Throws InvalidCastException when the value is not a T.
            ValueAccess.SetValue((T) value);
        }
    }
}
