namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// The selectable examination reason specifications.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum HospitalSaveOrderExaminationReasonSpecification
    {
        
        [EnumMember(Value = "Procedure")]
        Procedure = 0,
        
        [EnumMember(Value = "DrugAdministration")]
        DrugAdministration = 1,
        
        [EnumMember(Value = "UnclearFever")]
        UnclearFever = 2,
        
        [EnumMember(Value = "Infection")]
        Infection = 3,
        
        [EnumMember(Value = "Rheumatism")]
        Rheumatism = 4,
        
        [EnumMember(Value = "Allergy")]
        Allergy = 5,
        
        [EnumMember(Value = "Cardiovascular")]
        Cardiovascular = 6,
        
        [EnumMember(Value = "Tumor")]
        Tumor = 7,
        
        [EnumMember(Value = "Vaccinations")]
        Vaccinations = 8,
        
        [EnumMember(Value = "Travelling")]
        Travelling = 9,
        
        [EnumMember(Value = "ImmunityAfterInfection")]
        ImmunityAfterInfection = 10,
        
        [EnumMember(Value = "Other")]
        Other = 11,
    }
    
}
