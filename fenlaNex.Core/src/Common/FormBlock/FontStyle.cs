/*
 * Font style flags; Italic and Bold combine to 3, and None is zero.
 */
using System;

namespace fenlaNex.Core.Common.FormBlock
{
    [Flags]
    public enum FontStyle
    {
        None = 0,
        Italic = 1,
        Bold = 2,
    }
}
