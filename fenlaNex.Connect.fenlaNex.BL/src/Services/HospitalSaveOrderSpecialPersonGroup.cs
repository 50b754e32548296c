namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Sonderkennzeichnung.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum HospitalSaveOrderSpecialPersonGroup
    {
        
        [EnumMember(Value = "Unknown")]
        Unknown = 0,
        
        [EnumMember(Value = "SozialhilfeEmpfaenger")]
        SozialhilfeEmpfaenger = 1,
        
        [EnumMember(Value = "Bvg")]
        Bvg = 2,
        
        [EnumMember(Value = "Sva")]
        Sva = 3,
        
        [EnumMember(Value = "SvaPauschal")]
        SvaPauschal = 4,
        
        [EnumMember(Value = "Asylbewerber")]
        Asylbewerber = 5,
    }
    
}
