/*
 * Drives one card terminal of a loaded CT-API library. Connect calls CT_init for this terminal
 * number and port, then sends REQUEST ICC to the terminal itself and keeps the ATR it returns.
 * Every later APDU goes through ToCard and CT_data to the card in slot ICC. IsConnected guards
 * Connect and Disconnect, so repeated calls do nothing. Data refuses to send while the reader is
 * disconnected.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using PCSC;
using Telvenor.SmartCardManager.Exceptions;
using Telvenor.SmartCardManager.Utils;

namespace Telvenor.SmartCardManager.CtApi
{
    /// <summary>
    /// One card terminal of a CT-API library. Connect opens the terminal (CT_init) and requests the card in slot
    /// ICC (REQUEST ICC, 20 12); APDUs go to the card with CT_data.
    /// </summary>
    public class CtApiReader : ISmartCardManager
    {
        /// <summary>
        /// CT-API addresses: 1 names the terminal as receiver and 2 the host as sender.
        /// </summary>
        private const byte DadCt = 1;
        private const byte SadHost = 2;
        private readonly CtApiLibrary library;
        private readonly ushort cardTerminalNumber;
        private readonly ushort portNumber;
        private byte[] atr;

        internal CtApiReader(CtApiLibrary library, ushort cardTerminalNumber, ushort portNumber, string name)
        {
            this.library = library;
            this.cardTerminalNumber = cardTerminalNumber;
            this.portNumber = portNumber;
            ReaderName = name;
        }

        /// <summary>The card slot, 1 for the first.</summary>
        public byte ICC { get; set; } = 1;

        public string ReaderName { get; }

        public bool IsConnected { get; private set; }

        public void Connect()
        {
            if (IsConnected) return;
            var error = library.Init(cardTerminalNumber, portNumber);
            if (error != 0)
            {
                throw new SmartcardException($"CT_init: {error}");
            }
            // Set before REQUEST ICC, because Data throws while IsConnected is false. If the
            // request fails, Disconnect clears the flag again and closes the terminal.
            IsConnected = true;
            // REQUEST ICC, P2 = 01: answer with the whole ATR. 62 00 means no card was inserted in time.
            var result = new TransmitResult(Data(DadCt, new byte[] { 0x20, 0x12, ICC, 0x01, 0x00 }));
            // 90 00 and 90 01 both count as a card being present. Any other status, such as 62 00,
            // closes the terminal and reports RemovedCard.
            if (result.SW != 0x9000 && result.SW != 0x9001)
            {
                Disconnect();
                throw new SmartcardException(SCardError.RemovedCard);
            }
            atr = result.Data;
        }

        public void Disconnect()
        {
            if (!IsConnected) return;
            IsConnected = false;
            library.Close(cardTerminalNumber);
        }

        public void Dispose() => Disconnect();

        /// <summary>
        /// Needs a prior Connect: Find sends SELECT commands, and Data throws InvalidHandle when
        /// the reader is not connected.
        /// </summary>
        public ISCard GetCard() => eCard.CardTypes.Find(this);

        public byte[] GetATR()
        {
            // Connects on demand. When already connected, Connect returns at once and the ATR
            // stored by the earlier connect is returned.
            Connect();
            return atr;
        }

        public TransmitResult SendAPDU(byte[] cmd, [CallerMemberName] string caller = null) => new TransmitResult(ToCard(cmd));

        public TransmitResult SendAPDU(string cmdHex, [CallerMemberName] string caller = null) => SendAPDU(SCUtils.FromHexString(cmdHex), caller);

        public TransmitResult GetBuffer(byte[] cmd, [CallerMemberName] string caller = null) => APDUCommandUtils.GetBuffer(ToCard, cmd);

        public TransmitResult GetBuffer(string cmdHex, [CallerMemberName] string caller = null) => GetBuffer(SCUtils.FromHexString(cmdHex), caller);

        public TransmitResult SendAPDU(byte[] command, byte[] data, int le, [CallerMemberName] string caller = null) => SendAPDU(APDUCommandUtils.BuildAPDU(command, data, le), caller);

        // ICC 1 is addressed as 0, ICC n (n >= 2) as n.
        private byte[] ToCard(byte[] cmd) => Data(ICC == 1 ? (byte)0 : ICC, cmd);

        private byte[] Data(byte destination, byte[] cmd)
        {
            if (!IsConnected)
            {
                throw new SmartcardException(SCardError.InvalidHandle);
            }
            // These are copies, because CT_data overwrites both addresses with those of the reply.
            byte dad = destination, sad = SadHost;
            // 65535 bytes is the most a ushort length can report. length tells the library the
            // buffer size and comes back as the count actually written, which Take trims to. For
            // example, a bare 90 00 reply gives length 2 and a 2-byte array.
            var response = new byte[ushort.MaxValue];
            ushort length = (ushort)response.Length;
            var error = library.Data(cardTerminalNumber, ref dad, ref sad, (ushort)cmd.Length, cmd, ref length, response);
            if (error != 0)
            {
                throw new SmartcardException($"CT_data: {error}");
            }
            return response.Take(length).ToArray();
        }
    }
}
