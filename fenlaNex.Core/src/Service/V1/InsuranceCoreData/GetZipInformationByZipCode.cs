/*
 * Looks up zip information by a zip code string under a token. It returns a ZipInformation with
 * Id, ZipCode and KvArea, or the ZipNotFound status.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.InsuranceCoreData
{
    public class GetZipInformationByZipCodeRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public string ZipCode { get; set; }
    }

    public class GetZipInformationByZipCodeResponse : IStatusCodeResponse<GetZipInformationByZipCodeResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public ZipInformation Zip { get; set; }

        /// <summary>
        /// This type differs from the import request's nested ZipInformation of the same name,
        /// which has no Id.
        /// </summary>
        public class ZipInformation
        {
            public int Id { get; set; }
            public string ZipCode { get; set; }
            public string KvArea { get; set; }
        }

        public enum StatusCode
        {
            Success,
            ZipNotFound,
        }
    }
}
