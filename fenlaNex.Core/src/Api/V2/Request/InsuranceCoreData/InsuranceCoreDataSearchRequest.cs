/*
 * Insurance core data search carrying a session token and a query string.
 */
namespace fenlaNex.Core.Api.V2.Request.InsuranceCoreData
{
    public class InsuranceCoreDataSearchRequest
    {
        public string Token { get; set; }

        public string Query { get; set; }
    }
}
