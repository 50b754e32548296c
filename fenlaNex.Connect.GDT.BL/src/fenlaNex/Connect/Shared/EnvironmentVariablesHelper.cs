/*
 * Builds a German help text telling users that environment variables may be used, with one example
 * path expanded against the current process environment. The example uses the first variable set
 * found among user profile, system drive, home drive plus home path, or home.
 */
using System;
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
			var environmentVariables = new List<string>();
			foreach (System.Collections.DictionaryEntry environmentVariable in System.Environment.GetEnvironmentVariables())
			{
				// Names are lowercased so the checks below match however the platform cases them,
				// e.g. USERPROFILE on Windows.
				environmentVariables.Add(environmentVariable.Key.ToString().ToLower());
			}

			const string prefix = "Sie können hier auch Umgebungsvariablen nutzen.";
			string environmentVariableExample;
			if (environmentVariables.Contains(UserProfileVariableName))
			{
				environmentVariableExample = "%userprofile%";
			}
			else if (environmentVariables.Contains(SystemDriveVariableName))
			{
				environmentVariableExample = "%systemdrive%";
			}
			else if (environmentVariables.Contains(HomeDriveVariableName) && environmentVariables.Contains(HomePathWinVariableName))
			{
				environmentVariableExample = $"%{HomeDriveVariableName}%{Path.DirectorySeparatorChar}%{HomePathWinVariableName}%";
			}
			else if (environmentVariables.Contains(HomePathMacVariableName))
			{
				environmentVariableExample = $"%{HomePathMacVariableName.ToUpperInvariant()}%";
			}
			else
			{
				environmentVariableExample = null;
			}

			if (environmentVariableExample != null)
			{
				// Appends a sample file name, so with a user profile on Windows the line reads
				// "%userprofile%\datei.erw = " followed by the expanded path.
				environmentVariableExample = $"{environmentVariableExample}{Path.DirectorySeparatorChar}datei.erw";
				return prefix + Environment.NewLine + $"Beispiel: {environmentVariableExample} = {ExpandEnvironmentVariables(environmentVariableExample)}";
			}
			else
			{
				// If none of the variables is found, only the prefix sentence is returned.
				return prefix;
			}
		}

		public static string ExpandEnvironmentVariables(string name)
		{
			return Environment.ExpandEnvironmentVariables(name);
		}
	}
}
