/*
 * Reports the outcome of removing materials. A response left unset shows Success, the zero value,
 * and RequestNotFound is the only named failure.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class RemoveMaterialsByMaterialIdsResponse :
        IStatusCodeResponse<RemoveMaterialsByMaterialIdsResponse.StatusCode>
    {
        public RemoveMaterialsByMaterialIdsResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        public enum StatusCode
        {
            Success,
            RequestNotFound,
        }
    }
}
