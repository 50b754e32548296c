/*
 * Sends a LaboratoryTestInfo, the shape GetById returns, as the template for a new laboratory
 * test. The new id comes back in CreateByTemplateResponse.
 */
using fenlaNex.Core.Common;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryTest
{
    /// <summary>
    /// Request for <see cref="V1.LaboratoryTest.LaboratoryTestService.CreateByTemplate(CreateByTemplateRequest)"/>
    /// </summary>
    public class CreateByTemplateRequest : INeedTokenRequest
    {
        public string Token { get; set; }

        public GetByIdResponse.LaboratoryTestInfo LaboratoryTest { get; set; }
    }
}
