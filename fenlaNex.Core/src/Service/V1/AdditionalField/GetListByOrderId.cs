/*
 * Request and response for the additional field values recorded on one order. Each entry joins the
 * definition's id, name and type with the stored value and the request ids the value applies to.
 */
using System.Collections.Generic;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.AdditionalField
{
    //PATH:         AdditionalField/GetListByOrderIdRequest
    //HTTP METHODE: GET
    //ALIAS METHODE: GetListByOrderIdAsync
    public class GetListByOrderIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int OrderId { get; set; }
    }

    //STATUSCODE
    //0 Success                                 Anfrage wurde erfolgreich bearbeitet 
    public class GetListByOrderIdResponse : IStatusCodeResponse<GetListByOrderIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }

        public AdditionalFieldForOrderInfo[] Entries { get; set; }

        public class AdditionalFieldForOrderInfo
        {
            /// <summary>
            /// Id identifies this order-level entry, while AdditionalFieldId points to the
            /// definition that GetByIdRequest returns.
            /// </summary>
            public int Id { get; set; }
            public int OrderId { get; set; }
            public int AdditionalFieldId { get; set; }
            public string Name { get; set; }
            /// <summary>
            /// Value is a string whatever the Type is, so the caller converts it according to Type.
            /// </summary>
            public string Value { get; set; }
            /// <summary>
            /// RequestIds is an IEnumerable&lt;int&gt;, not an array like the other collections
            /// here, so it may be enumerated lazily.
            /// </summary>
            public IEnumerable<int> RequestIds { get; set; }
            public string UniqueKey { get; set; }
            public AdditionalFieldType Type { get; set; }
        }

        public enum StatusCode
        {
            Success = 0
        }
    }
}
