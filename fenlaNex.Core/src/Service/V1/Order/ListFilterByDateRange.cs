/*
 * Bounds a date filter by a nullable Minimum and Maximum, either of which may stay null. Each
 * backing field is hidden from the debugger, so debugger views show only the properties.
 */
using System;
using System.Diagnostics;
using fenlaNex.Core.Common;
using fenlaNex.Core.Components;

namespace fenlaNex.Core.Service.V1.Order
{
    public class ListFilterByDateRange
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime? _minimum;
        public DateTime? Minimum { get => _minimum; set => _minimum = value; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime? _maximum;
        public DateTime? Maximum { get => _maximum; set => _maximum = value; }
    }
}
