/*
 * Declares registering and unregistering a device for push notifications; each call returns a
 * bool.
 */
namespace fenlaNex.Core.Api
{
    public interface IPushNotification
    {
        bool RegisterDevice(string token, string uniqueIdentifier, string twoDigitLanguageCode);
        bool UnregisterDevice(string deviceToken, string uniqueIdentifier);
    }
}
