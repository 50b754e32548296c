/*
 * Bit flags for extra settings; None is zero, so no bit is set.
 */
namespace fenlaNex.Connect.Jalrefen.Transform
{
    public enum AdditionalSettingsMask
    {
        None = 0,
        StartBrowserOnlyOnce = 1
    }
}
