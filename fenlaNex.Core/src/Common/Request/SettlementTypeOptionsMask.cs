/*
 * Flags as powers of two, so options combine by OR, for example Ebm | PrivateLg = 4 + 16 = 20.
 */
using System;

namespace fenlaNex.Core.Common.Request
{
    [Flags]
    // ReSharper disable once UnusedMember.Global
    public enum SettlementTypeOptionsMask
    {
        None = 0,
        HealthInsuranceLg = 1,
        HzvContractComplexService = 2,
        Ebm = 4,
        IgelInPrivateLg = 8,
        PrivateLg = 16,
        PrivateGoae = 32,
        EbmPreventive = 64
    }
}
