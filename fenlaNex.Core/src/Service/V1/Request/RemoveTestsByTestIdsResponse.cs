/*
 * Reports the outcome of removing tests. Status defaults to Success, and RequestNotFound is the
 * only named failure.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class RemoveTestsByTestIdsResponse : IStatusCodeResponse<RemoveTestsByTestIdsResponse.StatusCode>
    {
        public RemoveTestsByTestIdsResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        public enum StatusCode
        {
            Success,
            RequestNotFound,
        }
    }
}
