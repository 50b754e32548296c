using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Net.Http.Headers;

namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class HospitalGenerateOrderNumberResponse
    {
        [JsonProperty("Entries", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<HospitalGenerateOrderNumbersResponeEntry> Entries { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class HospitalGenerateOrderNumbersResponeEntry
    {
        [JsonProperty("OrderId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? OrderId { get; set; }
    
        [JsonProperty("HospitalOrderNumbers", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public HospitalOrderNumberGeneratorResult HospitalOrderNumbers { get; set; }
    }

}
