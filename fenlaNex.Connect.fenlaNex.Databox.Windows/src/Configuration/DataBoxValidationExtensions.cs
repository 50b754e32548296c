using System;
using System.Diagnostics;
using System.IO;

namespace fenlaNex.Connect.fenlaNex.Databox.Windows.Standalone.Configuration
{
	public class DataBoxValidationException : Exception
	{
		public BL.Standalone.Configuration.DataBoxSetting DataBox { get; private set; }

		public DataBoxValidationException(BL.Standalone.Configuration.DataBoxSetting databox, string message)
			: base(message) { DataBox = databox; }
	}

	public class DataBoxServerValidationException : Exception
	{
		public BL.Standalone.Configuration.DataBoxServer Server { get; private set; }

		public DataBoxServerValidationException(BL.Standalone.Configuration.DataBoxServer server, string message)
			: base(message) { Server = server; }

		public DataBoxServerValidationException(BL.Standalone.Configuration.DataBoxServer server, string message, Exception innerException)
			: base(message, innerException) { Server = server; }
	}

	/// <summary>
	/// Extensions for validating the configuration (Windows version of the macOS
	/// DataBoxValidationExtensions; the form shows the message).
	/// </summary>
	public static class DataBoxValidationExtensions
	{
		/// <summary>
		/// Throws ArgumentNullException for null. A disabled server passes without any further
		/// checks. A failing data box setting is the inner exception.
		/// </summary>
		public static void AssertValid(this BL.Standalone.Configuration.DataBoxServer server)
		{
			if (server == null)
				throw new ArgumentNullException(nameof(server));

			if (server.DataBoxEnabled)
			{
				if (server.DefaultDataBoxSetting == null)
					throw new DataBoxServerValidationException(server,
						"Es sind keine Standard-Datenbox-Einstellungen konfiguriert.");

				if (!Uri.TryCreate(server.ServerAddress, UriKind.Absolute, out var _))
					throw new DataBoxServerValidationException(server,
						"Es ist keine gültige Server-Adresse angegeben.");

				// The default setting never overwrites the global settings
				Debug.Assert(!server.DefaultDataBoxSetting.OverwriteGlobalSettings);

				try
				{
					// The default setting is checked even though its overwrite flag is off.
					server.DefaultDataBoxSetting.AssertValid(ignoreOverwriteGlobalSettingsFlag: true);

					// Settings per databox are optional; the first invalid one is reported.
					if (server.SettingsPerDataBox?.Count > 0)
					{
						foreach (var setting in server.SettingsPerDataBox.Values)
						{
							setting.AssertValid();
						}
					}
				}
				catch (DataBoxValidationException ex)
				{
					throw new DataBoxServerValidationException(server, ex.Message, ex);
				}
			}
		}

		/// <summary>
		/// Only active settings that apply their own values are checked: the ones with the
		/// overwrite flag set, or any active setting when the flag is ignored.
		/// </summary>
		public static void AssertValid(this BL.Standalone.Configuration.DataBoxSetting databox, bool ignoreOverwriteGlobalSettingsFlag = false)
		{
			if (databox == null)
				throw new ArgumentNullException(nameof(databox));

			if (databox.Active && (ignoreOverwriteGlobalSettingsFlag || databox.OverwriteGlobalSettings))
			{
				if (!Directory.Exists(databox.DestinationPath))
					throw new DataBoxValidationException(databox,
						"Der angegebene Zielpfad existiert nicht oder ist nicht erreichbar.");

				if (!Path.IsPathRooted(databox.DestinationPath))
					throw new DataBoxValidationException(databox,
						"Die Zielpfadangabe ist ungültig.");
			}
		}
	}
}
