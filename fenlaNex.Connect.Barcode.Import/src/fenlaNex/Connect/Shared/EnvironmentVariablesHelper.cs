/*
 * Builds a German help text saying that environment variables may be used and, when one of a few
 * known variables exists, appends an example path with its expanded value. Names are compared in
 * lower case, and the first match wins in the order userprofile, systemdrive, homedrive together
 * with homepath, then home.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;

namespace fenlaNex.Connect.Shared
{
    internal static class EnvironmentVariablesHelper
    {
        private const string UserProfileVariableName = @"userprofile";
        private const string SystemDriveVariableName = @"systemdrive";
        private const string HomeDriveVariableName = @"homedrive";
        private const string HomePathWinVariableName = @"homepath";
        private const string HomePathMacVariableName = @"home";

        public static string GetUserHelpTextForEnvironmentVariablesUsage()
        {
            var envVariables = new List<string>();
            // Keys are lowered so the lowercase constants match however the platform cases the
            // names.
            foreach (DictionaryEntry entry in Environment.GetEnvironmentVariables())
            {
                envVariables.Add(entry.Key.ToString().ToLower());
            }

            var text = @"Sie können hier auch Umgebungsvariablen nutzen.";

            string exampleVariables;

            if (envVariables.Contains(UserProfileVariableName))
            {
                exampleVariables = $@"%{UserProfileVariableName}%";
            }
            else if (envVariables.Contains(SystemDriveVariableName))
            {
                exampleVariables = $@"%{SystemDriveVariableName}%";
            }
            else if (envVariables.Contains(HomeDriveVariableName) && envVariables.Contains(HomePathWinVariableName))
            {
                // Both variables together form the path, e.g. %homedrive%\%homepath% on Windows.
                exampleVariables =
                    $@"%{HomeDriveVariableName}%{Path.DirectorySeparatorChar}%{HomePathWinVariableName}%";
            }
            else if (envVariables.Contains(HomePathMacVariableName))
            {
                // Found through the lowercase check, but written into the example as %HOME%.
                exampleVariables = $@"%{HomePathMacVariableName.ToUpperInvariant()}%";
            }
            else
            {
                // No known variable exists, so the text is returned without an example.
                exampleVariables = null;
            }

            if (exampleVariables != null)
            {
                // Gives a line such as "Beispiel: %userprofile%\datei.erw = " followed by the
                // expanded path.
                exampleVariables = $@"{exampleVariables}{Path.DirectorySeparatorChar}datei.erw";

                text =
                    $@"{text}{Environment.NewLine}Beispiel: {exampleVariables} = {ExpandEnvironmentVariables(exampleVariables)}";
            }

            return text;
        }

        /// <summary>
        /// Unknown %NAME% parts are left unchanged by Environment.ExpandEnvironmentVariables.
        /// </summary>
        public static string ExpandEnvironmentVariables(string name)
        {
            return Environment.ExpandEnvironmentVariables(name);
        }
    }
}
