/*
 * Builds a hint text saying that environment variables may be used. Where possible it adds an
 * example based on a home-like variable found in the current process environment. Expansion is
 * passed on to the .NET Environment method.
 */
namespace fenlaNex.Connect.Shared
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;
	using SystemEnvironment = System.Environment;

	/// <summary>
	/// Hilfsfunktionen für Umgebungsvariablen.
	/// </summary>
	internal static class EnvironmentVariablesHelper
	{
		#region Fields

		/// <summary>
		/// The names are lower case because they are compared against lower-cased keys, so
		/// "USERPROFILE" and "Home" both match.
		/// </summary>
		private const string UserProfileVariableName = "userprofile";
		private const string SystemDriveVariableName = "systemdrive";
		private const string HomeDriveVariableName = "homedrive";
		private const string HomePathWinVariableName = "homepath";
		private const string HomePathMacVariableName = "home";

		#endregion

		#region Public methods
		/// <summary>
		/// Formuliert einen Hilfetext zur Verwendung von Umgebungsvariablen in einem lesenden Dialog.
		/// </summary>
		/// <returns>Der Hilfetext.</returns>
		public static string GetUserHelpTextForEnvironmentVariablesUsage()
		{
			var currentEnvironmentVariables = new List<string>();
			foreach (DictionaryEntry entry in SystemEnvironment.GetEnvironmentVariables())
			{
				currentEnvironmentVariables.Add(entry.Key.ToString().ToLower());
			}

			var result = "Sie können hier auch Umgebungsvariablen nutzen.";
			string variablePath;
			// The first match in this order wins: userprofile, systemdrive, homedrive together
			// with homepath, and then home.
			if (currentEnvironmentVariables.Contains(UserProfileVariableName))
			{ 
				variablePath = "%userprofile%";
			}
			else if (currentEnvironmentVariables.Contains(SystemDriveVariableName))
			{ 
				variablePath = "%systemdrive%";
			}
			else if (currentEnvironmentVariables.Contains(HomeDriveVariableName) && currentEnvironmentVariables.Contains(HomePathWinVariableName))
			{ 
				// With a backslash separator this gives "%homedrive%\%homepath%".
				variablePath = "%" + HomeDriveVariableName + "%" + Path.DirectorySeparatorChar + "%" + HomePathWinVariableName + "%";
			}
			else if (currentEnvironmentVariables.Contains(HomePathMacVariableName))
			{ 
				// The placeholder is written in upper case as "%HOME%".
				variablePath = "%" + HomePathMacVariableName.ToUpperInvariant() + "%";
			}
			else 
			{ 
				// If no candidate variable exists, the text has no example line.
				variablePath = null;
			}

			if (variablePath != null)
			{
				// With HOME set to /Users/a, this line gives "%HOME%/datei.erw =
				// /Users/a/datei.erw".
				variablePath = variablePath + Path.DirectorySeparatorChar + "datei" + ".erw";
				result = result + SystemEnvironment.NewLine + "Beispiel: " + variablePath + " = " + ExpandEnvironmentVariables(variablePath);
			}

			return result;
		}

		/// <summary>
		/// Ersetzt Umgebungsvariablen in der Zeichenfolge durch ihre Werte.
		/// </summary>
		/// <param name="name">Die Zeichenfolge mit Umgebungsvariablen.</param>
		/// <returns>Die erweiterte Zeichenfolge.</returns>
		public static string ExpandEnvironmentVariables(string name)
		{
			// .NET leaves references to undefined variables unchanged and throws
			// ArgumentNullException when the input is null.
			return System.Environment.ExpandEnvironmentVariables(name);
		}

		#endregion
	}
}
