/*
 * Adapts a CmsSignService to iText's external signature container. Sign hands the stream of bytes
 * to be signed to the service and returns its result as the signature contents.
 * ModifySigningDictionary leaves the dictionary untouched.
 */
using iText.Kernel.Pdf;
using iText.Signatures;
using System.IO;
using Telvenor.Core.Security.Service;

namespace Telvenor.Core.PDF.Signatur
{
    public class PdfExternalSignaturContainer : IExternalSignatureContainer
    {
        private CmsSignService signService;

        public PdfExternalSignaturContainer ( CmsSignService signService)
         {
             this.signService = signService;
         }

        public byte[] Sign(Stream data)
        {
            return signService.Sign(data);
        }

        public void ModifySigningDictionary(PdfDictionary signDic)
        {
        }
    }
}
