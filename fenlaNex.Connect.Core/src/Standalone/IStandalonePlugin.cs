/*
 * Standalone plugins add only a Description to the common plugin members.
 */
namespace fenlaNex.Connect.Core.Standalone
{
    public interface IStandalonePlugin : IPluginCommon
    {
        string Description { get; }
    }
}
