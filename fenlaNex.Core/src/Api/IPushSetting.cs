/*
 * Declares reading the push settings and writing them back as PushProperties.
 */
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Response;

namespace fenlaNex.Core.Api
{
    public interface IPushSetting
    {
        GetPushSettingsResponse GetPushSettings();
        SetPushSettingsResponse SetPushSettings(PushProperties properties);
    }
}
