/*
 * Save operation to apply: Add as the zero default, or Delete or Update.
 */
namespace fenlaNex.Core.Common.Doctor
{
    public enum SaveOptionParams
    {
        Add = 0,
        Delete = 1,
        Update = 2
    }
}
