/*
 * Holds two directory paths as plain settable strings, and nothing here checks them.
 */
using fenlaNex.Connect.CardReader.Infrastructure;

namespace fenlaNex.Connect.ValraRo.BL.Configuration
{
    public class SoldaViaConfig
    {
        public string PathOfUnsignedFiles { get; set; }
        public string PathOfSignedFiles { get; set; }
    }
}
