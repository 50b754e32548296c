namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum Anonymous
    {
        [System.Runtime.Serialization.EnumMember(Value = "None")]
        None = 0,
        [System.Runtime.Serialization.EnumMember(Value = "FinalResult")]
        FinalResult = 1,
        [System.Runtime.Serialization.EnumMember(Value = "PartialResult")]
        PartialResult = 2,
        [System.Runtime.Serialization.EnumMember(Value = "ArchiveResult")]
        ArchiveResult = 3,
        [System.Runtime.Serialization.EnumMember(Value = "PreliminaryResult")]
        PreliminaryResult = 4,
        [System.Runtime.Serialization.EnumMember(Value = "SubsequentRequest")]
        SubsequentRequest = 5,
        [System.Runtime.Serialization.EnumMember(Value = "SpecialistResult")]
        SpecialistResult = 6,
        [System.Runtime.Serialization.EnumMember(Value = "CollaborativeLaboratoryResult")]
        CollaborativeLaboratoryResult = 7,
        [System.Runtime.Serialization.EnumMember(Value = "MicrobiologyResult")]
        MicrobiologyResult = 8,
    }
    

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum Anonymous2
    {
        [System.Runtime.Serialization.EnumMember(Value = "None")]
        None = 0,
        [System.Runtime.Serialization.EnumMember(Value = "FinalResult")]
        FinalResult = 1,
        [System.Runtime.Serialization.EnumMember(Value = "PartialResult")]
        PartialResult = 2,
        [System.Runtime.Serialization.EnumMember(Value = "ArchiveResult")]
        ArchiveResult = 3,
        [System.Runtime.Serialization.EnumMember(Value = "PreliminaryResult")]
        PreliminaryResult = 4,
        [System.Runtime.Serialization.EnumMember(Value = "SubsequentRequest")]
        SubsequentRequest = 5,
        [System.Runtime.Serialization.EnumMember(Value = "SpecialistResult")]
        SpecialistResult = 6,
        [System.Runtime.Serialization.EnumMember(Value = "CollaborativeLaboratoryResult")]
        CollaborativeLaboratoryResult = 7,
        [System.Runtime.Serialization.EnumMember(Value = "MicrobiologyResult")]
        MicrobiologyResult = 8,
    }
    

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum Anonymous3
    {
        [System.Runtime.Serialization.EnumMember(Value = "None")]
        None = 0,
        [System.Runtime.Serialization.EnumMember(Value = "FinalResult")]
        FinalResult = 1,
        [System.Runtime.Serialization.EnumMember(Value = "PartialResult")]
        PartialResult = 2,
        [System.Runtime.Serialization.EnumMember(Value = "ArchiveResult")]
        ArchiveResult = 3,
        [System.Runtime.Serialization.EnumMember(Value = "PreliminaryResult")]
        PreliminaryResult = 4,
        [System.Runtime.Serialization.EnumMember(Value = "SubsequentRequest")]
        SubsequentRequest = 5,
        [System.Runtime.Serialization.EnumMember(Value = "SpecialistResult")]
        SpecialistResult = 6,
        [System.Runtime.Serialization.EnumMember(Value = "CollaborativeLaboratoryResult")]
        CollaborativeLaboratoryResult = 7,
        [System.Runtime.Serialization.EnumMember(Value = "MicrobiologyResult")]
        MicrobiologyResult = 8,
    }
    

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum Anonymous4
    {
        [System.Runtime.Serialization.EnumMember(Value = "None")]
        None = 0,
        [System.Runtime.Serialization.EnumMember(Value = "FinalResult")]
        FinalResult = 1,
        [System.Runtime.Serialization.EnumMember(Value = "PartialResult")]
        PartialResult = 2,
        [System.Runtime.Serialization.EnumMember(Value = "ArchiveResult")]
        ArchiveResult = 3,
        [System.Runtime.Serialization.EnumMember(Value = "PreliminaryResult")]
        PreliminaryResult = 4,
        [System.Runtime.Serialization.EnumMember(Value = "SubsequentRequest")]
        SubsequentRequest = 5,
        [System.Runtime.Serialization.EnumMember(Value = "SpecialistResult")]
        SpecialistResult = 6,
        [System.Runtime.Serialization.EnumMember(Value = "CollaborativeLaboratoryResult")]
        CollaborativeLaboratoryResult = 7,
        [System.Runtime.Serialization.EnumMember(Value = "MicrobiologyResult")]
        MicrobiologyResult = 8,
    }
    

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum Anonymous5
    {
        [System.Runtime.Serialization.EnumMember(Value = "None")]
        None = 0,
        [System.Runtime.Serialization.EnumMember(Value = "FinalResult")]
        FinalResult = 1,
        [System.Runtime.Serialization.EnumMember(Value = "PartialResult")]
        PartialResult = 2,
        [System.Runtime.Serialization.EnumMember(Value = "ArchiveResult")]
        ArchiveResult = 3,
        [System.Runtime.Serialization.EnumMember(Value = "PreliminaryResult")]
        PreliminaryResult = 4,
        [System.Runtime.Serialization.EnumMember(Value = "SubsequentRequest")]
        SubsequentRequest = 5,
        [System.Runtime.Serialization.EnumMember(Value = "SpecialistResult")]
        SpecialistResult = 6,
        [System.Runtime.Serialization.EnumMember(Value = "CollaborativeLaboratoryResult")]
        CollaborativeLaboratoryResult = 7,
        [System.Runtime.Serialization.EnumMember(Value = "MicrobiologyResult")]
        MicrobiologyResult = 8,
    }
    

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum Anonymous6
    {
        [System.Runtime.Serialization.EnumMember(Value = "None")]
        None = 0,
        [System.Runtime.Serialization.EnumMember(Value = "FinalResult")]
        FinalResult = 1,
        [System.Runtime.Serialization.EnumMember(Value = "PartialResult")]
        PartialResult = 2,
        [System.Runtime.Serialization.EnumMember(Value = "ArchiveResult")]
        ArchiveResult = 3,
        [System.Runtime.Serialization.EnumMember(Value = "PreliminaryResult")]
        PreliminaryResult = 4,
        [System.Runtime.Serialization.EnumMember(Value = "SubsequentRequest")]
        SubsequentRequest = 5,
        [System.Runtime.Serialization.EnumMember(Value = "SpecialistResult")]
        SpecialistResult = 6,
        [System.Runtime.Serialization.EnumMember(Value = "CollaborativeLaboratoryResult")]
        CollaborativeLaboratoryResult = 7,
        [System.Runtime.Serialization.EnumMember(Value = "MicrobiologyResult")]
        MicrobiologyResult = 8,
    }
    

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum Anonymous7
    {
        [System.Runtime.Serialization.EnumMember(Value = "None")]
        None = 0,
        [System.Runtime.Serialization.EnumMember(Value = "FinalResult")]
        FinalResult = 1,
        [System.Runtime.Serialization.EnumMember(Value = "PartialResult")]
        PartialResult = 2,
        [System.Runtime.Serialization.EnumMember(Value = "ArchiveResult")]
        ArchiveResult = 3,
        [System.Runtime.Serialization.EnumMember(Value = "PreliminaryResult")]
        PreliminaryResult = 4,
        [System.Runtime.Serialization.EnumMember(Value = "SubsequentRequest")]
        SubsequentRequest = 5,
        [System.Runtime.Serialization.EnumMember(Value = "SpecialistResult")]
        SpecialistResult = 6,
        [System.Runtime.Serialization.EnumMember(Value = "CollaborativeLaboratoryResult")]
        CollaborativeLaboratoryResult = 7,
        [System.Runtime.Serialization.EnumMember(Value = "MicrobiologyResult")]
        MicrobiologyResult = 8,
    }
    

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum Anonymous8
    {
        [System.Runtime.Serialization.EnumMember(Value = "None")]
        None = 0,
        [System.Runtime.Serialization.EnumMember(Value = "FinalResult")]
        FinalResult = 1,
        [System.Runtime.Serialization.EnumMember(Value = "PartialResult")]
        PartialResult = 2,
        [System.Runtime.Serialization.EnumMember(Value = "ArchiveResult")]
        ArchiveResult = 3,
        [System.Runtime.Serialization.EnumMember(Value = "PreliminaryResult")]
        PreliminaryResult = 4,
        [System.Runtime.Serialization.EnumMember(Value = "SubsequentRequest")]
        SubsequentRequest = 5,
        [System.Runtime.Serialization.EnumMember(Value = "SpecialistResult")]
        SpecialistResult = 6,
        [System.Runtime.Serialization.EnumMember(Value = "CollaborativeLaboratoryResult")]
        CollaborativeLaboratoryResult = 7,
        [System.Runtime.Serialization.EnumMember(Value = "MicrobiologyResult")]
        MicrobiologyResult = 8,
    }
    

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum Anonymous9
    {
        [System.Runtime.Serialization.EnumMember(Value = "None")]
        None = 0,
        [System.Runtime.Serialization.EnumMember(Value = "FinalResult")]
        FinalResult = 1,
        [System.Runtime.Serialization.EnumMember(Value = "PartialResult")]
        PartialResult = 2,
        [System.Runtime.Serialization.EnumMember(Value = "ArchiveResult")]
        ArchiveResult = 3,
        [System.Runtime.Serialization.EnumMember(Value = "PreliminaryResult")]
        PreliminaryResult = 4,
        [System.Runtime.Serialization.EnumMember(Value = "SubsequentRequest")]
        SubsequentRequest = 5,
        [System.Runtime.Serialization.EnumMember(Value = "SpecialistResult")]
        SpecialistResult = 6,
        [System.Runtime.Serialization.EnumMember(Value = "CollaborativeLaboratoryResult")]
        CollaborativeLaboratoryResult = 7,
        [System.Runtime.Serialization.EnumMember(Value = "MicrobiologyResult")]
        MicrobiologyResult = 8,
    }
    

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum Anonymous10
    {
        [System.Runtime.Serialization.EnumMember(Value = "None")]
        None = 0,
        [System.Runtime.Serialization.EnumMember(Value = "FinalResult")]
        FinalResult = 1,
        [System.Runtime.Serialization.EnumMember(Value = "PartialResult")]
        PartialResult = 2,
        [System.Runtime.Serialization.EnumMember(Value = "ArchiveResult")]
        ArchiveResult = 3,
        [System.Runtime.Serialization.EnumMember(Value = "PreliminaryResult")]
        PreliminaryResult = 4,
        [System.Runtime.Serialization.EnumMember(Value = "SubsequentRequest")]
        SubsequentRequest = 5,
        [System.Runtime.Serialization.EnumMember(Value = "SpecialistResult")]
        SpecialistResult = 6,
        [System.Runtime.Serialization.EnumMember(Value = "CollaborativeLaboratoryResult")]
        CollaborativeLaboratoryResult = 7,
        [System.Runtime.Serialization.EnumMember(Value = "MicrobiologyResult")]
        MicrobiologyResult = 8,
    }
    

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum AnimalFilterSettingsFilterType
    {
        [System.Runtime.Serialization.EnumMember(Value = "Equals")]
        Equals = 0,
        [System.Runtime.Serialization.EnumMember(Value = "Contains")]
        Contains = 1,
        [System.Runtime.Serialization.EnumMember(Value = "StartsWith")]
        StartsWith = 2,
        [System.Runtime.Serialization.EnumMember(Value = "EndsWith")]
        EndsWith = 3,
        [System.Runtime.Serialization.EnumMember(Value = "GreaterThan")]
        GreaterThan = 4,
        [System.Runtime.Serialization.EnumMember(Value = "LessThan")]
        LessThan = 5,
        [System.Runtime.Serialization.EnumMember(Value = "GreaterThanOrEquals")]
        GreaterThanOrEquals = 6,
        [System.Runtime.Serialization.EnumMember(Value = "LessThanOrEquals")]
        LessThanOrEquals = 7
    }
}
