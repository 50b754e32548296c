/*
 * Supplies the identifying values this Mac reports: a key, the fixed system name "osx", a
 * shortened version string, an empty model and the machine name. The key comes from piping ioreg
 * output through awk to pull out the IOPlatformUUID value. It is read on the first request and
 * then cached in the single lazily created instance. The version is cut down to the part between
 * the word "Version" and the first opening parenthesis.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

using Foundation; // ios & osx

namespace fenlaNex.Connect.Core.Mac.Forms
{
	public class DeviceIdentification
	{
		/// <summary>
		/// Hält die Instanz dieser Singleton-Klasse
		/// </summary>
		private static DeviceIdentification instance;

	    /// <summary>
	    /// Null means the key has not been read yet. An empty result is cached as well, so the
	    /// ioreg/awk pipeline runs at most once per instance.
	    /// </summary>
	    private string macSerialNumberCache = null;
        
        /// <summary>
		/// Privater Konstruktor, um die Instanziierung zu verhindern. Nutzen
		/// Sie die <see cref="Instance"/>-Eigenschaft, um auf die Instanz dieser
		/// Klasse zuzugreifen.
		/// </summary>
		private DeviceIdentification()
		{

		}

		/// <summary>
		/// Gibt die einzige Instanz dieser Klasse zurück
		/// </summary>
		/// <value>Die einzige Instanz dieser Klasse.</value>
		public static DeviceIdentification Instance
		{
			get
			{
				// Created on first access; every later access returns the same object and its
				// cached key.
				if (instance == null)
				{
					instance = new DeviceIdentification();
				}
				return instance;
			}
		}

        #region Public Properties

        /// <summary>
        /// Eindeutiger Gerätename (im FenlaNex Contacter verwendet für die Zuordnung des Gerätes)
        /// </summary>
        public string DeviceKey => GetMacSerialNumber();

        /// <summary>
        /// Betriebssystem (Windows, Android, Ios, Osx)
        /// </summary>
        public string OperatingSystem => "osx";

        /// <summary>
        /// Betriebssystem Version
        /// </summary>
        public string OperatingSystemVersion => GetOperatingSystemVersionReduced();

        /// <summary>
        /// Gerätemodell bzw. Hardwarebezeichnung
        /// </summary>
        public string DeviceModel => "";

        /// <summary>
        /// Gerätename
        /// </summary>
        public string DeviceName => System.Environment.MachineName;

        #endregion

        #region Helper Methods

        /// <summary>
        /// Pulls the fourth field of the IOPlatformUUID line, splitting on double quotes. For a
        /// line `  "IOPlatformUUID" = "ABC-123"` the fields are the indent, IOPlatformUUID, ` = `
        /// and ABC-123, so ABC-123 is returned.
        /// </summary>
        private string GetMacSerialNumber()
        {
            if (macSerialNumberCache == null)
            {
                using (var serialPipe = new NSPipe())
                {
                    NSTask processTask;
                    using (processTask = new NSTask())
                    {
                        processTask.LaunchPath = "/usr/sbin/ioreg";
                        processTask.Arguments = new string[] { "-rd1", "-c", "IOPlatformExpertDevice" };
                        processTask.StandardOutput = serialPipe;

                        // ioreg writes into serialPipe, and awk reads that pipe as its standard
                        // input, so the two processes form a shell-style pipeline.
                        processTask.Launch();

                        using (var awkPipe = new NSPipe())
                        {
                            using (var awkTask = new NSTask())
                            {
                                awkTask.LaunchPath = "/usr/bin/awk";
                                awkTask.Arguments = new string[] { "/IOPlatformUUID/ { split($0, line, \"\\\"\"); printf(\"%s\\n\", line[4]); }" };
                                awkTask.StandardInput = serialPipe;
                                awkTask.StandardOutput = awkPipe;

                                var outputHandle = awkPipe.ReadHandle;

                                awkTask.Launch();

                                // Blocks until awk closes its output, so the whole result is
                                // present before it is decoded.
                                using (var outputData = outputHandle.ReadDataToEndOfFile())
                                {
                                    using (var stringRead = NSString.FromData(outputData, NSStringEncoding.UTF8))
                                    {
                                        // Strips the "\n" that printf appends. If several lines
                                        // matched, their values run together into one string.
                                        macSerialNumberCache = stringRead.ToString().Replace("\n", "");
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // This check runs only in debug builds. A release build returns an empty key
            // unchanged.
            Debug.Assert(!string.IsNullOrWhiteSpace(macSerialNumberCache));

            return macSerialNumberCache;
        }

        /// <summary>
        /// Example: "Version 10.15.7 (Build 19H2)" gives "10.15.7". If the pattern does not match,
        /// the group value is an empty string, and that empty string is returned instead of the
        /// original text.
        /// </summary>
        private string GetOperatingSystemVersionReduced()
        {
            string osVersion = NSProcessInfo.ProcessInfo.OperatingSystemVersionString;

            try
            {
                osVersion = Regex.Match(osVersion, @"^(\bVersion\s{0,})(?<version>.*?(?=\s{0,}\())",
                    RegexOptions.IgnoreCase | RegexOptions.Singleline).Groups["version"].Value;
            }
            catch (Exception e)
            {
                // The unmodified system string is returned only when Regex.Match throws.
                Debug.Fail($"Regex.Match für Version fehlgeschlagen: {e}");
            }

            return osVersion;
        }

        #endregion
	}
}
