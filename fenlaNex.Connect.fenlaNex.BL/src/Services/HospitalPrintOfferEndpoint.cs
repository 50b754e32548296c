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
    public class HospitalPrintOffer
    {
        [JsonProperty("Areas", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<HospitalOrderPrintOfferShoppingCartArea> Areas { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class HospitalOrderPrintOfferShoppingCartArea
    {
        [JsonProperty("CombinedPrint", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? CombinedPrint { get; set; }
    
        [JsonProperty("PrintCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? PrintCount { get; set; }
    
        [JsonProperty("Name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }
    
        [JsonProperty("LaboratoryId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? LaboratoryId { get; set; }
    
        [JsonProperty("SenderId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? SenderId { get; set; }
    
        [JsonProperty("OrderId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? OrderId { get; set; }
    
        [JsonProperty("Sections", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<HospitalOrderShoppingCartSection> Sections { get; set; }
    }

}
