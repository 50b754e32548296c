using System;
using System.Collections.Generic;
using System.Linq;

namespace fenlaNex.Connect.Core.Structures
{
    /// <summary>
    /// Looks up a programme by its code as written in GDT/LDT fields, without leading zeros ("4" for
    /// Diabetes mellitus Typ 1).
    /// </summary>
    public static class InternalDmpIdentifiers
    {
        public static readonly IReadOnlyDictionary<string, InternalDmpIdentifier> Map = Enum.GetValues(typeof(InternalDmpIdentifier))
            .Cast<InternalDmpIdentifier>()
            .Where(value => value != InternalDmpIdentifier.Unknown)
            .ToDictionary(value => ((int)value).ToString(), value => value);
    }
}
