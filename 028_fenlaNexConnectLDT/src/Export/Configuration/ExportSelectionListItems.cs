using System.Collections.Generic;
using fenlaNex.Connect.LDT.BL.Processing;
using fenlaNex.Connect.Xdt.Infrastructure.Configuration;

namespace fenlaNex.Connect.LDT.Export.Configuration
{
    public static class ExportSelectionListItems
    {
        /// <summary>
        /// Fixed, read-only list of the three positions a field can take in an exported file, in
        /// this order. Each label matches its enum member name, so changing a member name should
        /// keep the label in step.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<LdtFieldPosition>> FieldPositionItems
            = new List<GenericSelection<LdtFieldPosition>>
                  {
                      new GenericSelection<LdtFieldPosition>(LdtFieldPosition.Header, "Header"),
                      new GenericSelection<LdtFieldPosition>(LdtFieldPosition.Satzart8218, "Satzart8218"),
                      new GenericSelection<LdtFieldPosition>(LdtFieldPosition.Abschluss, "Abschluss")
                  };
    }
}
