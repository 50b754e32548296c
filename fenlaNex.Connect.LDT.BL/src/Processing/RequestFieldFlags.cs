/*
 * Combinable request-field flags; None means neither bit is set.
 */
using System;

namespace fenlaNex.Connect.LDT.BL.Processing
{
    [Flags]
    public enum RequestFieldFlags
    {
        None = 0,
        FK4205 = 0x1,
        FK8410_8411 = 0x2
    }
}
