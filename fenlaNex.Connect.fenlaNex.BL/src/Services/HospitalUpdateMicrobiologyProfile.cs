using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Net.Http.Headers;

namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class HospitalUpdateMicrobiologyProfile
    {
        [JsonProperty("Operation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public HospitalUpdateMicrobiologyProfileOperation? Operation { get; set; }

        [JsonProperty("Profile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public HospitalOrderMicrobiologyProfile Profile { get; set; }

        [JsonProperty("FormId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? FormId { get; set; }

        [JsonProperty("SenderId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? SenderId { get; set; }
    }

}
