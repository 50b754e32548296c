/*
 * Distinguishes the main configuration from a plugin configuration.
 */
namespace fenlaNex.Connect.App.Configuration
{
    public enum ConfigurationType
    {
        Main,
        Plugin
    }
}
