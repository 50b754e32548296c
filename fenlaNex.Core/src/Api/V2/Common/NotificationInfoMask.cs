/*
 * Bit flags choosing which unread counts to fetch; each member is one bit: 1, 2, 4 and 8.
 */
using System;

namespace fenlaNex.Core.Api.V2.Common
{
    [Flags]
    public enum NotificationInfoMask
    {
        None = 0,
        CountOfUnreadPathologicalResults = 1 << 0,
        CountOfUnreadUrgentResults = 1 << 1,
        CountOfUnreadNormalResults = 1 << 2,
        CountOfUnreadTotal = 1 << 3,
    }
}
