/*
 * Two import kinds, File and Path; an unset value is File.
 */
namespace fenlaNex.Connect.LDT.BL.Import
{
    public enum ImportType
    {
        File,
        Path
    }
}
