/*
 * Configures one GDT attachment value copied into LDT output, with optional target field, prefix
 * and suffix; defaults to the 8218 record.
 */
namespace fenlaNex.Connect.LDT.BL.Processing
{
    public class SourceExportField
    {
        public string SourceField { get; set; }
        public string TargetField { get; set; }
        public string Prefix { get; set; }
        public string Suffix { get; set; }

        public LdtFieldPosition Position { get; set; } = LdtFieldPosition.Satzart8218;
    }
}
