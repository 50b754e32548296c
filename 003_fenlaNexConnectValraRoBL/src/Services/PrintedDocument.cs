using System;
using System.Threading.Tasks;
using fenlaNex.Core.Api.V2.Request.Archive;
using fenlaNex.Core.Rest;
using System.Collections.Concurrent;
using System.IO;
using fenlaNex.Connect.CardReader.Infrastructure;
using fenlaNex.Core.Service.V1.Support;
using System.IO.Compression;
using System.Threading;

namespace fenlaNex.Connect.ValraRo.BL.Services
{
    public enum CardReaderType
    {
        None,
        PCSC,
        CTAPI
    }

    public interface ISignatureFileSource
	{
		/// <summary>
		/// Both sources return the file name without its extension.
		/// </summary>
		string Name { get; }
        string SoldaViaType { get; set; }

		/// <summary>
		/// The shown sources always return true; failures surface as exceptions.
		/// </summary>
		Task<bool> CopyContentTo(Stream destinationStream, CancellationToken cancellationToken);
    }

    public class RemoteSignatureFileSource: ISignatureFileSource
	{
		private RestCoreFramework _RestApi { get; }
		public int Id { get; }
		public string Name { get; }
        public string KvConnectAddress { get; set; }
        public string KimAddress { get; set; }
        public string SoldaViaType { get; set; }

        public RemoteSignatureFileSource(RestCoreFramework restApi, int id, string fileName)
        {
            this._RestApi = restApi;
            this.Id = id;
            this.Name = Path.GetFileNameWithoutExtension(fileName);
        }

        public async Task<bool> CopyContentTo(Stream destinationStream, CancellationToken cancellationToken)
        {
            // The whole document is loaded into memory before it is copied.
            byte[] signedDocument = await this._RestApi.Order.GetUnsignedSoldaviaDocumentContentAsync(this.Id, cancellationToken);
            using (MemoryStream memory = new MemoryStream(signedDocument))
                await memory.CopyToAsync(destinationStream, 81920, cancellationToken);

            return true;
        }
    }

    public class LocalSignatureFileSource : ISignatureFileSource
    {
        public string FilePath { get; }

        public string Name { get; }

        public string SoldaViaType { get; set; }

        public LocalSignatureFileSource(string filepath)
        {
            FilePath = filepath;
            Name = System.IO.Path.GetFileNameWithoutExtension(filepath);
        }

        public async Task<bool> CopyContentTo(Stream destinationStream, CancellationToken cancellationToken)
        {
            // FileShare.Read lets other readers open the file during the copy but keeps writers
            // out.
            using (FileStream fileStream = new FileStream(this.FilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                await fileStream.CopyToAsync(destinationStream, 81920, cancellationToken);

            return true;
        }
    }
}
