/*
 * Lists document formats; NoDocuments has value zero, so it is the default.
 */
namespace fenlaNex.Core.Api.V2.Common
{
    public enum DocumentFormat
    {
        NoDocuments,
        PDF,
        TIFF,
        JPEG,
        PNG,
        EMF,
        TTY,
        XPS,
        PRN,
        TXT,
        ZPL
    }
}
