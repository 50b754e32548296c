/*
 * Describes one serializable license constraint: its type, warning and limit thresholds, and
 * actions for each; limit actions default to a single LockLicense entry.
 */
using System;
using System.Collections.Generic;

namespace Zenlabex.Core.PoctGate
{
    [Serializable]
    public class Constraint
    {
        public ConstraintType Type { get; set; }

        public string StateEvaluatedIn { get; set; }

        public double WarningValue { get; set; }

        public double LimitValue { get; set; }

        public IList<WarnAction> WarnActions { get; set; }

        public IList<LimitAction> LimitActions { get; set; } = new List<LimitAction> { LimitAction.LockLicense };
    }
}
