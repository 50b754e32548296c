/*
 * Checks a server's configuration and its databox settings before use, throwing exceptions that
 * carry the offending server or setting along with a German message. Server validation applies
 * only when the databox feature is enabled. It requires default settings and an absolute server
 * URI, then validates the default setting with the override flag ignored, and each per-databox
 * setting as written. Each DataBoxValidationException is rewrapped as a
 * DataBoxServerValidationException, so callers catch one type. Setting validation applies only to
 * active settings that use their own values, and requires an existing, rooted destination path.
 */
using System;
using System.Diagnostics;
using System.IO;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.fenlaNex.Databox.Mac.Standalone.Configuration
{
	public class DataBoxValidationException : Exception
	{
		public BL.Standalone.Configuration.DataBoxSetting DataBox { get; private set; }

		public DataBoxValidationException(BL.Standalone.Configuration.DataBoxSetting databox, string message)
			: base(message) { DataBox = databox; }

		public DataBoxValidationException(BL.Standalone.Configuration.DataBoxSetting databox, string message, Exception innerException)
			: base(message, innerException) { DataBox = databox; }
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
	/// Extensions for validating the configuration
	/// (macOS standalone version).
	/// </summary>
	public static class DataBoxValidationExtensions
	{
        public static void AssertValid(this BL.Standalone.Configuration.DataBoxServer server)
        {
            if(server == null)
                throw new ArgumentNullException(nameof(server));

            if(server.DataBoxEnabled)
            {
                if (server.DefaultDataBoxSetting == null)
                    throw new DataBoxServerValidationException(server,
                        "Es sind keine Standard-Datenbox-Einstellungen konfiguriert.");

                // The parsed URI is discarded; only parseability matters. A relative address such
                // as "host/path" fails because UriKind.Absolute is required.
                if (!Uri.TryCreate(server.ServerAddress, UriKind.Absolute, out var _))
                    throw new DataBoxServerValidationException(server,
                        "Es ist keine gültige Server-Adresse angegeben.");

                // The default setting never overwrites the global settings
                Debug.Assert(!server.DefaultDataBoxSetting.OverwriteGlobalSettings);

                try
                {
                    // The default setting has OverwriteGlobalSettings false, so without this flag
                    // its destination path check would be skipped entirely.
                    server.DefaultDataBoxSetting.AssertValid(ignoreOverwriteGlobalSettingsFlag: true);
                }
                catch(DataBoxValidationException ex)
                {
                    // The message is reused and the setting's exception is kept as InnerException,
                    // so the failing DataBoxSetting stays reachable.
                    throw new DataBoxServerValidationException(server, ex.Message, ex);
                }

                // Settings per databox are optional
                if (server.SettingsPerDataBox?.Count > 0)
                {
                    // Validation stops at the first invalid entry; later entries are not checked.
                    foreach (var uri in server.SettingsPerDataBox.Keys)
                    {
                        try
                        {
                            server.SettingsPerDataBox[uri].AssertValid();
                        }
                        catch (DataBoxValidationException ex)
                        {
                            throw new DataBoxServerValidationException(server, ex.Message, ex);
                        }
                    }
                }
            }
        }

        public static void AssertValid(this BL.Standalone.Configuration.DataBoxSetting databox, bool ignoreOverwriteGlobalSettingsFlag = false)
        {
            if(databox == null)
                throw new ArgumentNullException(nameof(databox));

            // Inactive settings, and settings that defer to global values, pass without any check.
            if(databox.Active && (ignoreOverwriteGlobalSettingsFlag || databox.OverwriteGlobalSettings))
            {
                // Check if the destination path exists

                if(!Directory.Exists(databox.DestinationPath))
                {
                    // The notification is delivered before throwing, so it appears whatever the
                    // caller does with the exception.
                    using (var notification = new NSUserNotification())
                    {
                        notification.Title = "Fehler";
                        notification.InformativeText = "Der angegebene Zielpfad existiert nicht oder ist nicht erreichbar.";
						notification.ContentImage = NSImage.ImageNamed(NSImageName.Caution);
						notification.SoundName = NSUserNotification.NSUserNotificationDefaultSoundName;

						NSUserNotificationCenter.DefaultUserNotificationCenter.DeliverNotification(notification);
					}

					throw new DataBoxValidationException(databox,
                        "Der angegebene Zielpfad existiert nicht oder ist nicht erreichbar.");
                }

                // Check wether a absolute path is given
                if (!Path.IsPathRooted(databox.DestinationPath))
                {
                    // This check runs only after Directory.Exists has succeeded, so it rejects
                    // relative paths that happen to resolve against the current working directory.
                    throw new DataBoxValidationException(databox,
                        "Die Zielpfadangabe ist ungültig.");
                }
            }
        }
	}
}
