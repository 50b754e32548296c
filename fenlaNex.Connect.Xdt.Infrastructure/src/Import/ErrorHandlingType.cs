/*
 * Enumerates two error-handling choices, Delete and Move.
 */
namespace fenlaNex.Connect.Xdt.Infrastructure.Import
{
    public enum ErrorHandlingType
    {
        Delete,
        Move
    }
}
