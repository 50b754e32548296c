/*
 * Request and response shapes for fetching profiles across several laboratories. The request
 * carries a Token and the laboratory ids. The response returns a status, a description and the
 * matching ProfileInfo entries.
 */
namespace fenlaNex.Core.Service.V1.Profile
{
    using Newtonsoft.Json;
    using fenlaNex.Core.Service.V1.Common;

    public class GetListByMultipleLaboratoryIdsRequest : INeedTokenRequest
    {
		public string Token { get; set; }
        public int[] LaboratoryIds { get; set; }
	}

    public class GetListByMultipleLaboratoryIdsResponse : IStatusCodeResponse<GetListByMultipleLaboratoryIdsResponse.StatusCode>
	{
        /// <summary>
        /// Success (0) is the only defined value, so it is also the default of Status.
        /// </summary>
        public enum StatusCode
        {
            Success = 0
        }

        public StatusCode Status { get; set; }

        public string StatusDescription { get; set; }

        /// <summary>
        /// Entries is null until set; it reuses the ProfileInfo shape from GetByIdResponse.
        /// </summary>
        public GetByIdResponse.ProfileInfo[] Entries { get; set; }
    }
}
