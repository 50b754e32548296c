/*
 * Names one laboratory message by LaboratoryMessageId, together with the Token that
 * INeedTokenRequest requires.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryMessage
{
    /// <summary>
    /// Request for <see cref="V1.LaboratoryMessage.LaboratoryMessageService.GetById(GetByIdRequest)"/>
    /// </summary>
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }

        public int LaboratoryMessageId { get; set; }
    }
}
