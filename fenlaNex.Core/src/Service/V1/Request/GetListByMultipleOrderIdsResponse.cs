/*
 * Returns a flat array of RequestForOrderInfo rows for several orders, each row tagged with its
 * OrderId and carrying a slim request summary, a taking time and material details. Its nested
 * RequestInfo and IdentInfo are separate, smaller types than those in GetByIdResponse: the Id is
 * nullable and there is no Universal ident, so the two shapes are not interchangeable. Success is
 * the only status code.
 */
using System;
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class GetListByMultipleOrderIdsResponse :
        IStatusCodeResponse<GetListByMultipleOrderIdsResponse.StatusCode>
    {
        public GetListByMultipleOrderIdsResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        
        /// <remarks>
        /// Memo: Please sort by the provided OrderIds.
        /// </remarks>
        public RequestForOrderInfo[] Entries { get; set; }
        
        /// <summary>
        /// Each row has its own Id and points to its order through OrderId. The form and
        /// microbiology item links are optional.
        /// </summary>
        public class RequestForOrderInfo
        {
            public int Id { get; set; }
            public int OrderId { get; set; }
            public int? FormId { get; set; }
            public int? OrderMicrobiologyItemId { get; set; }
            /// <summary>
            /// Inside this class the name RequestInfo resolves to the nested slim type declared
            /// below, not to GetByIdResponse.RequestInfo.
            /// </summary>
            public RequestInfo Request { get; set; }
            public DateTime? TakingDateTime { get; set; }
            public MaterialInfo Material { get; set; }

            public class RequestInfo
            {
                /// <summary>
                /// Nullable, so a row can carry a name and price without a request id.
                /// </summary>
                public int? Id { get; set; }
                public string Name { get; set; }
                public IdentInfo Ident { get; set; }
                public decimal? Price { get; set; }
            }

            public class IdentInfo
            {
                public string Internal { get; set; }
                public string External { get; set; }
            }

            /// <summary>
            /// Describes the material for the row. Every field here is a reference type or a
            /// nullable value, so any of them can be absent.
            /// </summary>
            public class MaterialInfo
            {
                public string Label { get; set; }
                public string Specification { get; set; }
                public decimal? CollectorsQuantity { get; set; }
                public string CollectorsTime { get; set; }
                public string Unit { get; set; }
            }
        }
        
        public enum StatusCode
        {
            Success,
        }
    }
}
