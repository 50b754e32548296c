using System;
using System.Linq;

namespace Telvenor.SmartCardManager.Utils
{
    public static class SCUtils
    {
        public static string ToHexString(byte[] data) => BitConverter.ToString(data).Replace("-", "");

        /// <summary>Spaces and other non-hex characters are skipped, so "00 A4 04 0C" works.</summary>
        public static byte[] FromHexString(string hex)
        {
            hex = new string(hex.Where(Uri.IsHexDigit).ToArray());
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }
    }
}
