/*
 * Download view mode for documents: List as the zero default, or Versioned.
 */
namespace fenlaNex.Core.Common.Laboratory
{
    public enum DocumentDownloadViewOptions
    {
        List = 0,
        Versioned = 1
    }
}
