/*
 * Asks Windows, through the shell lightweight API, whether the host is a server edition. The
 * constants are selector values accepted by the native IsOS function. The public method passes one
 * of them to the imported function and returns its answer unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace Zenlabex.Client.SystemInformation
{
    public static class OperatingSystem
    {
        #region OS Constants

        /// <summary>
        /// Selector values passed as the os argument of IsOS; each asks whether the running system
        /// belongs to one product or feature class.
        /// </summary>
        private const int OS_WINDOWS = 0;
        private const int OS_NT = 1;
        private const int OS_WIN95ORGREATER = 2;
        private const int OS_NT4ORGREATER = 3;
        private const int OS_WIN98ORGREATER = 5;
        private const int OS_WIN98_GOLD = 6;
        private const int OS_WIN2000ORGREATER = 7;
        private const int OS_WIN2000PRO = 8;
        private const int OS_WIN2000SERVER = 9;
        private const int OS_WIN2000ADVSERVER = 10;
        private const int OS_WIN2000DATACENTER = 11;
        private const int OS_WIN2000TERMINAL = 12;
        private const int OS_EMBEDDED = 13;
        private const int OS_TERMINALCLIENT = 14;
        private const int OS_TERMINALREMOTEADMIN = 15;
        private const int OS_WIN95_GOLD = 16;
        private const int OS_MEORGREATER = 17;
        private const int OS_XPORGREATER = 18;
        private const int OS_HOME = 19;
        private const int OS_PROFESSIONAL = 20;
        private const int OS_DATACENTER = 21;
        private const int OS_ADVSERVER = 22;
        private const int OS_SERVER = 23;
        private const int OS_TERMINALSERVER = 24;
        private const int OS_PERSONALTERMINALSERVER = 25;
        private const int OS_FASTUSERSWITCHING = 26;
        private const int OS_WELCOMELOGONUI = 27;
        private const int OS_DOMAINMEMBER = 28;
        private const int OS_ANYSERVER = 29;
        private const int OS_WOW6432 = 30;
        private const int OS_WEBSERVER = 31;
        private const int OS_SMALLBUSINESSSERVER = 32;
        private const int OS_TABLETPC = 33;
        private const int OS_SERVERADMINUI = 34;
        private const int OS_MEDIACENTER = 35;
        private const int OS_APPLIANCE = 36;

        #endregion

        #region Operating System Private Methods

        /// <summary>
        /// The #437 entry point imports the function by export ordinal rather than by name. The
        /// import only resolves on Windows, where shlwapi.dll exists.
        /// </summary>
        [DllImport("shlwapi.dll", SetLastError = true, EntryPoint = "#437")]
        private static extern bool IsOS(int os);

        #endregion

        #region Operating System Public Methods

        /// <summary>
        /// Determines if the current operating system is any product of Microsoft's server family of Windows.
        /// </summary>
        /// <returns>True if and only if the host operating system is part of the Windows Server family; otherwise, false.</returns>
        public static bool IsWindowsServer()
        {
            // OS_ANYSERVER asks about any server product at once, rather than a particular edition
            // such as OS_WEBSERVER or OS_DATACENTER.
            return IsOS(OS_ANYSERVER);
        }

        #endregion
    }
}
