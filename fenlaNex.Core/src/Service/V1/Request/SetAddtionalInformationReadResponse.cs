/*
 * Reports the outcome of the mark-as-read call. Success is the zero default, so RequestNotFound
 * must be set explicitly.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class SetAddtionalInformationReadResponse :
        IStatusCodeResponse<SetAddtionalInformationReadResponse.StatusCode>
    {
        public SetAddtionalInformationReadResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        public enum StatusCode
        {
            Success,
            RequestNotFound,
        }
    }
}
