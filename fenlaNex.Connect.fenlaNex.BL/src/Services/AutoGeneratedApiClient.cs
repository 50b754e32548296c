namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    #pragma warning disable // Disable all warnings

    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum OrderAdditionalRecipientType
    {
        [System.Runtime.Serialization.EnumMember(Value = "Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = "Paper")]
        Paper = 1,
        [System.Runtime.Serialization.EnumMember(Value = "Phone")]
        Phone = 2,
        [System.Runtime.Serialization.EnumMember(Value = "Fax")]
        Fax = 3,
        [System.Runtime.Serialization.EnumMember(Value = "EMail")]
        EMail = 4,
        [System.Runtime.Serialization.EnumMember(Value = "RDT")]
        RDT = 5,
        [System.Runtime.Serialization.EnumMember(Value = "TourPost")]
        TourPost = 6,
        [System.Runtime.Serialization.EnumMember(Value = "KVConnect")]
        KVConnect = 7,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum OrderAvailableHzVContractsHpmCheckSuccessful
    {
        [System.Runtime.Serialization.EnumMember(Value = "Pending")]
        Pending = 0,
        [System.Runtime.Serialization.EnumMember(Value = "Success")]
        Success = 1,
        [System.Runtime.Serialization.EnumMember(Value = "Failed")]
        Failed = 2,
        [System.Runtime.Serialization.EnumMember(Value = "Error")]
        Error = 3,
        [System.Runtime.Serialization.EnumMember(Value = "NoContracts")]
        NoContracts = 4,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum OrderBlockItemType
    {
        [System.Runtime.Serialization.EnumMember(Value = "Undefined")]
        Undefined = 0,
        [System.Runtime.Serialization.EnumMember(Value = "Request")]
        Request = 1,
        [System.Runtime.Serialization.EnumMember(Value = "Profile")]
        Profile = 2,
        [System.Runtime.Serialization.EnumMember(Value = "RequestProfile")]
        RequestProfile = 3,
        [System.Runtime.Serialization.EnumMember(Value = "DashboardFavorite")]
        DashboardFavorite = 4,
        [System.Runtime.Serialization.EnumMember(Value = "InterlaboratoryProfile")]
        InterlaboratoryProfile = 5,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum OrderBlockItemTypeOfTreatment
    {
        [System.Runtime.Serialization.EnumMember(Value = "Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = "Curative")]
        Curative = 1,
        [System.Runtime.Serialization.EnumMember(Value = "Preventive")]
        Preventive = 2,
        [System.Runtime.Serialization.EnumMember(Value = "Abortion")]
        Abortion = 3,
        [System.Runtime.Serialization.EnumMember(Value = "EvidenceMedicalTreatment")]
        EvidenceMedicalTreatment = 4,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum OrderConditionInfoOperator
    {
        [System.Runtime.Serialization.EnumMember(Value = "Equals")]
        Equals = 0,
        [System.Runtime.Serialization.EnumMember(Value = "NotEqualTo")]
        NotEqualTo = 1,
        [System.Runtime.Serialization.EnumMember(Value = "StartsWith")]
        StartsWith = 2,
        [System.Runtime.Serialization.EnumMember(Value = "EndsWith")]
        EndsWith = 3,
        [System.Runtime.Serialization.EnumMember(Value = "Contains")]
        Contains = 4,
        [System.Runtime.Serialization.EnumMember(Value = "GreaterThan")]
        GreaterThan = 5,
        [System.Runtime.Serialization.EnumMember(Value = "GreaterThanOrEqualTo")]
        GreaterThanOrEqualTo = 6,
        [System.Runtime.Serialization.EnumMember(Value = "LessThan")]
        LessThan = 7,
        [System.Runtime.Serialization.EnumMember(Value = "LessThanOrEqualTo")]
        LessThanOrEqualTo = 8,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum OrderGenerationGroupSettlementType
    {
        [System.Runtime.Serialization.EnumMember(Value = "Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = "PrivateLg")]
        PrivateLg = 1,
        [System.Runtime.Serialization.EnumMember(Value = "PrivateGoae")]
        PrivateGoae = 2,
        [System.Runtime.Serialization.EnumMember(Value = "HealthInsuranceLg")]
        HealthInsuranceLg = 3,
        [System.Runtime.Serialization.EnumMember(Value = "HzvContractComplexService")]
        HzvContractComplexService = 4,
        [System.Runtime.Serialization.EnumMember(Value = "HealthInsuranceEbm")]
        HealthInsuranceEbm = 5,
        [System.Runtime.Serialization.EnumMember(Value = "CollectiveInvoice")]
        CollectiveInvoice = 6,
        [System.Runtime.Serialization.EnumMember(Value = "IgelInPrivateLg")]
        IgelInPrivateLg = 7,
        [System.Runtime.Serialization.EnumMember(Value = "Igel")]
        Igel = 8,
        [System.Runtime.Serialization.EnumMember(Value = "IgelPvs")]
        IgelPvs = 9,
        [System.Runtime.Serialization.EnumMember(Value = "MibiPanelPatient")]
        MibiPanelPatient = 10,
        [System.Runtime.Serialization.EnumMember(Value = "MibiPrivatePatient")]
        MibiPrivatePatient = 11,
        [System.Runtime.Serialization.EnumMember(Value = "MibiSender")]
        MibiSender = 12,
        [System.Runtime.Serialization.EnumMember(Value = "MibiOtherInvoiceRecipient")]
        MibiOtherInvoiceRecipient = 13,
        [System.Runtime.Serialization.EnumMember(Value = "HealthInsuranceEbmPreventive")]
        HealthInsuranceEbmPreventive = 14,
        [System.Runtime.Serialization.EnumMember(Value = "HealthInsuranceEbmPattern6")]
        HealthInsuranceEbmPattern6 = 15,
        [System.Runtime.Serialization.EnumMember(Value = "HealthInsuranceEbmPattern39")]
        HealthInsuranceEbmPattern39 = 16,
        [System.Runtime.Serialization.EnumMember(Value = "MibiIgel")]
        MibiIgel = 17,
        [System.Runtime.Serialization.EnumMember(Value = "MiBiIgelPVS")]
        MiBiIgelPVS = 18,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum OrderGetResponseCurrentStatus
    {
        [System.Runtime.Serialization.EnumMember(Value = "Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = "New")]
        New = 1,
        [System.Runtime.Serialization.EnumMember(Value = "Open")]
        Open = 2,
        [System.Runtime.Serialization.EnumMember(Value = "Approved")]
        Approved = 3,
        [System.Runtime.Serialization.EnumMember(Value = "Sent")]
        Sent = 4,
        [System.Runtime.Serialization.EnumMember(Value = "Done")]
        Done = 5,
        [System.Runtime.Serialization.EnumMember(Value = "Cancelled")]
        Cancelled = 6,
        [System.Runtime.Serialization.EnumMember(Value = "Archived")]
        Archived = 7,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum OrderGetResponseDmpIdentifier
    {
        [System.Runtime.Serialization.EnumMember(Value = "Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = "DiabetesType2")]
        DiabetesType2 = 1,
        [System.Runtime.Serialization.EnumMember(Value = "BreastCancer")]
        BreastCancer = 2,
        [System.Runtime.Serialization.EnumMember(Value = "CoronaryHeartDisease")]
        CoronaryHeartDisease = 3,
        [System.Runtime.Serialization.EnumMember(Value = "DiabetesType1")]
        DiabetesType1 = 4,
        [System.Runtime.Serialization.EnumMember(Value = "Asthma")]
        Asthma = 5,
        [System.Runtime.Serialization.EnumMember(Value = "Copd")]
        Copd = 6,
        [System.Runtime.Serialization.EnumMember(Value = "ChronicHeartInsufficiency")]
        ChronicHeartInsufficiency = 7,
        [System.Runtime.Serialization.EnumMember(Value = "Depression")]
        Depression = 8,
        [System.Runtime.Serialization.EnumMember(Value = "BackPain")]
        BackPain = 9,
        [System.Runtime.Serialization.EnumMember(Value = "Rheumatism")]
        Rheumatism = 10,
        [System.Runtime.Serialization.EnumMember(Value = "Osteoporosis")]
        Osteoporosis = 11,
        [System.Runtime.Serialization.EnumMember(Value = "Adipositas")]
        Adipositas = 12,
        [System.Runtime.Serialization.EnumMember(Value = "DiabetesType2AndKhk")]
        DiabetesType2AndKhk = 13,
        [System.Runtime.Serialization.EnumMember(Value = "AsthmaAndDiabetesType2")]
        AsthmaAndDiabetesType2 = 14,
        [System.Runtime.Serialization.EnumMember(Value = "CopdAndDiabetesType2")]
        CopdAndDiabetesType2 = 15,
        [System.Runtime.Serialization.EnumMember(Value = "CopdAndKhk")]
        CopdAndKhk = 16,
        [System.Runtime.Serialization.EnumMember(Value = "CopdDiabetesType2AndKhk")]
        CopdDiabetesType2AndKhk = 17,
        [System.Runtime.Serialization.EnumMember(Value = "AsthmaAndKhk")]
        AsthmaAndKhk = 18,
        [System.Runtime.Serialization.EnumMember(Value = "AsthmaDiabetesType2AndKhk")]
        AsthmaDiabetesType2AndKhk = 19,
        [System.Runtime.Serialization.EnumMember(Value = "BreastCancerAndDiabetesType2")]
        BreastCancerAndDiabetesType2 = 20,
        [System.Runtime.Serialization.EnumMember(Value = "DiabetesType1AndKhk")]
        DiabetesType1AndKhk = 21,
        [System.Runtime.Serialization.EnumMember(Value = "AsthmaAndDiabetesType1")]
        AsthmaAndDiabetesType1 = 22,
        [System.Runtime.Serialization.EnumMember(Value = "AsthmaAndBreastCancer")]
        AsthmaAndBreastCancer = 23,
        [System.Runtime.Serialization.EnumMember(Value = "BreastCancerAndKhk")]
        BreastCancerAndKhk = 24,
        [System.Runtime.Serialization.EnumMember(Value = "BreastCancerAndCopd")]
        BreastCancerAndCopd = 25,
        [System.Runtime.Serialization.EnumMember(Value = "CopdAndDiabetesType1")]
        CopdAndDiabetesType1 = 26,
        [System.Runtime.Serialization.EnumMember(Value = "BreastCancerDiabetesType2AndKhk")]
        BreastCancerDiabetesType2AndKhk = 27,
        [System.Runtime.Serialization.EnumMember(Value = "AsthmaBreastCancerAndDiabetesType2")]
        AsthmaBreastCancerAndDiabetesType2 = 28,
        [System.Runtime.Serialization.EnumMember(Value = "BreastCancerAndDiabetesType1")]
        BreastCancerAndDiabetesType1 = 29,
        [System.Runtime.Serialization.EnumMember(Value = "CopdDiabetesType1AndKhk")]
        CopdDiabetesType1AndKhk = 30,
        [System.Runtime.Serialization.EnumMember(Value = "BreastCancerCopdAndDiabetesType2")]
        BreastCancerCopdAndDiabetesType2 = 31,
        [System.Runtime.Serialization.EnumMember(Value = "AsthmaDiabetesType1AndKhk")]
        AsthmaDiabetesType1AndKhk = 32,
        [System.Runtime.Serialization.EnumMember(Value = "AsthmaBreastCancerAndKhk")]
        AsthmaBreastCancerAndKhk = 33,
        [System.Runtime.Serialization.EnumMember(Value = "BreastCancerCopdAndKhk")]
        BreastCancerCopdAndKhk = 34,
        [System.Runtime.Serialization.EnumMember(Value = "BreastCancerCopdDiabetesType2AndKhk")]
        BreastCancerCopdDiabetesType2AndKhk = 35,
        [System.Runtime.Serialization.EnumMember(Value = "AsthmaBreastCancerDiabetesType2AndKhk")]
        AsthmaBreastCancerDiabetesType2AndKhk = 36,
        [System.Runtime.Serialization.EnumMember(Value = "BreastCancerDiabetesType1AndKhk")]
        BreastCancerDiabetesType1AndKhk = 37,
        [System.Runtime.Serialization.EnumMember(Value = "AsthmaBreastCancerAndDiabetesType1")]
        AsthmaBreastCancerAndDiabetesType1 = 38,
        [System.Runtime.Serialization.EnumMember(Value = "AsthmaBreastCancerDiabetesType1AndKhk")]
        AsthmaBreastCancerDiabetesType1AndKhk = 39,
        [System.Runtime.Serialization.EnumMember(Value = "BreastCancerCopdAndDiabetesType1")]
        BreastCancerCopdAndDiabetesType1 = 40,
        [System.Runtime.Serialization.EnumMember(Value = "BreastCancerCopdDiabetesType1AndKhk")]
        BreastCancerCopdDiabetesType1AndKhk = 41,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum OrderGetResponseExaminationReason
    {
        [System.Runtime.Serialization.EnumMember(Value = "Precaution")]
        Precaution = 0,
        [System.Runtime.Serialization.EnumMember(Value = "FollowUp")]
        FollowUp = 1,
        [System.Runtime.Serialization.EnumMember(Value = "ConditionPre")]
        ConditionPre = 2,
        [System.Runtime.Serialization.EnumMember(Value = "ConditionPost")]
        ConditionPost = 3,
        [System.Runtime.Serialization.EnumMember(Value = "Eliminiation")]
        Eliminiation = 4,
        [System.Runtime.Serialization.EnumMember(Value = "Confirmation")]
        Confirmation = 5,
        [System.Runtime.Serialization.EnumMember(Value = "SpecificSearching")]
        SpecificSearching = 6,
        [System.Runtime.Serialization.EnumMember(Value = "UnspecificSearching")]
        UnspecificSearching = 7,
        [System.Runtime.Serialization.EnumMember(Value = "ResultChecking")]
        ResultChecking = 8,
        [System.Runtime.Serialization.EnumMember(Value = "FinalChecking")]
        FinalChecking = 9,
        [System.Runtime.Serialization.EnumMember(Value = "VaccinationControl")]
        VaccinationControl = 10,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum OrderGetResponseExaminationReasonSpecification
    {
        [System.Runtime.Serialization.EnumMember(Value = "Procedure")]
        Procedure = 0,
        [System.Runtime.Serialization.EnumMember(Value = "DrugAdministration")]
        DrugAdministration = 1,
        [System.Runtime.Serialization.EnumMember(Value = "UnclearFever")]
        UnclearFever = 2,
        [System.Runtime.Serialization.EnumMember(Value = "Infection")]
        Infection = 3,
        [System.Runtime.Serialization.EnumMember(Value = "Rheumatism")]
        Rheumatism = 4,
        [System.Runtime.Serialization.EnumMember(Value = "Allergy")]
        Allergy = 5,
        [System.Runtime.Serialization.EnumMember(Value = "Cardiovascular")]
        Cardiovascular = 6,
        [System.Runtime.Serialization.EnumMember(Value = "Tumor")]
        Tumor = 7,
        [System.Runtime.Serialization.EnumMember(Value = "Vaccinations")]
        Vaccinations = 8,
        [System.Runtime.Serialization.EnumMember(Value = "Travelling")]
        Travelling = 9,
        [System.Runtime.Serialization.EnumMember(Value = "ImmunityAfterInfection")]
        ImmunityAfterInfection = 10,
        [System.Runtime.Serialization.EnumMember(Value = "Other")]
        Other = 11,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum OrderGetResponseFeeRegulations
    {
        [System.Runtime.Serialization.EnumMember(Value = "Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = "EBM")]
        EBM = 1,
        [System.Runtime.Serialization.EnumMember(Value = "BMAE")]
        BMAE = 2,
        [System.Runtime.Serialization.EnumMember(Value = "EGO")]
        EGO = 3,
        [System.Runtime.Serialization.EnumMember(Value = "GOAE")]
        GOAE = 4,
        [System.Runtime.Serialization.EnumMember(Value = "GOAE88")]
        GOAE88 = 5,
        [System.Runtime.Serialization.EnumMember(Value = "GOAE96")]
        GOAE96 = 6,
        [System.Runtime.Serialization.EnumMember(Value = "BG")]
        BG = 7,
        [System.Runtime.Serialization.EnumMember(Value = "HZV")]
        HZV = 8,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum OrderGetResponseInitialTypeOfTreatment
    {
        [System.Runtime.Serialization.EnumMember(Value = "Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = "Curative")]
        Curative = 1,
        [System.Runtime.Serialization.EnumMember(Value = "Preventive")]
        Preventive = 2,
        [System.Runtime.Serialization.EnumMember(Value = "Abortion")]
        Abortion = 3,
        [System.Runtime.Serialization.EnumMember(Value = "EvidenceMedicalTreatment")]
        EvidenceMedicalTreatment = 4,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum OrderGetResponseSpecialPersonGroup
    {
        [System.Runtime.Serialization.EnumMember(Value = "Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = "SozialhilfeEmpfaenger")]
        SozialhilfeEmpfaenger = 1,
        [System.Runtime.Serialization.EnumMember(Value = "Bvg")]
        Bvg = 2,
        [System.Runtime.Serialization.EnumMember(Value = "Sva")]
        Sva = 3,
        [System.Runtime.Serialization.EnumMember(Value = "SvaPauschal")]
        SvaPauschal = 4,
        [System.Runtime.Serialization.EnumMember(Value = "Asylbewerber")]
        Asylbewerber = 5,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum OrderGetResponseTypeOfAccount
    {
        [System.Runtime.Serialization.EnumMember(Value = "Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = "PanelPatient")]
        PanelPatient = 1,
        [System.Runtime.Serialization.EnumMember(Value = "PrivatePatient")]
        PrivatePatient = 2,
        [System.Runtime.Serialization.EnumMember(Value = "OtherInvoiceRecipient")]
        OtherInvoiceRecipient = 3,
        [System.Runtime.Serialization.EnumMember(Value = "Sender")]
        Sender = 4,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum OrderGetResponseTypeOfTreatment
    {
        [System.Runtime.Serialization.EnumMember(Value = "Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = "Curative")]
        Curative = 1,
        [System.Runtime.Serialization.EnumMember(Value = "Preventive")]
        Preventive = 2,
        [System.Runtime.Serialization.EnumMember(Value = "Abortion")]
        Abortion = 3,
        [System.Runtime.Serialization.EnumMember(Value = "EvidenceMedicalTreatment")]
        EvidenceMedicalTreatment = 4,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum OrderInsuranceProviderSettlementArea
    {
        [System.Runtime.Serialization.EnumMember(Value = "KBA")]
        KBA = 0,
        [System.Runtime.Serialization.EnumMember(Value = "DA")]
        DA = 1,
        [System.Runtime.Serialization.EnumMember(Value = "DS")]
        DS = 2,
        [System.Runtime.Serialization.EnumMember(Value = "MS")]
        MS = 3,
        [System.Runtime.Serialization.EnumMember(Value = "PENDEK")]
        PENDEK = 4,
        [System.Runtime.Serialization.EnumMember(Value = "SNDEK")]
        SNDEK = 5,
        [System.Runtime.Serialization.EnumMember(Value = "FZ")]
        FZ = 6,
        [System.Runtime.Serialization.EnumMember(Value = "D")]
        D = 7,
        [System.Runtime.Serialization.EnumMember(Value = "U")]
        U = 8,
        [System.Runtime.Serialization.EnumMember(Value = "R")]
        R = 9,
        [System.Runtime.Serialization.EnumMember(Value = "H")]
        H = 10,
        [System.Runtime.Serialization.EnumMember(Value = "AO")]
        AO = 11,
        [System.Runtime.Serialization.EnumMember(Value = "AOP")]
        AOP = 12,
        [System.Runtime.Serialization.EnumMember(Value = "WBAP")]
        WBAP = 13,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum OrderInsuranceProviderSettlementSection
    {
        [System.Runtime.Serialization.EnumMember(Value = "Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = "Primary")]
        Primary = 1,
        [System.Runtime.Serialization.EnumMember(Value = "SVA")]
        SVA = 2,
        [System.Runtime.Serialization.EnumMember(Value = "BVG")]
        BVG = 3,
        [System.Runtime.Serialization.EnumMember(Value = "BEG")]
        BEG = 4,
        [System.Runtime.Serialization.EnumMember(Value = "GG")]
        GG = 5,
        [System.Runtime.Serialization.EnumMember(Value = "RHS")]
        RHS = 6,
        [System.Runtime.Serialization.EnumMember(Value = "SHT")]
        SHT = 7,
        [System.Runtime.Serialization.EnumMember(Value = "BVFG")]
        BVFG = 8,
        [System.Runtime.Serialization.EnumMember(Value = "AS")]
        AS = 9,
        [System.Runtime.Serialization.EnumMember(Value = "Abortions")]
        Abortions = 10,
    }

#pragma warning restore  // Enable all warnings
}
