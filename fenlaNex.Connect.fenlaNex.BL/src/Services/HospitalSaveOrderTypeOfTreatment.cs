namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// TypeOfTreatment.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum HospitalSaveOrderTypeOfTreatment
    {
        
        [EnumMember(Value = "Unknown")]
        Unknown = 0,
        
        [EnumMember(Value = "Curative")]
        Curative = 1,
        
        [EnumMember(Value = "Preventive")]
        Preventive = 2,
        
        [EnumMember(Value = "Abortion")]
        Abortion = 3,
        
        [EnumMember(Value = "EvidenceMedicalTreatment")]
        EvidenceMedicalTreatment = 4,
    }
    
}
