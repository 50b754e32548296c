/*
 * Reports the outcome of removing a request from materials. Success is the zero default, and
 * RequestNotFound is the only named failure.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class RemoveFromMaterialsByIdResponse : IStatusCodeResponse<RemoveFromMaterialsByIdResponse.StatusCode>
    {
        public RemoveFromMaterialsByIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        public enum StatusCode
        {
            Success,
            RequestNotFound,
        }
    }
}
