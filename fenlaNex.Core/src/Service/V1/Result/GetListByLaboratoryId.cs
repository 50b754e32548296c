/*
 * Request and response for listing results by LaboratoryId, narrowed by a FilterOptions value,
 * with entries in the ResultInfo shape.
 */
using System.Collections.Generic;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Result
{
    public class GetListByLaboratoryIdRequest : INeedTokenRequest
    {
        /// <summary>
        /// None is 0 and the enum's default, so a request built without setting Options carries
        /// None; the int base keeps each option at the number shown.
        /// </summary>
        public enum FilterOptions : int
        {
            None = 0,
            Confirmed = 1,
            ConfirmationNotExported = 2
        }
        public string Token { get; set; }
        public int LaboratoryId { get; set; }
        public FilterOptions Options { get; set; }
    }

    public class GetListByLaboratoryIdResponse : IStatusCodeResponse<GetListByLaboratoryIdResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public IEnumerable<GetByIdResponse.ResultInfo> Entries { get; set; }
    }
}
