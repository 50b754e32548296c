/*
 * Navigation flags for a browser. Each member is a distinct power of two from 1 to 0x10000, so
 * flags combine with bitwise OR and are tested with AND.
 */
namespace fenlaNex.Connect.Jalrefen.Transform
{
    public enum BrowserNavConstants
    {
        /// <summary>
        /// For example, NavOpenInNewWindow | NavNoHistory gives 3.
        /// </summary>
        NavOpenInNewWindow = 1,
        NavNoHistory = 2,
        NavNoReadFromCache = 4,
        NavNoWriteToCache = 8,
        NavAllowAutosearch = 0x10,
        NavBrowserBar = 0x20,
        NavHyperlink = 0x40,
        NavEnforceRestricted = 0x80,
        NavNewWindowsManaged = 0x100,
        NavUntrustedForDownload = 0x200,
        NavTrustedForActiveX = 0x400,
        NavOpenInNewTab = 0x800,
        NavOpenInBackgroundTab = 0x1000,
        NavKeepWordWheelText = 0x2000,
        NavVirtualTab = 0x4000,
        NavBlockRedirectsXDomain = 0x8000,
        NavOpenNewForegroundTab = 0x10000
    }
}
