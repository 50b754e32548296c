/*
 * Returns the items of one profile as a flat array. Success is the only status code, so an unknown
 * profile is not told apart through Status.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestProfileItem
{
    public class GetListByRequestProfileIdResponse :
        IStatusCodeResponse<GetListByRequestProfileIdResponse.StatusCode>
    {
        public GetListByRequestProfileIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public GetByIdResponse.RequestProfileItemInfo[] Entries { get; set; }

        public enum StatusCode
        {
            Success,
        }
    }
}
