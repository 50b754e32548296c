/*
 * Holds two directory paths as settings: one for unsigned files and one for signed files.
 */
namespace fenlaNex.Connect.KVConnect.BL.Configuration
{
    public class SoldaViaConfig
    {
        public string PathOfUnsignedFiles { get; set; }
        public string PathOfSignedFiles { get; set; }
    }
}
