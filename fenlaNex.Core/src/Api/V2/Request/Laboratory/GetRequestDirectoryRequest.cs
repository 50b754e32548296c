using fenlaNex.Core.Api.V2.Request.Authentication;

namespace fenlaNex.Core.Api.V2.Request.Laboratory
{
    /// <summary>
    /// Shared paging and search fields for the token-based and credential-based directory queries.
    /// </summary>
    public class GetRequestDirectoryRequestBasis
    {
        /// <summary>
        /// Laboratory whose request directory is queried.
        /// </summary>
        public int LaboratoryId { get; set; }
        /// <summary>
        /// Number of entries to skip; null leaves paging to the service.
        /// </summary>
        public int? SkipRequests { get; set;}
        /// <summary>
        /// Maximum number of entries to return; null leaves the count to the service.
        /// </summary>
        public int? RequestCount { get; set; }
        /// <summary>
        /// Search text for the directory entries.
        /// </summary>
        public string Query { get; set; }
    }

    /// <summary>
    /// Anfragestruktur der Methode um das Untersuchungsverzeichnis eines Labors abzufragen.
    /// </summary>
    public class GetRequestDirectoryRequest : GetRequestDirectoryRequestBasis
    {
        /// <summary>
        /// Token zur Erkennung des anfragenden Benutzers.
        /// </summary>
        public string Token { get; set; }
    }

    /// <summary>
    /// Anfragestruktur der Methode um das Untersuchungsverzeichnis eines Labors abzufragen.
    /// </summary>
    public class GetRequestDirectoryRequestExternal : GetRequestDirectoryRequestBasis
    {
        /// <summary>
        /// Login credentials.
        /// </summary>
        public LoginRequest Authentication { get; set; }
    }
    
    /// <summary>
    /// Shared base of the detail queries; RequestId names the single request whose details are
    /// fetched.
    /// </summary>
    public class GetRequestDirectoryRequestDetailsRequestBsais
    {
        /// <summary>
        /// Id of the request whose details are fetched.
        /// </summary>
        public int RequestId { get; set; }
    }

    /// <summary>
    /// Anfragestruktur der Methode um die Details einer Untersuchung abzufragen.
    /// </summary>
    public class GetRequestDirectoryRequestDetailsRequest : GetRequestDirectoryRequestDetailsRequestBsais
    {
        /// <summary>
        /// Token zur Erkennung des anfragenden Benutzers.
        /// </summary>
        public string Token { get; set; }
    }

    /// <summary>
    /// Anfragestruktur der Methode um die Details einer Untersuchung abzufragen.
    /// </summary>
    public class GetRequestDirectoryRequestDetailsRequestExternal : GetRequestDirectoryRequestDetailsRequestBsais
    {
        /// <summary>
        /// Login credentials.
        /// </summary>
        public LoginRequest Authentication { get; set; }
    }

    /// <summary>
    /// Detail query by ident instead of id; the ident alone is not enough, the laboratory id is
    /// sent with it.
    /// </summary>
    public class GetRequestDirectoryRequestDetailsRequestByIdent
    {
        /// <summary>
        /// Token zur Erkennung des anfragenden Benutzers.
        /// </summary>
        public string Token { get; set; }
        
        /// <summary>
        /// Request ident, looked up within LaboratoryId.
        /// </summary>
        public string Ident { get; set; }

        /// <summary>
        /// Laboratory in which Ident is looked up.
        /// </summary>
        public int LaboratoryId { get; set; }
    }
}
