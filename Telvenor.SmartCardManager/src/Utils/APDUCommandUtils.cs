using System;
using System.Collections.Generic;
using System.Linq;
using PCSC;
using Telvenor.SmartCardManager.Exceptions;

namespace Telvenor.SmartCardManager.Utils
{
    /// <summary>
    /// Builds command APDUs (ISO 7816-4) and exchanges them with a PC/SC reader or any other transmit function.
    /// </summary>
    public static class APDUCommandUtils
    {
        public static TransmitResult SendAPDU(ISCardReader reader, byte[] cmd) => new TransmitResult(Transmit(reader, cmd));

        public static TransmitResult SendAPDU(ISCardReader reader, string cmdHex) => SendAPDU(reader, SCUtils.FromHexString(cmdHex));

        public static TransmitResult SendAPDU(ISCardReader reader, byte[] command, byte[] data, int le) => SendAPDU(reader, BuildAPDU(command, data, le));

        public static TransmitResult GetBuffer(ISCardReader reader, byte[] cmd) => GetBuffer(c => Transmit(reader, c), cmd);

        public static TransmitResult GetBuffer(ISCardReader reader, string cmdHex) => GetBuffer(reader, SCUtils.FromHexString(cmdHex));

        /// <summary>
        /// Sends cmd; on SW 6Cxx it repeats cmd with Le = xx, and while the card answers 61xx it collects the
        /// rest with GET RESPONSE.
        /// </summary>
        public static TransmitResult GetBuffer(Func<byte[], byte[]> transmit, byte[] cmd)
        {
            var result = new TransmitResult(transmit(cmd));
            if ((result.SW >> 8) == 0x6C)
            {
                // 6Cxx only answers a command that carries Le, so Le is the last byte.
                var repeated = (byte[])cmd.Clone();
                repeated[repeated.Length - 1] = (byte)result.SW;
                result = new TransmitResult(transmit(repeated));
            }
            var data = new List<byte>(result.Data);
            while ((result.SW >> 8) == 0x61)
            {
                result = new TransmitResult(transmit(new byte[] { 0x00, 0xC0, 0x00, 0x00, (byte)result.SW }));
                data.AddRange(result.Data);
            }
            return new TransmitResult(data.Concat(new[] { (byte)(result.SW >> 8), (byte)result.SW }).ToArray());
        }

        /// <summary>
        /// header (CLA INS P1 P2) + Lc + data + Le. le &lt; 0: no Le; 0 or 256: Le '00'; above 256, or data longer
        /// than 255 bytes: extended length.
        /// </summary>
        public static byte[] BuildAPDU(byte[] header, byte[] data, int le)
        {
            data = data ?? new byte[0];
            bool extended = data.Length > 255 || le > 256;
            var apdu = new List<byte>(header.Take(4));
            if (data.Length > 0)
            {
                apdu.AddRange(extended ? new byte[] { 0, (byte)(data.Length >> 8), (byte)data.Length } : new[] { (byte)data.Length });
                apdu.AddRange(data);
            }
            if (le >= 0)
            {
                if (extended && data.Length == 0) apdu.Add(0);
                apdu.AddRange(extended ? new[] { (byte)(le >> 8), (byte)le } : new[] { (byte)le });
            }
            return apdu.ToArray();
        }

        private static byte[] Transmit(ISCardReader reader, byte[] cmd)
        {
            var receiveBuffer = new byte[65538];
            var error = reader.Transmit(cmd, ref receiveBuffer);
            if (error != SCardError.Success)
            {
                throw new SmartcardException(error);
            }
            return receiveBuffer;
        }
    }
}
