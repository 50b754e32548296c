/*
 * Distinguishes the two LDT format versions, V2 and V3.
 */
namespace fenlaNex.Connect.fenlaNex.Databox.BL.Processing.Merge;
public enum LdtVersion
{
    V2,
    V3
}
