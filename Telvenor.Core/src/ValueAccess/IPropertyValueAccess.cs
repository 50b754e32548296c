/*
 * Reads and writes a value of type T on a model passed to each call.
 */
namespace Telvenor.Core.ValueAccess
{
    public interface IPropertyValueAccess<T, M>
    {
        T GetValue(M model);

        void SetValue(M model, T value);
    }
}
