/*
 * Flag set of the request kinds a laboratory supports; bits combine, so Specialist|Pathology is 5.
 */
using System;

namespace fenlaNex.Core.Common.Laboratory
{
    [Flags]
    public enum RequestSupport
    {
        Unknown = 0,
        Specialist = 1,
        Microbiology = 2,
        Pathology = 4
    }
}
