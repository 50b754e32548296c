/*
 * Builds German help text saying that environment variables may be used. It adds an example path
 * built from a variable that exists on this machine, along with that path's expansion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
			List<string> variableNames = new List<string>();
			// Names are lowercased so the Contains checks match the lowercase constants whatever
			// case the OS uses.
			foreach (System.Collections.DictionaryEntry d in Environment.GetEnvironmentVariables())
			{
				variableNames.Add(d.Key.ToString().ToLower());
			}

			string result = "Sie können hier auch Umgebungsvariablen nutzen.";
			string example = null;
			// The checks run in priority order and the first match wins. If nothing matches, the
			// text has no example line.
			if (variableNames.Contains(UserProfileVariableName))
			{
				example = "%" + UserProfileVariableName + "%";
			}
			else if (variableNames.Contains(SystemDriveVariableName))
			{
				example = "%" + SystemDriveVariableName + "%";
			}
			else if (variableNames.Contains(HomeDriveVariableName) && variableNames.Contains(HomePathWinVariableName))
			{
				// Gives "%homedrive%\%homepath%" on Windows.
				example = string.Format("%{0}%{1}%{2}%", HomeDriveVariableName, Path.DirectorySeparatorChar, HomePathWinVariableName);
			}
			else if (variableNames.Contains(HomePathMacVariableName))
			{
				// This is uppercased because expansion on Unix is case-sensitive, and the variable
				// is expected to be named HOME there.
				example = "%" + HomePathMacVariableName.ToUpperInvariant() + "%";
			}

			if (example != null)
			{
				// For example, "%userprofile%\datei.erw" is shown next to its expansion, which is
				// the profile path followed by "\datei.erw".
				example = string.Format("{0}{1}datei.erw", example, Path.DirectorySeparatorChar);
				result += Environment.NewLine + "Beispiel: " + example + " = " + ExpandEnvironmentVariables(example);
			}

			return result;
		}

		public static string ExpandEnvironmentVariables(string name)
		{
			return Environment.ExpandEnvironmentVariables(name);
		}
	}
}
