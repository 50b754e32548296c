/*
 * Read-only settings for the web service URL, push application id, app name and development mode.
 */
namespace fenlaNex.Core
{
    public interface ISettings
    {
        string WebserviceUrl { get; }
        string PushApplicationId { get; }
        string AppName { get; }
        DevelopmentMode DevelopmentMode { get; }
    }
}
