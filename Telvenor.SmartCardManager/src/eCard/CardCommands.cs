using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Telvenor.SmartCardManager.Exceptions;

namespace Telvenor.SmartCardManager.eCard
{
    /// <summary>
    /// The ISO 7816-4 commands the card applications share (gemSpec_COS).
    /// </summary>
    internal static class CardCommands
    {
        /// <summary>SELECT by AID, no response data: 00 A4 04 0C Lc AID.</summary>
        public static bool Select(ISmartCardManager reader, byte[] aid)
        {
            return reader.SendAPDU(new byte[] { 0x00, 0xA4, 0x04, 0x0C }, aid, -1).IsSuccess;
        }

        public static void SelectOrThrow(ISmartCardManager reader, byte[] aid)
        {
            if (!Select(reader, aid))
            {
                throw new SmartcardException("Anwendung " + Utils.SCUtils.ToHexString(aid) + " nicht gefunden");
            }
        }

        /// <summary>
        /// READ BINARY of length bytes from offset, in pieces of up to 256 bytes. With sfi &gt; 0 the first
        /// command selects the EF by its short file identifier (P1 = 80 | SFI, P2 = offset, so offset &lt; 256);
        /// later commands read the current EF at a 15-bit offset. A file that ends early gives fewer bytes.
        /// </summary>
        public static byte[] ReadBinary(ISmartCardManager reader, int sfi, int offset, int length)
        {
            var data = new List<byte>();
            while (data.Count < length)
            {
                int position = offset + data.Count;
                int le = System.Math.Min(length - data.Count, 256);
                var header = sfi > 0 && data.Count == 0
                    ? new byte[] { 0x00, 0xB0, (byte)(0x80 | sfi), (byte)position }
                    : new byte[] { 0x00, 0xB0, (byte)(position >> 8), (byte)position };
                var result = reader.GetBuffer(Utils.APDUCommandUtils.BuildAPDU(header, null, le));
                if (!result.IsSuccess && result.SW != 0x6282)
                {
                    throw new SmartcardException($"READ BINARY: {result.SW:X4}");
                }
                data.AddRange(result.Data);
                if (result.SW == 0x6282 || result.Data.Length == 0)
                {
                    break;
                }
            }
            return data.ToArray();
        }

        public static byte[] Gunzip(byte[] data)
        {
            using (var input = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                input.CopyTo(output);
                return output.ToArray();
            }
        }

        /// <summary>Format-2 PIN block: '2' | length, the digits as BCD nibbles, padded with 'F' to 8 bytes.</summary>
        public static byte[] Format2PinBlock(string pin)
        {
            if (pin == null || pin.Length < 4 || pin.Length > 12 || !System.Linq.Enumerable.All(pin, char.IsDigit))
            {
                throw new SmartcardException("Die PIN muss aus 4 bis 12 Ziffern bestehen.");
            }
            var block = new byte[] { (byte)(0x20 | pin.Length), 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
            for (int i = 0; i < pin.Length; i++)
            {
                int shift = i % 2 == 0 ? 4 : 0;
                block[1 + i / 2] = (byte)((block[1 + i / 2] & ~(0x0F << shift)) | ((pin[i] - '0') << shift));
            }
            return block;
        }
    }
}
