/*
 * Builds a German help text saying that environment variables may be used in a path. It appends an
 * example path and its expanded value, built from the first home-like variable the process has.
 * The candidates are tried in a fixed order: the user profile, the system drive, then home drive
 * plus home path. A home variable comes last. If none exists, only the sentence is returned.
 */
using System.Collections.Generic;
using System.IO;

namespace fenlaNex.Connect.Shared
{
    internal static class EnvironmentVariablesHelper
    {
        // http://stackoverflow.com/questions/2144390/environmentvariables-system-returns-different-variables-than-the-set-command-sc

        private const string UserProfileVariableName = "userprofile";
        /// <summary>
        /// All names are lowercase because they are matched against variable names lowered with
        /// ToLower.
        /// </summary>
        private const string SystemDriveVariableName = "systemdrive";
        private const string HomeDriveVariableName = "homedrive";
        private const string HomePathWinVariableName = "homepath";
        private const string HomePathMacVariableName = "home";

        public static string GetUserHelpTextForEnvironmentVariablesUsage()
        {
            var availableVariables = new List<string>();
            // Collects the names of the process's variables, lowered, so the lookups below ignore
            // case.
            foreach (System.Collections.DictionaryEntry var in System.Environment.GetEnvironmentVariables())
            {
                availableVariables.Add(var.Key.ToString().ToLower());
            }

            string output = "Sie können hier auch Umgebungsvariablen nutzen.";
            string variableName;
            if (availableVariables.Contains(UserProfileVariableName))
            {
                variableName = "%" + UserProfileVariableName + "%";
            }
            else if (availableVariables.Contains(SystemDriveVariableName))
            {
                variableName = "%" + SystemDriveVariableName + "%";
            }
            else if (availableVariables.Contains(HomeDriveVariableName) && availableVariables.Contains(HomePathWinVariableName))
            {
                // Joins two variables, e.g. %homedrive%\%homepath% on Windows.
                variableName = "%" + HomeDriveVariableName + "%" + Path.DirectorySeparatorChar + "%" + HomePathWinVariableName + "%";
            }
            else if (availableVariables.Contains(HomePathMacVariableName))
            {
                // Written upper-case as %HOME% in the example.
                variableName = "%" + HomePathMacVariableName.ToUpperInvariant() + "%";
            }
            else
            {
                return output;
            }

            // Appends a sample file name, e.g. %userprofile%\datei.erw, which is then shown next
            // to its expansion.
            variableName = variableName + System.IO.Path.DirectorySeparatorChar + "datei.erw";
            output = output + System.Environment.NewLine + "Beispiel: " + variableName + " = " + ExpandEnvironmentVariables(variableName);
            return output;
        }

        /// <summary>
        /// Unknown variables are left as written, since the framework call only replaces names that
        /// are defined.
        /// </summary>
        public static string ExpandEnvironmentVariables(string name)
        {
            return System.Environment.ExpandEnvironmentVariables(name);
        }
    }
}
