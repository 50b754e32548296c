/*
 * Selects how the order preprocessor treats the account type: keep it, detect it, or overwrite it.
 */
namespace fenlaNex.Connect.App
{
    public enum AccountTypeHandlingMode
    {
        Keep,
        Automatic,
        Overwrite
    }
}
