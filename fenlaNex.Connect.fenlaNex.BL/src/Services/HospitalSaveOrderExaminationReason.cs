namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// The selectable exmaination reasons.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum HospitalSaveOrderExaminationReason
    {
        
        [EnumMember(Value = "Precaution")]
        Precaution = 0,
        
        [EnumMember(Value = "FollowUp")]
        FollowUp = 1,
        
        [EnumMember(Value = "ConditionPre")]
        ConditionPre = 2,
        
        [EnumMember(Value = "ConditionPost")]
        ConditionPost = 3,
        
        [EnumMember(Value = "Eliminiation")]
        Eliminiation = 4,
        
        [EnumMember(Value = "Confirmation")]
        Confirmation = 5,
        
        [EnumMember(Value = "SpecificSearching")]
        SpecificSearching = 6,
        
        [EnumMember(Value = "UnspecificSearching")]
        UnspecificSearching = 7,
        
        [EnumMember(Value = "ResultChecking")]
        ResultChecking = 8,
        
        [EnumMember(Value = "FinalChecking")]
        FinalChecking = 9,
        
        [EnumMember(Value = "VaccinationControl")]
        VaccinationControl = 10,
    }
    
}
