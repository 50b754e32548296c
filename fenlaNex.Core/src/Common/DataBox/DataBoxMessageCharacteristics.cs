/*
 * Flag set for data box messages; Standalone is the only defined bit.
 */
using System;

namespace fenlaNex.Core.Common.DataBox
{
    [Flags]
    public enum DataBoxMessageCharacteristics
    {
        None = 0,
        Standalone = 1
    }
}
