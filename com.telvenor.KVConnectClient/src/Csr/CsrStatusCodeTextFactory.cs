/*
 * Looks up the display text for a CSR status code in the CsrCodes resources, through the shared
 * Instance.
 */
using Telvenor.Core.Logging;
using System;
using System.Resources;
using System.Text;

namespace com.telvenor.KVConnectClient.Csr
{
    /// <summary>
    /// Fabrik für die Statustexte.
    /// </summary>
    public class CsrStatusCodeTextFactory
    {
        private ILogger Logger = LoggingFactory.GetLogger(typeof(CsrStatusCodeTextFactory));

        
        public CsrStatusCodeTextFactory()
        {
        }
        
        public static CsrStatusCodeTextFactory Instance = new CsrStatusCodeTextFactory();


        
        public string GetString(string code)
        {
            try
            {

                // The resource key is "c" followed by the code, so 902 is looked up as "c902".
                // ResourceManager returns null when the key is missing.
                return CsrCodes.ResourceManager.GetString("c" + code);
            }
            catch (Exception e)
            {
                Logger.Error("Error: Code " + code + " " + e.ToString());
                // A lookup error is logged and yields an empty string instead of an exception.
                return "";
            }
        }

        public string GetString(int code) => GetString(code.ToString());


    }
}
