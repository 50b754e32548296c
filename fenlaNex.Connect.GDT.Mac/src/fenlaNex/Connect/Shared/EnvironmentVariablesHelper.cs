/*
 * Builds a German help text saying that environment variables may be used in a path. Where
 * possible it adds an example path in the user's home directory next to its expanded value.
 * Variable names are gathered in lower case and checked in a fixed order: userprofile,
 * systemdrive, homedrive together with homepath, then home. The first match forms the example.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;

namespace fenlaNex.Connect.Shared
{
    internal static class EnvironmentVariablesHelper
    {
        private const string UserProfileVariableName = "userprofile";
        private const string SystemDriveVariableName = "systemdrive";
        private const string HomeDriveVariableName = "homedrive";
        private const string HomePathWinVariableName = "homepath";
        private const string HomePathMacVariableName = "home";

        public static string GetUserHelpTextForEnvironmentVariablesUsage()
        {
            var existingEnvironmentVariables = new List<string>();
            // Names are lower-cased so the Contains checks below match however the platform
            // capitalizes them.
            foreach (DictionaryEntry entry in Environment.GetEnvironmentVariables())
            {
                existingEnvironmentVariables.Add(entry.Key.ToString().ToLower());
            }

            var infoText = "Sie können hier auch Umgebungsvariablen nutzen.";
            string userHomeDirectory;
            if (existingEnvironmentVariables.Contains(UserProfileVariableName))
            {
                userHomeDirectory = "%userprofile%";
            }
            else if (existingEnvironmentVariables.Contains(SystemDriveVariableName))
            {
                userHomeDirectory = "%systemdrive%";
            }
            else if (existingEnvironmentVariables.Contains(HomeDriveVariableName) &&
                     existingEnvironmentVariables.Contains(HomePathWinVariableName))
            {
                // Both parts are needed, joined by the directory separator, e.g.
                // %homedrive%\%homepath% on Windows.
                userHomeDirectory = $"%{HomeDriveVariableName}%{Path.DirectorySeparatorChar}%{HomePathWinVariableName}%";
            }
            else if (existingEnvironmentVariables.Contains(HomePathMacVariableName))
            {
                // Written upper-case as %HOME%, unlike the Windows tokens above, which keep lower
                // case.
                userHomeDirectory = $"%{HomePathMacVariableName.ToUpperInvariant()}%";
            }
            else
            {
                // With no known home variable, the help text has no example line.
                userHomeDirectory = null;
            }

            if (userHomeDirectory != null)
            {
                // With HOME found, the example becomes %HOME%/datei.erw and is shown next to its
                // expansion.
                userHomeDirectory = $"{userHomeDirectory}{Path.DirectorySeparatorChar}datei.erw";
                infoText +=
                    $"{Environment.NewLine}Beispiel: {userHomeDirectory} = {ExpandEnvironmentVariables(userHomeDirectory)}";
            }

            return infoText;
        }

        /// <summary>
        /// Thin wrapper over Environment.ExpandEnvironmentVariables; variables that are not defined
        /// stay as written.
        /// </summary>
        public static string ExpandEnvironmentVariables(string name)
        {
            return Environment.ExpandEnvironmentVariables(name);
        }
    }
}
