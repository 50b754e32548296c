/*
 * Reads and writes typed settings by key, with the ref-graph flag exposed through its own getter
 * and setter pair.
 */
using System.Collections.Generic;

namespace Telvenor.Core.Service
{
    public interface ISettingsService
    {
        void SetShowRefGraph(bool value);

        bool GetShowRefGraph();

        /// <summary>
        /// Each typed getter takes defValue, the value the caller supplies for use in place of a
        /// stored one, for example GetSettingInt("k", 5).
        /// </summary>
        bool GetSettingBoolean(string key, bool defValue);

        float GetSettingFloat(string key, float defValue);

        int GetSettingInt(string key, int defValue);

        long GetSettingLong(string key, long defValue);

        string GetSettingString(string key, string defValue);

        ICollection<string> GetSettingStringSet(string key, ICollection<string> defValue);

        /// <summary>
        /// SetSetting is overloaded by value type, so the compile-time type of value picks the
        /// overload.
        /// </summary>
        void SetSetting(string key, bool value);

        void SetSetting(string key, float value);

        void SetSetting(string key, ICollection<string> value);

        void SetSetting(string key, int value);

        void SetSetting(string key, long value);

        void SetSetting(string key, string value);
    }
}
