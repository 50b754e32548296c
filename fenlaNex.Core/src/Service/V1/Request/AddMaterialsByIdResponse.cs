/*
 * Reports the outcome of adding materials by id. A freshly built response already shows Success,
 * the first enum member, and RequestNotFound only appears once it is set.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class AddMaterialsByIdResponse : IStatusCodeResponse<AddMaterialsByIdResponse.StatusCode>
    {
        public AddMaterialsByIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        public enum StatusCode
        {
            Success,
            RequestNotFound,
        }
    }
}
