/*
 * Reports the outcome of creating a request from a template. NewRequestId holds the new id, Status
 * starts at Success as the zero value, and LaboratoryNotFound and IdentAlreadyExists are the two
 * named failures.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
    {
        public int NewRequestId { get; set; }
        public CreateByTemplateResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        public enum StatusCode
        {
            Success,
            LaboratoryNotFound,
            IdentAlreadyExists
        }
    }
}
