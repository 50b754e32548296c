/*
 * Returns the laboratory orders of one order as LaboratoryOrderInfo records, or OrderNotFound.
 * Nothing here initializes Entries, so it is null unless it is set.
 */
using System.Collections.Generic;
using fenlaNex.Core.Common;
using fenlaNex.Core.Common.Request;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryOrder
{
    public class GetListByOrderIdResponse : IStatusCodeResponse<GetListByOrderIdResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            OrderNotFound = 1
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public IEnumerable<GetByIdResponse.LaboratoryOrderInfo> Entries { get; set; }
    }
}
