/*
 * Builds a German help text telling users that environment variables may be used, and appends an
 * example path with its expanded value when a suitable home-directory variable exists. Names are
 * compared in lowercase, and expansion goes to the .NET runtime.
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
            var envVariables = new List<string>();
            foreach (DictionaryEntry var in Environment.GetEnvironmentVariables())
            {
                // Keys are lowercased so the lowercase constants match whatever casing the
                // environment reports.
                envVariables.Add(var.Key.ToString().ToLower());
            }

            var text = "Sie können hier auch Umgebungsvariablen nutzen.";
            string envVarGeneral;

            // Candidates are tried in fixed order (user profile, system drive, home drive plus
            // home path, then home), and the first present one is used.
            if (envVariables.Contains(UserProfileVariableName))
            {
                envVarGeneral = $"%{UserProfileVariableName}%";
            }
            else if (envVariables.Contains(SystemDriveVariableName))
            {
                envVarGeneral = $"%{SystemDriveVariableName}%";
            }
            else if (envVariables.Contains(HomeDriveVariableName) &&
                     envVariables.Contains(HomePathWinVariableName))
            {
                envVarGeneral = $"%{HomeDriveVariableName}%{Path.DirectorySeparatorChar}%{HomePathWinVariableName}%";
            }
            else if (envVariables.Contains(HomePathMacVariableName))
            {
                envVarGeneral = $"%{HomePathMacVariableName.ToUpperInvariant()}%";
            }
            else
            {
                // Without any candidate, the text gets no example line.
                envVarGeneral = null;
            }

            if (envVarGeneral != null)
            {
                envVarGeneral = $"{envVarGeneral}{Path.DirectorySeparatorChar}datei.erw";
                // With userprofile set to C:\Users\x, this appends "Beispiel:
                // %userprofile%\datei.erw = C:\Users\x\datei.erw".
                text += Environment.NewLine + "Beispiel: " + $"{envVarGeneral} = {ExpandEnvironmentVariables(envVarGeneral)}";
            }

            return text;
        }

        /// <summary>
        /// Unknown variable references are left unchanged in the returned string.
        /// </summary>
        public static string ExpandEnvironmentVariables(string name)
        {
            return Environment.ExpandEnvironmentVariables(name);
        }
    }
}
