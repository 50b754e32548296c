namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// DMP-Kennzeichen.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum HospitalSaveOrderDmpIdentifier
    {
        
        [EnumMember(Value = "Unknown")]
        Unknown = 0,
        
        [EnumMember(Value = "DiabetesType2")]
        DiabetesType2 = 1,
        
        [EnumMember(Value = "BreastCancer")]
        BreastCancer = 2,
        
        [EnumMember(Value = "CoronaryHeartDisease")]
        CoronaryHeartDisease = 3,
        
        [EnumMember(Value = "DiabetesType1")]
        DiabetesType1 = 4,
        
        [EnumMember(Value = "Asthma")]
        Asthma = 5,
        
        [EnumMember(Value = "Copd")]
        Copd = 6,
        
        [EnumMember(Value = "ChronicHeartInsufficiency")]
        ChronicHeartInsufficiency = 7,
        
        [EnumMember(Value = "Depression")]
        Depression = 8,
        
        [EnumMember(Value = "BackPain")]
        BackPain = 9,
        
        [EnumMember(Value = "Rheumatism")]
        Rheumatism = 10,
        
        [EnumMember(Value = "Osteoporosis")]
        Osteoporosis = 11,
        
        [EnumMember(Value = "Adipositas")]
        Adipositas = 12,
        
        [EnumMember(Value = "DiabetesType2AndKhk")]
        DiabetesType2AndKhk = 13,
        
        [EnumMember(Value = "AsthmaAndDiabetesType2")]
        AsthmaAndDiabetesType2 = 14,
        
        [EnumMember(Value = "CopdAndDiabetesType2")]
        CopdAndDiabetesType2 = 15,
        
        [EnumMember(Value = "CopdAndKhk")]
        CopdAndKhk = 16,
        
        [EnumMember(Value = "CopdDiabetesType2AndKhk")]
        CopdDiabetesType2AndKhk = 17,
        
        [EnumMember(Value = "AsthmaAndKhk")]
        AsthmaAndKhk = 18,
        
        [EnumMember(Value = "AsthmaDiabetesType2AndKhk")]
        AsthmaDiabetesType2AndKhk = 19,

        [EnumMember(Value = "BreastCancerAndDiabetesType2")]
        BreastCancerAndDiabetesType2 = 20,

        [EnumMember(Value = "DiabetesType1AndKhk")]
        DiabetesType1AndKhk = 21,

        [EnumMember(Value = "AsthmaAndDiabetesType1")]
        AsthmaAndDiabetesType1 = 22,
        
        [EnumMember(Value = "AsthmaAndBreastCancer")]
        AsthmaAndBreastCancer = 23,

        [EnumMember(Value = "BreastCancerAndKhk")]
        BreastCancerAndKhk = 24,

        [EnumMember(Value = "BreastCancerAndCopd")]
        BreastCancerAndCopd = 25,

        [EnumMember(Value = "CopdAndDiabetesType1")]
        CopdAndDiabetesType1 = 26,

        [EnumMember(Value = "BreastCancerDiabetesType2AndKhk")]
        BreastCancerDiabetesType2AndKhk = 27,

        [EnumMember(Value = "AsthmaBreastCancerAndDiabetesType2")]
        AsthmaBreastCancerAndDiabetesType2 = 28,

        [EnumMember(Value = "BreastCancerAndDiabetesType1")]
        BreastCancerAndDiabetesType1 = 29,

        [EnumMember(Value = "CopdDiabetesType1AndKhk")]
        CopdDiabetesType1AndKhk = 30,

        [EnumMember(Value = "BreastCancerCopdAndDiabetesType2")]
        BreastCancerCopdAndDiabetesType2 = 31,

        [EnumMember(Value = "AsthmaDiabetesType1AndKhk")]
        AsthmaDiabetesType1AndKhk = 32,

        [EnumMember(Value = "AsthmaBreastCancerAndKhk")]
        AsthmaBreastCancerAndKhk = 33,

        [EnumMember(Value = "BreastCancerCopdAndKhk")]
        BreastCancerCopdAndKhk = 34,

        [EnumMember(Value = "BreastCancerCopdDiabetesType2AndKhk")]
        BreastCancerCopdDiabetesType2AndKhk = 35,

        [EnumMember(Value = "AsthmaBreastCancerDiabetesType2AndKhk")]
        AsthmaBreastCancerDiabetesType2AndKhk = 36,

        [EnumMember(Value = "BreastCancerDiabetesType1AndKhk")]
        BreastCancerDiabetesType1AndKhk = 37,

        [EnumMember(Value = "AsthmaBreastCancerAndDiabetesType1")]
        AsthmaBreastCancerAndDiabetesType1 = 38,

        [EnumMember(Value = "AsthmaBreastCancerDiabetesType1AndKhk")]
        AsthmaBreastCancerDiabetesType1AndKhk = 39,

        [EnumMember(Value = "BreastCancerCopdAndDiabetesType1")]
        BreastCancerCopdAndDiabetesType1 = 40,

        [EnumMember(Value = "BreastCancerCopdDiabetesType1AndKhk")]
        BreastCancerCopdDiabetesType1AndKhk = 41,

    }
    
}
