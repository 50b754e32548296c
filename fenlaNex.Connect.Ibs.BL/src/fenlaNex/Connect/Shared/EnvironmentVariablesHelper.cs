/*
 * Expands environment variables in configured paths and builds a help text showing the user how to
 * use them. The help text picks the first available variable from a fixed preference list and
 * appends a sample file name. It then shows that example next to its expanded value on the current
 * machine.
 */
namespace fenlaNex.Connect.Shared
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;

    internal static class EnvironmentVariablesHelper
    {
        private const string UserProfileVariableName = "userprofile";
        private const string SystemDriveVariableName = "systemdrive";
        private const string HomeDriveVariableName = "homedrive";
        private const string HomePathWinVariableName = "homepath";
        private const string HomePathMacVariableName = "home";

        public static string GetUserHelpTextForEnvironmentVariablesUsage()
        {
            List<string> environmentVariables = new List<string>();

            // Names are lower-cased so that the lookups below match whatever case the platform
            // reports.
            foreach (DictionaryEntry entry in Environment.GetEnvironmentVariables())
            {
                environmentVariables.Add(entry.Key.ToString().ToLower());
            }

            string helpText = "Sie können hier auch Umgebungsvariablen nutzen.";
            string example;

            // Preference order: userprofile, then systemdrive, then homedrive together with
            // homepath, then home. If none of them exists, the help text gets no example line.
            if (environmentVariables.Contains(EnvironmentVariablesHelper.UserProfileVariableName))
            {
                example = $"%{EnvironmentVariablesHelper.UserProfileVariableName}%";
            }
            else if (environmentVariables.Contains(EnvironmentVariablesHelper.SystemDriveVariableName))
            {
                example = $"%{EnvironmentVariablesHelper.SystemDriveVariableName}%";
            }
            else if (environmentVariables.Contains(EnvironmentVariablesHelper.HomeDriveVariableName) &&
                     environmentVariables.Contains(EnvironmentVariablesHelper.HomePathWinVariableName))
            {
                example = $"%{EnvironmentVariablesHelper.HomeDriveVariableName}%{Path.DirectorySeparatorChar}%{EnvironmentVariablesHelper.HomePathWinVariableName}%";
            }
            else if (environmentVariables.Contains(EnvironmentVariablesHelper.HomePathMacVariableName))
            {
                // home is written in upper case as HOME, so expansion finds it where variable
                // names are case-sensitive.
                example = $"%{EnvironmentVariablesHelper.HomePathMacVariableName.ToUpperInvariant()}%";
            }
            else
            {
                example = null;
            }

            if (example != null)
            {
                example = $"{example}{Path.DirectorySeparatorChar}{"datei.erw"}";
                // Example result: "%userprofile%\datei.erw = " followed by the same path with the
                // profile directory filled in.
                helpText = $"{helpText}{Environment.NewLine}Beispiel: {example} = {EnvironmentVariablesHelper.ExpandEnvironmentVariables(example)}";
            }

            return helpText;
        }

        public static string ExpandEnvironmentVariables(string name)
        {
            // Environment.ExpandEnvironmentVariables replaces %name% references and leaves unknown
            // ones unchanged.
            return Environment.ExpandEnvironmentVariables(name);
        }
    }
}
