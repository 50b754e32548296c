using fenlaNex.Core.Api.V2.Request.Authentication;
using System.Collections.Generic;

namespace fenlaNex.Core.Api.V2.Request.Result
{
    /// <summary>
    /// Class containing all informations needed to identify the login to export result confirmations.
    /// </summary>
    public class ExportResultConfirmationsRequest
    {
        /// <summary>
        /// Gets or sets the login.
        /// </summary>
        /// <value>
        /// The login.
        /// </value>
        public LoginRequest Authentication { get; set; }

        /// <summary>
        /// Gets or sets the laboratories that has to be performed.
        /// </summary>
        /// <value>
        /// The list of labIds.
        /// </value>
        public List<int> LaboratoryIdList { get; set; }
    }
}
