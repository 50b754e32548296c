using System;
using System.Collections.Generic;

namespace Zenlabex.Core.PoctGate
{
    /// <summary>
    /// Represents a POCT Gate license, inherited by an <see cref="License" />.
    /// </summary>
    [Serializable]
    public class PoctGateLicense : License
    {
        /// <summary>
        /// License hash.
        /// </summary>
        public string LicenseHash { get; set; }

        /// <summary>
        /// Defines if an online activation is required for the license.
        /// </summary>
        public bool RequiredOnline { get; set; }

        /// <summary>
        /// Defines number of allowed stations.
        /// </summary>
        public int AllowedStations { get; set; }

        /// <summary>
        /// List of license entities.
        /// </summary>
        public IList<PoctGateLicenseEntry> Components { get; set; }

        /// <summary>
        /// Creates a POCT Gate license instance.
        /// </summary>
        public PoctGateLicense()
        {
            // This Components property hides License.Components. Code holding the object as
            // License still sees the base string list, which stays a separate empty list.
            Components = new List<PoctGateLicenseEntry>();
        }
    }
}
