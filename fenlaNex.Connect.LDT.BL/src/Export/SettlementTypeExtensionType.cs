/*
 * Prefix or suffix choice, saved by member name in the export configuration.
 */
namespace fenlaNex.Connect.LDT.BL.Export
{
    public enum SettlementTypeExtensionType
    {
        Prefix,
        Suffix
    }
}
