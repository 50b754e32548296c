/*
 * Sends a complete LaboratoryInfo, the shape GetById returns, to update a laboratory.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Laboratory
{
    public class UpdateByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public GetByIdResponse.LaboratoryInfo Laboratory { get; set; }
    }
}
