/*
 * Filter flags as powers of two, for example Sender | Test = 5 combines both.
 */
using System;

namespace fenlaNex.Core.Common.Result
{
    [Flags]
    public enum ResultListFilterOptions
    {
        // ReSharper disable once UnusedMember.Global
        None = 0,
        Sender = 1,
        Material = 2,
        Test = 4,
        Laboratory = 8
    }
}
