/*
 * Write-back modes; SingleFile makes the export reuse the first generated file name.
 */
namespace fenlaNex.Connect.LDT.BL.Processing
{
    public enum LdtWriteBackFileOptions
    {
        PerOrder = 0,
        SingleFile = 1
    }
}
