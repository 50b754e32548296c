namespace fenlaNex.Connect.ValraRo.TI.BL.Services.V3
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OrderDoctor 
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Lanr", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Lanr { get; set; }
    
        [Newtonsoft.Json.JsonProperty("HasNhiApproval", Required = Newtonsoft.Json.Required.Always)]
        public bool HasNhiApproval { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsHzvParticipant", Required = Newtonsoft.Json.Required.Always)]
        public bool IsHzvParticipant { get; set; }
    
        [Newtonsoft.Json.JsonProperty("HaevgNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HaevgNumber { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AutomaticHpmParticipationCheck", Required = Newtonsoft.Json.Required.Always)]
        public bool AutomaticHpmParticipationCheck { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Fullname", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Fullname { get; set; }
    }
    
}
