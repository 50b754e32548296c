/*
 * Builds a German help text telling the user that environment variables may be used in a path.
 * Where possible it adds a worked example expanded against the current process environment.
 * GetUserHelpTextForEnvironmentVariablesUsage picks the first variable that exists from a fixed
 * order of preference, builds an example path from it and expands it through
 * ExpandEnvironmentVariables, a thin extension wrapper over
 * Environment.ExpandEnvironmentVariables.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.IO;

#endregion

namespace fenlaNex.Connect.Shared
{
    public static class EnvironmentVariablesHelper
    {
        #region Variable Names
        
        private const string UserProfileVariableName = "userprofile";
        private const string SystemDriveVariableName = "systemdrive";
        private const string HomeDriveVariableName = "homedrive";
        private const string HomePathWinVariableName = "homepath";
        private const string HomePathMacVariableName = "home";

        #endregion
        
        public static string GetUserHelpTextForEnvironmentVariablesUsage()
        {
            List<String> availableEnvironmentVariables = new List<String>();
            foreach (DictionaryEntry item in Environment.GetEnvironmentVariables())
            {
                // Names are lower-cased so that the Contains checks below match the lower-case
                // constants however the platform spells them; for example, USERPROFILE becomes
                // userprofile.
                availableEnvironmentVariables.Add(item.Key.ToString().ToLower());
            }

            string hintText = "Sie können hier auch Umgebungsvariablen nutzen.";

            string environmentName = null;
            if (availableEnvironmentVariables.Contains(UserProfileVariableName))
            {
                environmentName = "%userprofile%";
            }
            else if (availableEnvironmentVariables.Contains(SystemDriveVariableName))
            {
                environmentName = "%systemdrive%";
            }
            else if (availableEnvironmentVariables.Contains(HomeDriveVariableName) && availableEnvironmentVariables.Contains(HomePathWinVariableName))
            {
                // With these constants this yields %homedrive%\%homepath% on Windows, and the file
                // name is appended to it below.
                environmentName = string.Format("%{0}%{1}%{2}%", HomeDriveVariableName, Path.DirectorySeparatorChar, HomePathWinVariableName);
            }
            else if (availableEnvironmentVariables.Contains(HomePathMacVariableName))
            {
                environmentName = "%" + HomePathMacVariableName.ToUpperInvariant() + "%";
            }

            if (environmentName != null)
            {
                // For example, %userprofile% becomes %userprofile%\datei.erw on Windows, and the
                // example line shows that text next to its expansion.
                environmentName = string.Format("{0}{1}{2}{3}", environmentName, Path.DirectorySeparatorChar, "datei", ".erw");

                hintText += Environment.NewLine + "Beispiel: " + environmentName + " = " + ExpandEnvironmentVariables(environmentName);
            }

            return hintText;
        }

        /// <summary>
        /// Undefined variables stay unchanged in the result, and a null name throws
        /// ArgumentNullException.
        /// </summary>
        public static string ExpandEnvironmentVariables(this string name)
        {
            return Environment.ExpandEnvironmentVariables(name);
        }
    }
}
