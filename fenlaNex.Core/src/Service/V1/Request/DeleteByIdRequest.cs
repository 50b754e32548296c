/*
 * Names the request to delete by its integer Id and carries the Token.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class DeleteByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int Id { get; set; }
    }
}
