/*
 * Wraps an object of type T together with its display text.
 */
namespace fenlaNex.Connect.KVConnect.BL.Wrapper
{
    public interface IDisplayWrapper<T>
    {
        string ToString();

        T GetObject();
    }
}
