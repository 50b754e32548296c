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
    public class HospitalGetMicrobiologyPrices
    {
        [JsonProperty("MicrobiologyBasketItems", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<HospitalOrderMicrobiologyBasketItem> MicrobiologyBasketItems { get; set; }
    
        [JsonProperty("TypeOfAccount", Required = Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [JsonConverter(typeof(StringEnumConverter))]
        public HospitalGetMicrobiologyPricesTypeOfAccount TypeOfAccount { get; set; }
    
        [JsonProperty("LaboratoryId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? LaboratoryId { get; set; }
    
        [JsonProperty("SenderId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? SenderId { get; set; }
    
        [JsonProperty("FormId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? FormId { get; set; }
    }

}
