namespace fenlaNex.Connect.ValraRo.TI.BL.Services.V3
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OrderForm 
    {
        [Newtonsoft.Json.JsonProperty("Blocks", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrderBlock> Blocks { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
    
        [Newtonsoft.Json.JsonProperty("DisplayName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DisplayName { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Spacing", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public OrderFormSpacing Spacing { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsFreetextAllowed", Required = Newtonsoft.Json.Required.Always)]
        public bool IsFreetextAllowed { get; set; }
    
        [Newtonsoft.Json.JsonProperty("BackgroundHex", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BackgroundHex { get; set; }
    
        [Newtonsoft.Json.JsonProperty("PositionOfElvSearch", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public OrderFormPositionOfElvSearch PositionOfElvSearch { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RequestHintColor", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RequestHintColor { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RequestDisplay", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public OrderFormRequestDisplay RequestDisplay { get; set; }
    
        [Newtonsoft.Json.JsonProperty("FreetextNotice", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FreetextNotice { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ColumnCount", Required = Newtonsoft.Json.Required.Always)]
        public int ColumnCount { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AllowExtendedElvSearch", Required = Newtonsoft.Json.Required.Always)]
        public bool AllowExtendedElvSearch { get; set; }
    
        [Newtonsoft.Json.JsonProperty("TypesOfAccounts", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> TypesOfAccounts { get; set; }
    
        [Newtonsoft.Json.JsonProperty("HasRequestHints", Required = Newtonsoft.Json.Required.Always)]
        public bool HasRequestHints { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ShowPrices", Required = Newtonsoft.Json.Required.Always)]
        public bool ShowPrices { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ShowMaterials", Required = Newtonsoft.Json.Required.Always)]
        public bool ShowMaterials { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Type", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public OrderFormType? Type { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Order", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Order { get; set; }
    }
    
}
