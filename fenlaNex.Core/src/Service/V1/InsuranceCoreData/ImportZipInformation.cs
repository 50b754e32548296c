/*
 * Imports a batch of ZipCode and KvArea pairs. The request authenticates with a full LoginRequest
 * in Authentication rather than a token string and does not implement INeedTokenRequest. The
 * response returns only a status.
 */
using fenlaNex.Core.Api.V2.Request.Authentication;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.InsuranceCoreData
{
    public class ImportZipInformationRequest
    {
        public LoginRequest Authentication { get; set; }
        public ZipInformation[] Entries { get; set; }

        public class ZipInformation
        {
            public string ZipCode { get; set; }
            public string KvArea { get; set; }
        }
    }

    public class ImportZipInformationResponse : IStatusCodeResponse<ImportZipInformationResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        public enum StatusCode
        {
            Success,
        }
    }
}
