/*
 * Sends a LaboratoryTestInfo to update the laboratory test it identifies.
 */
using fenlaNex.Core.Common;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryTest
{
    public class UpdateByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public GetByIdResponse.LaboratoryTestInfo LaboratoryTest { get; set; }
    }
}
