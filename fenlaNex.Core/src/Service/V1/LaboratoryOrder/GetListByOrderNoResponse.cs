/*
 * Unlike GetByOrderNoResponse, this returns its matches as a list. Success is its only status, so
 * several matches are not an error here.
 */
using System.Collections.Generic;
using fenlaNex.Core.Common;
using fenlaNex.Core.Common.Request;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryOrder
{
    public class GetListByOrderNoResponse : IStatusCodeResponse<GetListByOrderNoResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public IEnumerable<GetByIdResponse.LaboratoryOrderInfo> Entries { get; set; }
    }
}
