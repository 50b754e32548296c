/*
 * Flags enum: EBM and GOA are separate bits, so 3 means both.
 */
using System;

namespace fenlaNex.Core.Common.Request
{
    [Flags]
    public enum ParameterTypeMask
    {
        None = 0,
        EBM = 1,
        GOA = 2
    }
}
