using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Net.Http.Headers;

namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class HospitalLoadRecentOrder
    {
        [JsonProperty("OrderGuid", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OrderGuid { get; set; }
    
        [JsonProperty("OnlyRequests", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? OnlyRequests { get; set; }
    }

}
