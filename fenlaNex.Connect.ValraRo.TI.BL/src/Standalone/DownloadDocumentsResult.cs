/*
 * Bundles downloaded signature documents with a total item count that only this assembly can set.
 */
using fenlaNex.Connect.ValraRo.BL.Services;

namespace fenlaNex.Connect.ValraRo.TI.BL.Standalone
{
    public class DownloadDocumentsResult
    {
        public RemoteSignatureFileSource[] Documents;

        public long TotalItemsCount { get; internal set; } = 0;
    }
}
