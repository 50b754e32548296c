using fenlaNex.Core.Api.V2.Request.Authentication;

namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Class containing all informations needed to identify the login to prepare orders.
    /// </summary>
    public class OrderPrepareAuthentication : LoginRequest
    {
        /// <summary>
        /// the ident of the order creator
        /// </summary>
        /// <value>
        /// CreaterIdent
        /// </value>
        public string CreatorIdent { get; set; }

        /// <summary>
        /// the type of the order creator
        /// </summary>
        /// <value>
        /// CreatorType
        /// </value>
        public string CreatorType { get; set; }

        /// <summary>
        /// the friendlyname of the order creater
        /// </summary>
        /// <value>
        /// CreatorFriendlyName
        /// </value>
        public string CreatorFriendlyName { get; set; }
    }
}
