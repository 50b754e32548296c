/*
 * Extension methods that read and write push settings by casting an IPushSetting to
 * RestPushSetting and awaiting the matching method.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Response;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    public static class RestPushSettingExtensions
    {
        /// <summary>
        /// Takes no argument besides the receiver; the result depends only on the RestPushSetting
        /// instance.
        /// </summary>
        public static async Task<GetPushSettingsResponse> GetPushSettingsAsync(this IPushSetting pushSetting)
        {
            return await ((RestPushSetting) pushSetting).GetPushSettingsAsync();
        }

        public static async Task<SetPushSettingsResponse> SetPushSettingsAsync(this IPushSetting pushSetting, PushProperties properties)
        {
            return await ((RestPushSetting) pushSetting).SetPushSettingsAsync(properties);
        }
    }
}
