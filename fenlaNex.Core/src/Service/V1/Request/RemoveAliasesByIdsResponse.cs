/*
 * Reports the outcome of removing aliases. Status reads Success unless it is set, and
 * RequestNotFound is the only named failure.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class RemoveAliasesByIdsResponse : IStatusCodeResponse<RemoveAliasesByIdsResponse.StatusCode>
    {
        public RemoveAliasesByIdsResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        public enum StatusCode
        {
            Success,
            RequestNotFound,
        }
    }
}
