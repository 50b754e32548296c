/*
 * Asks for printed documents across an array of SenderIds, together with an array of SigningStatus
 * values, and carries a Token.
 */
using fenlaNex.Core.Common.PrintedDocument;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.PrintedDocument
{
    public class GetListByMultipleSenderIdsRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int[] SenderIds { get; set; }
        public SigningStatus[] SigningStatus { get; set; }
    }
}
