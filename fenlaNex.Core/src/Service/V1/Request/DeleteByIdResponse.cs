/*
 * Reports the outcome of a delete. Success is the only member of StatusCode, so no failure can be
 * named through Status.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class DeleteByIdResponse : IStatusCodeResponse<DeleteByIdResponse.StatusCode>
    {
        public DeleteByIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        public enum StatusCode
        {
            Success,
        }
    }
}
