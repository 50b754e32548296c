using System;
using System.Runtime.CompilerServices;

namespace Telvenor.SmartCardManager
{
    /// <summary>
    /// One card reader: connects to the inserted card and exchanges APDUs with it.
    /// </summary>
    public interface ISmartCardManager : IDisposable
    {
        string ReaderName { get; }

        bool IsConnected { get; }

        void Connect();

        void Disconnect();

        /// <summary>The inserted card with its applications, or null when the card is of no known type.</summary>
        ISCard GetCard();

        byte[] GetATR();

        TransmitResult SendAPDU(byte[] cmd, [CallerMemberName] string caller = null);

        TransmitResult SendAPDU(string cmdHex, [CallerMemberName] string caller = null);

        /// <summary>Like SendAPDU, but also fetches outstanding response data (SW 61xx) and repeats on a wrong Le (6Cxx).</summary>
        TransmitResult GetBuffer(byte[] cmd, [CallerMemberName] string caller = null);

        TransmitResult GetBuffer(string cmdHex, [CallerMemberName] string caller = null);

        /// <summary>command is the 4-byte header; le &lt; 0 sends no Le, 0 or 256 asks for up to 256 bytes.</summary>
        TransmitResult SendAPDU(byte[] command, byte[] data, int le, [CallerMemberName] string caller = null);
    }
}
