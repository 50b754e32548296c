// Stand-in for pcsc-sharp (NuGet package "PCSC", not served here): only the members that
// Telvenor.SmartCardManager(.PCSC) and the plugins call. Instead of winscard / pcsc-lite it talks to software
// readers: the environment variable SOFTWARE_CARD_READERS names a folder, each sub-folder is one reader
// (its name is the reader name) and the card in it is a SoftwareCardReader.SoftwareCard folder.
// Without the variable (or folder) Establish fails with NoService, as when no PC/SC service runs.
using System;
using System.IO;
using System.Linq;
using PCSC.Exceptions;
using PCSC.Utils;
using SoftwareCardReader;

namespace PCSC
{
    public enum SCardScope { User = 0, Terminal = 1, System = 2 }

    public enum SCardShareMode { Exclusive = 1, Shared = 2, Direct = 3 }

    [Flags]
    public enum SCardProtocol { Unset = 0, T0 = 1, T1 = 2, Raw = 4, Any = T0 | T1 }

    public enum SCardReaderDisposition { Leave = 0, Reset = 1, Unpower = 2, Eject = 3 }

    public enum SCardAttribute { AtrString = 0x00090303 }

    public enum SCardError
    {
        Success = 0,
        InvalidHandle = unchecked((int)0x80100003),
        UnknownReader = unchecked((int)0x80100009),
        NoService = unchecked((int)0x8010001D),
        UnresponsiveCard = unchecked((int)0x80100066),
        RemovedCard = unchecked((int)0x80100069),
    }

    public interface IContextFactory
    {
        ISCardContext Establish(SCardScope scope);
    }

    public class ContextFactory : IContextFactory
    {
        public static IContextFactory Instance { get; } = new ContextFactory();

        public ISCardContext Establish(SCardScope scope)
        {
            var context = new SCardContext();
            context.Establish(scope);
            return context;
        }
    }

    public interface ISCardContext : IDisposable
    {
        void Establish(SCardScope scope);
        void Release();
        bool IsValid();
        string[] GetReaders();
    }

    internal class SCardContext : ISCardContext
    {
        internal string Root { get; private set; }

        public void Establish(SCardScope scope)
        {
            // Unlike pcsc-sharp, which passes the scope to SCardEstablishContext, this stub
            // ignores it and only checks that the reader folder exists.
            var root = Environment.GetEnvironmentVariable("SOFTWARE_CARD_READERS");
            if (string.IsNullOrEmpty(root) || !Directory.Exists(root))
            {
                throw new NoServiceException(SCardError.NoService);
            }
            Root = root;
        }

        public void Release() => Root = null;

        public bool IsValid() => Root != null;

        public string[] GetReaders()
        {
            if (!IsValid()) throw new PCSCException(SCardError.InvalidHandle);
            return Directory.GetDirectories(Root).Select(Path.GetFileName).OrderBy(x => x, StringComparer.Ordinal).ToArray();
        }

        public void Dispose() => Release();
    }

    public interface ISCardReader : IDisposable
    {
        ISCardContext CurrentContext { get; }
        bool IsConnected { get; }
        SCardError Connect(string readerName, SCardShareMode mode, SCardProtocol preferredProtocol);
        SCardError Reconnect(SCardShareMode mode, SCardProtocol preferredProtocol, SCardReaderDisposition initialExecution);
        SCardError Disconnect(SCardReaderDisposition disconnectExecution);
        SCardError EndTransaction(SCardReaderDisposition disposition);
        SCardError GetAttrib(SCardAttribute attributeId, out byte[] attribute);
        SCardError Transmit(byte[] sendBuffer, ref byte[] receiveBuffer);
    }

    public class SCardReader : ISCardReader
    {
        private string folder;
        private SoftwareCard card;

        public SCardReader(ISCardContext context)
        {
            CurrentContext = context;
        }

        public ISCardContext CurrentContext { get; }

        public bool IsConnected => card != null;

        public SCardError Connect(string readerName, SCardShareMode mode, SCardProtocol preferredProtocol)
        {
            // Share mode and preferred protocol are ignored here, so no protocol is negotiated;
            // the real class hands both to SCardConnect.
            var context = CurrentContext as SCardContext;
            if (context == null || !context.IsValid()) return SCardError.InvalidHandle;
            var path = Path.Combine(context.Root, readerName);
            if (!Directory.Exists(path)) return SCardError.UnknownReader;
            // Like winscard, a shared connect to a reader without a card reports a removed card.
            card = SoftwareCard.Open(path);
            if (card == null) return SCardError.RemovedCard;
            folder = path;
            return SCardError.Success;
        }

        public SCardError Reconnect(SCardShareMode mode, SCardProtocol preferredProtocol, SCardReaderDisposition initialExecution)
        {
            var error = Present();
            // Mode and protocol are ignored, and Reset, Unpower and Eject all just reset the
            // software card.
            if (error == SCardError.Success && initialExecution != SCardReaderDisposition.Leave) card.Reset();
            return error;
        }

        public SCardError Disconnect(SCardReaderDisposition disconnectExecution)
        {
            // The disposition is ignored: the card is simply dropped, with no reset or power-down.
            if (card == null) return SCardError.InvalidHandle;
            card = null;
            return SCardError.Success;
        }

        /// <summary>
        /// No transaction is tracked in this stub; this only checks that a card is connected and
        /// ignores the disposition.
        /// </summary>
        public SCardError EndTransaction(SCardReaderDisposition disposition) => card == null ? SCardError.InvalidHandle : SCardError.Success;

        public SCardError GetAttrib(SCardAttribute attributeId, out byte[] attribute)
        {
            // attributeId is ignored: whatever attribute is asked for, this stub returns the
            // card's ATR.
            var error = Present();
            attribute = error == SCardError.Success ? card.Atr : null;
            return error;
        }

        public SCardError Transmit(byte[] sendBuffer, ref byte[] receiveBuffer)
        {
            var error = Present();
            if (error == SCardError.Success) receiveBuffer = card.Transmit(sendBuffer);
            return error;
        }

        private SCardError Present()
        {
            if (card == null) return SCardError.InvalidHandle;
            return SoftwareCard.IsInserted(folder) ? SCardError.Success : SCardError.RemovedCard;
        }

        public void Dispose() => card = null;
    }
}

namespace PCSC.Exceptions
{
    public class PCSCException : Exception
    {
        public PCSCException(SCardError error) : base(SCardHelper.StringifyError(error))
        {
            SCardError = error;
        }

        public SCardError SCardError { get; }
    }

    public class NoServiceException : PCSCException
    {
        public NoServiceException(SCardError error) : base(error) { }
    }
}

namespace PCSC.Utils
{
    public static class SCardHelper
    {
        public static string StringifyError(SCardError error) => error.ToString();
    }
}
