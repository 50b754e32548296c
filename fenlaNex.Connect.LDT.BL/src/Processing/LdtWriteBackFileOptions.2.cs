/*
 * SingleFile stops the export's file-name search at its first candidate.
 */
namespace fenlaNex.Connect.LDT.BL.Processing
{
    public enum LdtWriteBackFileOptions
    {
        PerOrder,
        SingleFile
    }
}
