/*
 * Patient search input: first name, last name, gender, insurant ident and date of birth, plus an
 * array of SenderIds. The matching response can answer InsufficientData or SenderIdsMissing.
 */
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Components;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Patient
{
    public class GetListDetectRequest: INeedTokenRequest
    {
        public string Token { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public Gender Gender { get; set; }
        public string InsurantIdent { get; set; }
        public int[] SenderIds { get; set; }
        public DateZero DateOfBirth { get; set; }
    }
}
