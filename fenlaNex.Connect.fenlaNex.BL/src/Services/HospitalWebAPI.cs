namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum CreatePatientRequestGender
    {
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Unknown")]
        Unknown = 0,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Female")]
        Female = 1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Male")]
        Male = 2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Undefined")]
        Undefined = 3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Diverse")]
        Diverse = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum CustomerFilterSettingsFilterType
    {
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Equals")]
        Equals = 0,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Contains")]
        Contains = 1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "StartsWith")]
        StartsWith = 2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "EndsWith")]
        EndsWith = 3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "GreaterThan")]
        GreaterThan = 4,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "LessThan")]
        LessThan = 5,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "GreaterThanOrEquals")]
        GreaterThanOrEquals = 6,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "LessThanOrEquals")]
        LessThanOrEquals = 7,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum GetCumulativeResultsResultDataPathoFlag
    {
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "VeryLow")]
        VeryLow = 0,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Low")]
        Low = 1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Unknown")]
        Unknown = 2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "High")]
        High = 3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "VeryHigh")]
        VeryHigh = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum GetCumulativeValuesResultDataPathoFlag
    {
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "VeryLow")]
        VeryLow = 0,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Low")]
        Low = 1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Unknown")]
        Unknown = 2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "High")]
        High = 3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "VeryHigh")]
        VeryHigh = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum GetMicrobiologyPricesTypeOfAccount
    {
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Unknown")]
        Unknown = 0,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "PanelPatient")]
        PanelPatient = 1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "PrivatePatient")]
        PrivatePatient = 2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "OtherInvoiceRecipient")]
        OtherInvoiceRecipient = 3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Sender")]
        Sender = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum GetResultPatientGender
    {
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Unknown")]
        Unknown = 0,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Female")]
        Female = 1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Male")]
        Male = 2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Undefined")]
        Undefined = 3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Diverse")]
        Diverse = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum GetResultResultDataPathoFlag
    {
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "VeryLow")]
        VeryLow = 0,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Low")]
        Low = 1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Unknown")]
        Unknown = 2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "High")]
        High = 3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "VeryHigh")]
        VeryHigh = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum GetResultResultInfoType
    {
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Unknown")]
        Unknown = 0,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Endbefund")]
        Endbefund = 1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Teilbefund")]
        Teilbefund = 2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "VorlaeufigerBefund")]
        VorlaeufigerBefund = 3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "ArchivBefund")]
        ArchivBefund = 4,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Nachforderung")]
        Nachforderung = 5,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum GetResultUserFilterInfoItemKind
    {
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Category")]
        Category = 0,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Type")]
        Type = 1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Archived")]
        Archived = 2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Query")]
        Query = 3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "StartDate")]
        StartDate = 4,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "EndDate")]
        EndDate = 5,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "SenderId")]
        SenderId = 6,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "SenderQuery")]
        SenderQuery = 7,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "MaterialIdent")]
        MaterialIdent = 8,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "MaterialQuery")]
        MaterialQuery = 9,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "TestIdent")]
        TestIdent = 10,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "TestQuery")]
        TestQuery = 11,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "LaboratoryId")]
        LaboratoryId = 12,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "DoctorId")]
        DoctorId = 13,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum GetResultsPatientInformationGender
    {
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Unknown")]
        Unknown = 0,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Female")]
        Female = 1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Male")]
        Male = 2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Undefined")]
        Undefined = 3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Diverse")]
        Diverse = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum HospitalGetMicrobiologyPricesTypeOfAccount
    {
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Unknown")]
        Unknown = 0,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "PanelPatient")]
        PanelPatient = 1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "PrivatePatient")]
        PrivatePatient = 2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "OtherInvoiceRecipient")]
        OtherInvoiceRecipient = 3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Sender")]
        Sender = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum HospitalOrderAdditionalFieldType
    {
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Text")]
        Text = 0,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Radio")]
        Radio = 1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Select")]
        Select = 2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Checkbox")]
        Checkbox = 3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "DateTime")]
        DateTime = 4,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Date")]
        Date = 5,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Time")]
        Time = 6,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Duration")]
        Duration = 7,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Number")]
        Number = 8,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum HospitalOrderAdditionalRecipientType
    {
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Unknown")]
        Unknown = 0,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Paper")]
        Paper = 1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Phone")]
        Phone = 2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Fax")]
        Fax = 3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "EMail")]
        EMail = 4,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "RDT")]
        RDT = 5,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "TourPost")]
        TourPost = 6,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "KVConnect")]
        KVConnect = 7,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum HospitalOrderAvailableHzVContractsHpmCheckSuccessful
    {
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Pending")]
        Pending = 0,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Success")]
        Success = 1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Failed")]
        Failed = 2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Error")]
        Error = 3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "NoContracts")]
        NoContracts = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum HospitalOrderBlockItemType
    {
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Undefined")]
        Undefined = 0,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Request")]
        Request = 1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Profile")]
        Profile = 2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "RequestProfile")]
        RequestProfile = 3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "DashboardFavorite")]
        DashboardFavorite = 4,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "InterlaboratoryProfile")]
        InterlaboratoryProfile = 5,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum HospitalOrderBlockItemTypeOfTreatment
    {
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Unknown")]
        Unknown = 0,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Curative")]
        Curative = 1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Preventive")]
        Preventive = 2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Abortion")]
        Abortion = 3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "EvidenceMedicalTreatment")]
        EvidenceMedicalTreatment = 4,
    }
}
