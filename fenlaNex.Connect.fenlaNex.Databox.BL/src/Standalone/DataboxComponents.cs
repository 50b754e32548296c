/*
 * Holds the component identifier strings for the data box and its LDT3 variant.
 */
namespace fenlaNex.Connect.fenlaNex.Databox.BL.Standalone;
public static class DataboxComponents
{
    public const string Fenlanex_Databox = "fenlanex_databox";
    public const string Fenlanex_Databox_Ldt3 = "fenlanex_databox_ldt3";
}
