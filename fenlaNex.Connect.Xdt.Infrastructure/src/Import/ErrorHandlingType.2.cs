/*
 * Lists two ways of handling an error: Delete or Move.
 */
namespace fenlaNex.Connect.Xdt.Infrastructure.Import;

public enum ErrorHandlingType
{
    Delete,
    Move
}
