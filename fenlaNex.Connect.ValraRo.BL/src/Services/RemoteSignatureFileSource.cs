/*
 * Supplies a signature input from a server document identified by Id, fetched through the
 * RestCoreFramework passed in. CopyContentTo writes the fetched bytes into the caller's stream and
 * returns true. On a WebException it returns false, and when the server answered Not Found or Gone
 * it first reports the document to the server as not allowed for signing.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using DocumentFeedbackInfo = fenlaNex.Core.Api.V2.Request.Order.SoldaviaDocumentSigningFeedbackRequest.DocumentFeedbackInfo;
using fenlaNex.Core.Common.PrintedDocument;
using fenlaNex.Core.Rest;

namespace fenlaNex.Connect.ValraRo.BL.Services
{
    public class RemoteSignatureFileSource : ISignatureFileSource
    {
        public int Id { get; }
        public string Name { get; }
        public string SoldaViaType { get; set; }
        public string KvConnectAddress { get; set; }
        public string KimAddress { get; set; }
        RestCoreFramework Core { get; }

        public RemoteSignatureFileSource(RestCoreFramework core, int id, string fileName)
        {
            this.Core = core ?? throw new ArgumentNullException(nameof(core));
            Id = id;
            // Name keeps only the bare file name, e.g. "12345.pdf" becomes "12345".
            Name = Path.GetFileNameWithoutExtension(fileName ?? throw new ArgumentNullException(nameof(fileName)));
        }


        public async Task<bool> CopyContentTo(Stream destinationStream, CancellationToken cancellationToken = default)
        {
            try
            {
                var fetchResult = await Core.Order.FetchDocumentAsync(Id, cancellationToken);
                await destinationStream.WriteAsync(fetchResult.Document, 0, fetchResult.Document.Length, cancellationToken);
            }
            catch (WebException ex)
            {
                // Only Not Found and Gone trigger the feedback call; other web errors just return
                // false, and exceptions of other types propagate.
                if (ex.Status == WebExceptionStatus.ProtocolError && (((ex.Response as HttpWebResponse).StatusCode == HttpStatusCode.NotFound) || ((ex.Response as HttpWebResponse).StatusCode == HttpStatusCode.Gone)))
                {
                    var feedbackInfo = new DocumentFeedbackInfo
                    {
                        DocumentId = Id,
                        SigningStatus = SigningStatus.SigningNotAllowed
                    };
                    await Core.Order.SoldaviaDocumentSigningFeedbackAsync(new DocumentFeedbackInfo[] { feedbackInfo }, cancellationToken);
                }

                return false;
            }
            
            return true;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
