/*
 * Returns the aliases of one request as AliasInfo entries, each pairing an alias Id with its text.
 * Status defaults to Success and can report RequestNotFound instead.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class GetAliasListByRequestIdResponse :
        IStatusCodeResponse<GetAliasListByRequestIdResponse.StatusCode>
    {
        public GetAliasListByRequestIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        public AliasInfo[] Entries { get; set; }

        public class AliasInfo
        {
            public int Id { get; set; }
            public string Alias { get; set; }
        }

        public enum StatusCode
        {
            Success,
            RequestNotFound,
        }
    }
}
