/*
 * Answers a single lookup of a material required by a request. It holds a Status, its description
 * and the RequestMaterialInfo record, a shape the list response reuses.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestMaterial
{
    public class GetByIdResponse: IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        public GetByIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public RequestMaterialInfo RequestMaterial { get; set; }

        public class RequestMaterialInfo
        {
            public int Id { get; set; }
            public int RequestId { get; set; }
            public int MaterialId { get; set; }
            /// <summary>
            /// Nullable, so a record can leave the quantity unset. Unit is a separate free string
            /// next to it.
            /// </summary>
            public decimal? RequiredQuantity { get; set; }
            public string Unit { get; set; }
            public string MedicalInformation { get; set; }
            public string Transport { get; set; }

        }

        /// <summary>
        /// Success = 0 is the default of an unset Status, and RequestMaterialNotFound = 1 is the
        /// only failure.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Der Request wurde erfolgreich abgearbeitet - Result: Response model requested (good)
            /// </summary>
            Success = 0,
            /// <summary>
            /// Angegebenems Request angefordertes Material nicht gefunden
            /// </summary>
            RequestMaterialNotFound = 1
        }
    }
}
