using System;
using System.IO;
using Microsoft.Win32;

namespace fenlaNex.Connect.Core.Forms
{
    /// <summary>
    /// Supplies the values that identify this Windows computer to the server (Windows twin of
    /// the Mac DeviceIdentification). A single instance is created lazily.
    /// </summary>
    public class DeviceIdentification
    {
        private static DeviceIdentification instance;

        private string deviceKeyCache = null;

        private DeviceIdentification()
        {
        }

        /// <summary>
        /// Gibt die einzige Instanz dieser Klasse zurück
        /// </summary>
        public static DeviceIdentification Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DeviceIdentification();
                }
                return instance;
            }
        }

        /// <summary>
        /// Eindeutiger Gerätename: the Windows MachineGuid; where there is no Windows registry
        /// (Mono on Linux) the machine id of the system.
        /// </summary>
        public string DeviceKey => deviceKeyCache ?? (deviceKeyCache = GetMachineGuid());

        /// <summary>
        /// Betriebssystem (Windows, Android, Ios, Osx)
        /// </summary>
        public string OperatingSystem => "windows";

        public string OperatingSystemVersion => Environment.OSVersion.Version.ToString();

        public string DeviceModel => "";

        public string DeviceName => Environment.MachineName;

        private static string GetMachineGuid()
        {
            using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography"))
            {
                if (key?.GetValue("MachineGuid") is string guid)
                    return guid;
            }
            return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
        }
    }
}
