/*
 * Builds a German help text telling the user that environment variables may be used in a path.
 * When one of several home-folder variables exists, it adds an example path that uses that
 * variable, shown next to its expanded value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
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
            List<string> envNames = new List<string>();
            // Names are lowercased so they match the lowercase constants regardless of the
            // platform's casing.
            foreach (DictionaryEntry entry in Environment.GetEnvironmentVariables())
            {
                envNames.Add(entry.Key.ToString().ToLower());
            }

            string text = "Sie können hier auch Umgebungsvariablen nutzen.";

            string userFolder = null;
            // Checked in priority order, and the first match wins: userprofile, then systemdrive,
            // then homedrive plus homepath, then home.
            if (envNames.Contains(UserProfileVariableName))
            {
                userFolder = $"%{UserProfileVariableName}%";
            }
            else if (envNames.Contains(SystemDriveVariableName))
            {
                userFolder = $"%{SystemDriveVariableName}%";
            }
            else if (envNames.Contains(HomeDriveVariableName) && envNames.Contains(HomePathWinVariableName))
            {
                // Windows
                userFolder = $"%{HomeDriveVariableName}%{Path.DirectorySeparatorChar}%{HomePathWinVariableName}%";
            }
            else if (envNames.Contains(HomePathMacVariableName))
            {
                // Non-Windows
                userFolder = $"%{HomePathMacVariableName.ToUpperInvariant()}%";
            }

            // If no variable matched, only the base sentence is returned.
            if (userFolder != null)
            {
                userFolder = $"{userFolder}{Path.DirectorySeparatorChar}datei.erw";
                text += $"{Environment.NewLine}Beispiel: {userFolder} = {ExpandEnvironmentVariables(userFolder)}";
            }

            return text;
        }

        /// <summary>
        /// Thin wrapper over the .NET call; variables that are not defined stay in the text
        /// unexpanded.
        /// </summary>
        public static string ExpandEnvironmentVariables(string name)
        {
            return Environment.ExpandEnvironmentVariables(name);
        }
    }
}
