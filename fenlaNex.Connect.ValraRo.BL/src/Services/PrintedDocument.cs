/*
 * Declares the card reader kinds and the contract for a signable file source: a name, a settable
 * type string and an asynchronous copy of its content into a given stream.
 */
using System;
using System.Threading.Tasks;
using fenlaNex.Core.Rest;
using System.Collections.Concurrent;
using System.IO;
using fenlaNex.Connect.CardReader.Infrastructure;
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
		string Name { get; }
        string SoldaViaType { get; set; }

		/// <summary>
		/// The signing worker waits on this synchronously, discards the result and rewinds the
		/// stream afterwards.
		/// </summary>
		Task<bool> CopyContentTo(Stream destinationStream, CancellationToken cancellationToken = default);
    }
}
