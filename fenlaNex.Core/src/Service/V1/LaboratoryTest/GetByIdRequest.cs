/*
 * Names one laboratory test by LaboratoryTestId, together with the Token that INeedTokenRequest
 * requires.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryTest
{
    /// <summary>
    /// Request for <see cref="V1.LaboratoryTest.LaboratoryTestService.GetById(GetByIdRequest)"/>
    /// </summary>
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }

        public int LaboratoryTestId { get; set; }
    }
}
