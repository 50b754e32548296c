/*
 * Shared constants; DAYS_IN_PAST_MAX equals ushort.MaxValue, which is 65535.
 */
namespace fenlaNex.Core
{
    public static class SettingsConstants
    {
        public const int DAYS_IN_PAST_MAX = ushort.MaxValue;
        public const string PackageName = "PACKAGE_NAME";
    }
}
