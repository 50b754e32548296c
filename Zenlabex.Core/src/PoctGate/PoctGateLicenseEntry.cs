using System;
using System.Collections.Generic;

namespace Zenlabex.Core.PoctGate
{
    /// <summary>
    /// Represents a POCT Gate license entry, which is nested in an <see cref="PoctGateLicense" />.
    /// </summary>
    [Serializable]
    public class PoctGateLicenseEntry
    {
        /// <summary>
        /// Entry id.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Expiration date.
        /// </summary>
        public DateTime ExpirationDate { get; set; }

        /// <summary>
        /// License type.
        /// </summary>
        public LicenseType LicenseType { get; set; }

        /// <summary>
        /// License module for constraint control.
        /// </summary>
        public PoctGateModule Module { get; set; }

        /// <summary>
        /// License plugins for constraint control.
        /// </summary>
        public IList<PoctGatePlugin> Plugins { get; set; }

        /// <summary>
        /// License process for constraint control.
        /// </summary>
        public LicenseProcess LicenseProcess { get; set; }

        /// <summary>
        /// License constraints.
        /// </summary>
        public IList<Constraint> Constrains { get; set; }

        /// <summary>
        /// Defines the remembrance time, which means time till the license does not show a warning again.
        /// </summary>
        public TimeSpan RemembranceTime {get; set;} = TimeSpan.FromDays(7);

        /// <summary>
        /// Defines the grace period, which means the trial period after license is expired.
        /// </summary>
        public TimeSpan GracePeriod {get; set;} = TimeSpan.FromDays(14);

        /// <summary>
        /// Creates an instance of POCT Gate license entry.
        /// </summary>
        public PoctGateLicenseEntry()
        {
            // RemembranceTime (7 days) and GracePeriod (14 days) are already set by their
            // initializers before this body runs. Plugins starts with None rather than empty, so a
            // module is licensed without any plugin.
            Plugins = new List<PoctGatePlugin> { PoctGatePlugin.None };
            // Empty means the entry has no constraints; the list is never null after construction.
            Constrains = new List<Constraint>();
        }
    }
}
