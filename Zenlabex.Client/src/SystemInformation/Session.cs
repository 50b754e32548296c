/*
 * Reports whether the host is a server or desktop Windows edition, and whether the code runs under
 * ASP.NET hosting or as a plain application. Both are re-evaluated on every read, with no caching.
 */
using System.Web.Hosting;

namespace Zenlabex.Client.SystemInformation
{
    public static class Session
    {
        public static OperatingSystemType OperatingSystemType
        {
            get
            {
                if (OperatingSystem.IsWindowsServer())
                    return OperatingSystemType.Server;
                return OperatingSystemType.Desktop;
            }
        }

        public static OperationMode CurrentOperationMode
        {
            get
            {
                // True when ASP.NET hosts the current application domain, so website mode is
                // chosen there.
                if (HostingEnvironment.IsHosted)
                    return OperationMode.Website;
                return OperationMode.Application;
            }
        }
        
    }
}
