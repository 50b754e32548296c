/*
 * Choice between Prefix and Suffix, stored by member name; the plugin defaults to Suffix.
 */
namespace fenlaNex.Connect.LDT.BL.Export
{
    public enum SettlementTypeExtensionType
    {
        Prefix,
        Suffix
    }
}
