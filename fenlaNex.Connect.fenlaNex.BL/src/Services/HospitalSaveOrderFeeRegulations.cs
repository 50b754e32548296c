namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// The selectable fee regulations.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum HospitalSaveOrderFeeRegulations
    {
        
        [EnumMember(Value = "Unknown")]
        Unknown = 0,
        
        [EnumMember(Value = "EBM")]
        EBM = 1,
        
        [EnumMember(Value = "BMAE")]
        BMAE = 2,
        
        [EnumMember(Value = "EGO")]
        EGO = 3,
        
        [EnumMember(Value = "GOAE")]
        GOAE = 4,
        
        [EnumMember(Value = "GOAE88")]
        GOAE88 = 5,
        
        [EnumMember(Value = "GOAE96")]
        GOAE96 = 6,
        
        [EnumMember(Value = "BG")]
        BG = 7,
        
        [EnumMember(Value = "HZV")]
        HZV = 8,
    }
    
}
