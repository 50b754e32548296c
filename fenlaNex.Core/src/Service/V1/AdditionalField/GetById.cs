/*
 * Request and response for reading one additional field definition by id. Status 1 reports an
 * unknown id. The nested AdditionalFieldInfo is also the entry type of GetListResponse.
 */
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.AdditionalField
{
    //PATH:         AdditionalField/GetByIdRequest
    //HTTP METHODE: GET
    //ALIAS METHODE: GetByIdAsync
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int AdditionalFieldId { get; set; }
    }

    //STATUSCODE
    //0 Success                             Anfrage wurde erfolgreich bearbeitet  
    //1 AdditionalFieldNotFound             Additional Field nicht gefunden
    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }

        public AdditionalFieldInfo AdditionalField { get; set; }

        public class AdditionalFieldInfo
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public AdditionalFieldType Type { get; set; }
            /// <summary>
            /// Each option pairs a display Text with a stored Value and has its own Id.
            /// </summary>
            public OptionInfo[] Options { get; set; }
            /// <summary>
            /// MinValue, MaxValue and ValueStep are all nullable, so a field may carry any subset
            /// of them.
            /// </summary>
            public int? MinValue { get; set; }
            public int? MaxValue { get; set; }
            public int? ValueStep { get; set; }

            public class OptionInfo
            {
                public int Id { get; set; }
                public string Text { get; set; }
                public string Value { get; set; }
            }
        }

        public enum StatusCode
        {
            /// <summary>
            /// Success and AdditionalFieldNotFound are the only outcomes a caller has to branch on.
            /// </summary>
            Success = 0,
            AdditionalFieldNotFound = 1
        }
    }
}
