/*
 * Run modes; Website mode changes where the license file and entry assembly are looked up.
 */
namespace Zenlabex.Client.SystemInformation
{
    public enum OperationMode
    {
        Application,
        Website
    }

    public enum OperatingSystemType
    {
        Desktop,
        Server
    }
}
