/*
 * Lists two import kinds, File and Path, as plain enum values.
 */
namespace fenlaNex.Connect.Xdt.Infrastructure.Import;

public enum ImportType
{
    File,
    Path
}
