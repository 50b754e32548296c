/*
 * Request and response for fetching several results in one call by their ids, with each entry in
 * the ResultInfo shape from GetByIdResponse. Unlike the other responses here, it does not
 * implement IStatusCodeResponse, though it still carries Status and StatusDescription.
 */
using System.Collections.Generic;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Result
{
    public class GetListByIdsRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public IEnumerable<int> ResultIds { get; set; }
    }

    public class GetListByIdsResponse
    {
        public enum StatusCode
        {
            Success = 0,
            ResultNotFound = 1
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public IEnumerable<GetByIdResponse.ResultInfo> Entries { get; set; }
    }
}
