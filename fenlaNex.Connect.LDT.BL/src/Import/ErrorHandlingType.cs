/*
 * Two error-handling choices, Delete and Move; an unset value is Delete.
 */
namespace fenlaNex.Connect.LDT.BL.Import
{
    public enum ErrorHandlingType
    {
        Delete,
        Move
    }
}
