/*
 * Reports the outcome of adding aliases. Success is the enum's zero value, so Status reads Success
 * until something sets it, and RequestNotFound has to be assigned explicitly.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class AddAliasesResponse : IStatusCodeResponse<AddAliasesResponse.StatusCode>
    {
        public AddAliasesResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        public enum StatusCode
        {
            Success,
            RequestNotFound,
        }
    }
}
