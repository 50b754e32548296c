/*
 * Reads and writes one value of type T.
 */
namespace Telvenor.Core.ValueAccess
{
    public interface IValueAccess<T>
    {
        T GetValue();

        void SetValue(T value);
    }
}
