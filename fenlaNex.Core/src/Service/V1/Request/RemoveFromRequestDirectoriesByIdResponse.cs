/*
 * Reports the outcome of removing a request from directories. Status starts at Success as the
 * first member, and RequestNotFound is the only named failure.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class RemoveFromRequestDirectoriesByIdResponse :
        IStatusCodeResponse<RemoveFromRequestDirectoriesByIdResponse.StatusCode>
    {
        public RemoveFromRequestDirectoriesByIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        public enum StatusCode
        {
            Success,
            RequestNotFound,
        }
    }
}
