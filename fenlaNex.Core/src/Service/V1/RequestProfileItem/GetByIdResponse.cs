/*
 * Returns one profile item, which links a RequestProfileId to a RequestId and carries optional
 * form ids and two flags. Status defaults to Success and can report RequestProfileItemNotFound
 * instead.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestProfileItem
{
    public class GetByIdResponse :
        IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        public GetByIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public RequestProfileItemInfo RequestProfileItem { get; set; }

        public class RequestProfileItemInfo
        {
            public int Id { get; set; }
            public int RequestProfileId { get; set; }
            public int RequestId { get; set; }
            /// <summary>
            /// FormId and InterlaboratoryFormId are nullable independently of each other, so an
            /// item can have one, both or neither.
            /// </summary>
            public int? FormId { get; set; }
            public bool ShouldBeIgeled { get; set; }
            public bool IsOptional { get; set; }
            public int? InterlaboratoryFormId { get; set; }
        }

        public enum StatusCode
        {
            Success,
            RequestProfileItemNotFound,
        }
    }
}
