/*
 * Declares three overloads for fetching text from a URL: with no credentials, with a client
 * certificate, or with a username and password.
 */
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace fenlaNex.Connect.TI.Services.ConnectorCommon
{
    public interface IServiceDirectoryRequester
    {
        Task<string> RequestInformationAsync(string url);
        Task<string> RequestInformationAsync(string url, X509Certificate2 certificate);
        Task<string> RequestInformationAsync(string url, string username, string password);
    }
}
