using fenlaNex.Connect.KVConnect.BL.Models;
using System.IO;
using System.Linq;

namespace fenlaNex.Connect.KVConnect.BL.Standalone.Configuration
{
    /// <summary>
    /// One scheduled job of a KV-Connect user, stored with the user's configuration.
    /// </summary>
    public class JobConfig
    {
        public string Name { get; set; }

        public JobTypes Type { get; set; }

        public bool Active { get; set; }

        /// <summary>
        /// Minutes between two runs.
        /// </summary>
        public int Minutes { get; set; } = 60;

        /// <summary>
        /// KV-Connect address of the other side, e.g. the lab that is asked for results.
        /// </summary>
        public string From { get; set; }

        public string OutputPath { get; set; }

        /// <summary>
        /// The folder holding this job's run files: "Jobs/&lt;job name&gt;" below the user's inbox archive
        /// (which lists only its top-level files). Characters not allowed in file names become "_".
        /// </summary>
        public string GetOrCreateRunFolder(KVCUserConfig userConfig)
        {
            string name = new string((Name ?? "").Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c).ToArray());
            string folder = Path.Combine(userConfig.InboxPath, "Jobs", name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        public override string ToString() => Name ?? base.ToString();
    }
}
