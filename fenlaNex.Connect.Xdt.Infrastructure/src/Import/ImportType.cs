/*
 * Enumerates two import kinds, File and Path.
 */
namespace fenlaNex.Connect.Xdt.Infrastructure.Import
{
    public enum ImportType
    {
        File,
        Path
    }
}
