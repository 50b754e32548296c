/*
 * Loads an X509Certificate2 from a file, with an optional password for protected files. Any error
 * from the constructor propagates to the caller unchanged.
 */
using System.Security.Cryptography.X509Certificates;
using log4net;

namespace fenlaNex.Connect.TI.Services
{
    public static class CertificateProvider
    {
        static readonly ILog Log = LogManager.GetLogger(typeof(CertificateProvider));

        public static X509Certificate2 LoadFromFile(string filePath)
        {
            return new X509Certificate2(filePath);
        }

        public static X509Certificate2 LoadFromFile(string filePath, string password)
        {
            return new X509Certificate2(filePath, password);
        }
    }
}
