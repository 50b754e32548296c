using System.Linq;

namespace Telvenor.SmartCardManager
{
    /// <summary>
    /// A card response split into its data and the status word.
    /// </summary>
    public class TransmitResult
    {
        public TransmitResult(byte[] response)
        {
            Data = response.Take(response.Length - 2).ToArray();
            SW = (response[response.Length - 2] << 8) | response[response.Length - 1];
        }

        public byte[] Data { get; }

        /// <summary>SW1 SW2, e.g. 0x9000.</summary>
        public int SW { get; }

        public bool IsSuccess => SW == 0x9000;
    }
}
