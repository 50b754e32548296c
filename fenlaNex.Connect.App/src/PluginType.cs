/*
 * Plugin roles; Invalid is zero, so a default or unset value reads as Invalid.
 */
namespace fenlaNex.Connect.App
{
    public enum PluginType
    {
        Invalid = 0,
        Import,
        Transform,
        Export,
        Standalone
    }
}
