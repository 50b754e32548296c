namespace fenlaNex.Connect.ValraRo.TI.BL.Services.V3
{
    
    using System = global::System;
    
    /// <summary>
    /// Abrechnungsart
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderGetResponseTypeOfAccount
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"PanelPatient")]
        PanelPatient = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"PrivatePatient")]
        PrivatePatient = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"OtherInvoiceRecipient")]
        OtherInvoiceRecipient = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"Sender")]
        Sender = 4,
    }
    
    /// <summary>
    /// Versicherungsart
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderGetResponseKindOfInsurance
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"Member")]
        Member = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"FamilyInsurance")]
        FamilyInsurance = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"Pensioner")]
        Pensioner = 3,
    }
    
    /// <summary>
    /// Tarif im Rahmen der Sonderform der PKV
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderGetResponsePrivateTariff
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"Private")]
        Private = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"Post")]
        Post = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"KVB")]
        KVB = 3,
    }
    
    /// <summary>
    /// Sonderpersonengruppe (SPG)
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderGetResponseSpecialPersonGroup
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"SozialhilfeEmpfaenger")]
        SozialhilfeEmpfaenger = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"Bvg")]
        Bvg = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"Sva")]
        Sva = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"SvaPauschal")]
        SvaPauschal = 4,
        [System.Runtime.Serialization.EnumMember(Value = @"Asylbewerber")]
        Asylbewerber = 5,
    }
    
    /// <summary>
    /// DMP-Kennzeichen
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderGetResponseDmpIdentifier
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"DiabetesType2")]
        DiabetesType2 = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"BreastCancer")]
        BreastCancer = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"CoronaryHeartDisease")]
        CoronaryHeartDisease = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"DiabetesType1")]
        DiabetesType1 = 4,
        [System.Runtime.Serialization.EnumMember(Value = @"Asthma")]
        Asthma = 5,
        [System.Runtime.Serialization.EnumMember(Value = @"Copd")]
        Copd = 6,
        [System.Runtime.Serialization.EnumMember(Value = @"ChronicHeartInsufficiency")]
        ChronicHeartInsufficiency = 7,
        [System.Runtime.Serialization.EnumMember(Value = @"Depression")]
        Depression = 8,
        [System.Runtime.Serialization.EnumMember(Value = @"BackPain")]
        BackPain = 9,
        [System.Runtime.Serialization.EnumMember(Value = @"Rheumatism")]
        Rheumatism = 10,
        [System.Runtime.Serialization.EnumMember(Value = @"Osteoporosis")]
        Osteoporosis = 11,
    }
    
    /// <summary>
    /// Anlass der Untersuchung
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderGetResponseExaminationReason
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Precaution")]
        Precaution = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"FollowUp")]
        FollowUp = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"ConditionPre")]
        ConditionPre = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"ConditionPost")]
        ConditionPost = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"Eliminiation")]
        Eliminiation = 4,
        [System.Runtime.Serialization.EnumMember(Value = @"Confirmation")]
        Confirmation = 5,
        [System.Runtime.Serialization.EnumMember(Value = @"SpecificSearching")]
        SpecificSearching = 6,
        [System.Runtime.Serialization.EnumMember(Value = @"UnspecificSearching")]
        UnspecificSearching = 7,
        [System.Runtime.Serialization.EnumMember(Value = @"ResultChecking")]
        ResultChecking = 8,
        [System.Runtime.Serialization.EnumMember(Value = @"FinalChecking")]
        FinalChecking = 9,
        [System.Runtime.Serialization.EnumMember(Value = @"VaccinationControl")]
        VaccinationControl = 10,
    }
    
    /// <summary>
    /// Vermerk als genauere Beschreibung des Anlasses der Untersuchung
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderGetResponseExaminationReasonSpecification
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Procedure")]
        Procedure = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"DrugAdministration")]
        DrugAdministration = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"UnclearFever")]
        UnclearFever = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"Infection")]
        Infection = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"Rheumatism")]
        Rheumatism = 4,
        [System.Runtime.Serialization.EnumMember(Value = @"Allergy")]
        Allergy = 5,
        [System.Runtime.Serialization.EnumMember(Value = @"Cardiovascular")]
        Cardiovascular = 6,
        [System.Runtime.Serialization.EnumMember(Value = @"Tumor")]
        Tumor = 7,
        [System.Runtime.Serialization.EnumMember(Value = @"Vaccinations")]
        Vaccinations = 8,
        [System.Runtime.Serialization.EnumMember(Value = @"Travelling")]
        Travelling = 9,
        [System.Runtime.Serialization.EnumMember(Value = @"ImmunityAfterInfection")]
        ImmunityAfterInfection = 10,
        [System.Runtime.Serialization.EnumMember(Value = @"Other")]
        Other = 11,
    }
    
    /// <summary>
    /// Gebührenordnung
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderGetResponseFeeRegulations
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"BMAE")]
        BMAE = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"EGO")]
        EGO = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"GOAE96")]
        GOAE96 = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"BG")]
        BG = 4,
        [System.Runtime.Serialization.EnumMember(Value = @"GOAE88")]
        GOAE88 = 5,
        [System.Runtime.Serialization.EnumMember(Value = @"HZV")]
        HZV = 6,
    }
    
    /// <summary>
    /// Art der Untersuchung
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderGetResponseMethodOfExamination
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"ContractService")]
        ContractService = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"ConsultativeExamination")]
        ConsultativeExamination = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"CoOrFurtherTreatment")]
        CoOrFurtherTreatment = 3,
    }
    
    /// <summary>
    /// Geschlecht des Patienten
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderPatientGender
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"Female")]
        Female = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"Male")]
        Male = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"Undefined")]
        Undefined = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"Diverse")]
        Diverse = 4,
    }
    
    /// <summary>
    /// Art der Behandlung
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderGetResponseTypeOfTreatment
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"Curative")]
        Curative = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"Preventive")]
        Preventive = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"Abortion")]
        Abortion = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"EvidenceMedicalTreatment")]
        EvidenceMedicalTreatment = 4,
    }
    
    /// <summary>
    /// Vorgesehene Art der Behandlung
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderGetResponseInitialTypeOfTreatment
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"Curative")]
        Curative = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"Preventive")]
        Preventive = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"Abortion")]
        Abortion = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"EvidenceMedicalTreatment")]
        EvidenceMedicalTreatment = 4,
    }
    
    /// <summary>
    /// Abrechnungsbereich LKF½ PSK(§ 295 Absatz 1b SGB V)
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderInsuranceProviderSettlementArea
    {
        [System.Runtime.Serialization.EnumMember(Value = @"KBA")]
        KBA = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"DA")]
        DA = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"DS")]
        DS = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"MS")]
        MS = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"PENDEK")]
        PENDEK = 4,
        [System.Runtime.Serialization.EnumMember(Value = @"SNDEK")]
        SNDEK = 5,
        [System.Runtime.Serialization.EnumMember(Value = @"FZ")]
        FZ = 6,
        [System.Runtime.Serialization.EnumMember(Value = @"D")]
        D = 7,
        [System.Runtime.Serialization.EnumMember(Value = @"U")]
        U = 8,
        [System.Runtime.Serialization.EnumMember(Value = @"R")]
        R = 9,
        [System.Runtime.Serialization.EnumMember(Value = @"H")]
        H = 10,
        [System.Runtime.Serialization.EnumMember(Value = @"AO")]
        AO = 11,
        [System.Runtime.Serialization.EnumMember(Value = @"AOP")]
        AOP = 12,
        [System.Runtime.Serialization.EnumMember(Value = @"WBAP")]
        WBAP = 13,
    }
    
    /// <summary>
    /// Abrechnungsbereich LKF½ Abschnitt(§ 295 Absatz 3a SGB V)
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderInsuranceProviderSettlementSection
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"Primary")]
        Primary = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"SVA")]
        SVA = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"BVG")]
        BVG = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"BEG")]
        BEG = 4,
        [System.Runtime.Serialization.EnumMember(Value = @"GG")]
        GG = 5,
        [System.Runtime.Serialization.EnumMember(Value = @"RHS")]
        RHS = 6,
        [System.Runtime.Serialization.EnumMember(Value = @"SHT")]
        SHT = 7,
        [System.Runtime.Serialization.EnumMember(Value = @"BVFG")]
        BVFG = 8,
        [System.Runtime.Serialization.EnumMember(Value = @"AS")]
        AS = 9,
        [System.Runtime.Serialization.EnumMember(Value = @"Abortions")]
        Abortions = 10,
    }
    
    /// <summary>
    /// Art der Abrechnung
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderNumberGeneratorNumberInfoSettlementType
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"PrivateLg")]
        PrivateLg = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"PrivateGoae")]
        PrivateGoae = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"HealthInsuranceLg")]
        HealthInsuranceLg = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"HzvContractComplexService")]
        HzvContractComplexService = 4,
        [System.Runtime.Serialization.EnumMember(Value = @"HealthInsuranceEbm")]
        HealthInsuranceEbm = 5,
        [System.Runtime.Serialization.EnumMember(Value = @"CollectiveInvoice")]
        CollectiveInvoice = 6,
        [System.Runtime.Serialization.EnumMember(Value = @"IgelInPrivateLg")]
        IgelInPrivateLg = 7,
        [System.Runtime.Serialization.EnumMember(Value = @"Igel")]
        Igel = 8,
        [System.Runtime.Serialization.EnumMember(Value = @"IgelPvs")]
        IgelPvs = 9,
        [System.Runtime.Serialization.EnumMember(Value = @"MibiPanelPatient")]
        MibiPanelPatient = 10,
        [System.Runtime.Serialization.EnumMember(Value = @"MibiPrivatePatient")]
        MibiPrivatePatient = 11,
        [System.Runtime.Serialization.EnumMember(Value = @"MibiSender")]
        MibiSender = 12,
        [System.Runtime.Serialization.EnumMember(Value = @"MibiOtherInvoiceRecipient")]
        MibiOtherInvoiceRecipient = 13,
        [System.Runtime.Serialization.EnumMember(Value = @"HealthInsuranceEbmPreventive")]
        HealthInsuranceEbmPreventive = 14,
        [System.Runtime.Serialization.EnumMember(Value = @"HealthInsuranceEbmPattern6")]
        HealthInsuranceEbmPattern6 = 15,
        [System.Runtime.Serialization.EnumMember(Value = @"HealthInsuranceEbmPattern39")]
        HealthInsuranceEbmPattern39 = 16,
        [System.Runtime.Serialization.EnumMember(Value = @"MibiIgel")]
        MibiIgel = 17,
        [System.Runtime.Serialization.EnumMember(Value = @"MiBiIgelPVS")]
        MiBiIgelPVS = 18,
    }
    
    /// <summary>
    /// Art/Typ der Nummernanfrage
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderNumberGeneratorNumberRequestBillingInformation
    {
        [System.Runtime.Serialization.EnumMember(Value = @"GkvLaboratorySpecialist")]
        GkvLaboratorySpecialist = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"GkvCollaborativeLaboratory")]
        GkvCollaborativeLaboratory = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"PkvLaboratorySpecialist")]
        PkvLaboratorySpecialist = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"PkvCollaborativeLaboratory")]
        PkvCollaborativeLaboratory = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"SelectiveContract")]
        SelectiveContract = 4,
        [System.Runtime.Serialization.EnumMember(Value = @"Igel")]
        Igel = 5,
        [System.Runtime.Serialization.EnumMember(Value = @"OtherCostTakeover")]
        OtherCostTakeover = 6,
        [System.Runtime.Serialization.EnumMember(Value = @"Asv")]
        Asv = 7,
        [System.Runtime.Serialization.EnumMember(Value = @"GkvLaboratorySpecialistPreventive")]
        GkvLaboratorySpecialistPreventive = 8,
        [System.Runtime.Serialization.EnumMember(Value = @"GkvCollaborativeLaboratoryPreventive")]
        GkvCollaborativeLaboratoryPreventive = 9,
        [System.Runtime.Serialization.EnumMember(Value = @"NoAllocation")]
        NoAllocation = 10,
        [System.Runtime.Serialization.EnumMember(Value = @"Cancelled")]
        Cancelled = 11,
    }
    
    /// <summary>
    /// Abrechnungsweg
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderPrepareInsuranceInfoAccountType
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"PanelPatient")]
        PanelPatient = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"PrivatePatient")]
        PrivatePatient = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"OtherInvoiceRecipient")]
        OtherInvoiceRecipient = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"Sender")]
        Sender = 4,
    }
    
    /// <summary>
    /// Versicherungsart
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderPrepareInsuranceInfoInsuranceType
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"Member")]
        Member = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"FamilyInsurance")]
        FamilyInsurance = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"Pensioner")]
        Pensioner = 3,
    }
    
    /// <summary>
    /// Tarif im Rahmen der Sonderform der PKV
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderPrepareInsuranceInfoPrivateTariff
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"Private")]
        Private = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"Post")]
        Post = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"KVB")]
        KVB = 3,
    }
    
    /// <summary>
    /// DMP-Kennzeichen
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderPrepareOrderDetailsDmpIdentifier
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"DiabetesType2")]
        DiabetesType2 = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"BreastCancer")]
        BreastCancer = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"CoronaryHeartDisease")]
        CoronaryHeartDisease = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"DiabetesType1")]
        DiabetesType1 = 4,
        [System.Runtime.Serialization.EnumMember(Value = @"Asthma")]
        Asthma = 5,
        [System.Runtime.Serialization.EnumMember(Value = @"Copd")]
        Copd = 6,
        [System.Runtime.Serialization.EnumMember(Value = @"ChronicHeartInsufficiency")]
        ChronicHeartInsufficiency = 7,
        [System.Runtime.Serialization.EnumMember(Value = @"Depression")]
        Depression = 8,
        [System.Runtime.Serialization.EnumMember(Value = @"BackPain")]
        BackPain = 9,
        [System.Runtime.Serialization.EnumMember(Value = @"Rheumatism")]
        Rheumatism = 10,
        [System.Runtime.Serialization.EnumMember(Value = @"Osteoporosis")]
        Osteoporosis = 11,
    }
    
    /// <summary>
    /// Gebührenordnung
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderPrepareOrderDetailsFeeRegulations
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"BMAE")]
        BMAE = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"EGO")]
        EGO = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"GOAE96")]
        GOAE96 = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"BG")]
        BG = 4,
        [System.Runtime.Serialization.EnumMember(Value = @"GOAE88")]
        GOAE88 = 5,
        [System.Runtime.Serialization.EnumMember(Value = @"HZV")]
        HZV = 6,
    }
    
    /// <summary>
    /// Sonderpersonengruppe (SPG)
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderPrepareOrderDetailsSpecialPersonGroup
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"SozialhilfeEmpfaenger")]
        SozialhilfeEmpfaenger = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"Bvg")]
        Bvg = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"Sva")]
        Sva = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"SvaPauschal")]
        SvaPauschal = 4,
        [System.Runtime.Serialization.EnumMember(Value = @"Asylbewerber")]
        Asylbewerber = 5,
    }
    
    /// <summary>
    /// Art der Behandlung
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderPrepareOrderDetailsTreatmentType
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"Curative")]
        Curative = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"Preventive")]
        Preventive = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"Abortion")]
        Abortion = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"EvidenceMedicalTreatment")]
        EvidenceMedicalTreatment = 4,
    }
    
    /// <summary>
    /// Vorgesehene Art der Behandlung
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderPrepareOrderDetailsInitialTypeOfTreatment
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"Curative")]
        Curative = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"Preventive")]
        Preventive = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"Abortion")]
        Abortion = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"EvidenceMedicalTreatment")]
        EvidenceMedicalTreatment = 4,
    }
    
    /// <summary>
    /// Geschlecht des Patienten
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderPrepareOrderPatientGender
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"Female")]
        Female = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"Male")]
        Male = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"Undefined")]
        Undefined = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"Diverse")]
        Diverse = 4,
    }
    
    /// <summary>
    /// Param order_init_step="Material" (Stepped RespondWithImageByte)
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderPrepareRequestInitStep
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Patient")]
        Patient = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"OrderData")]
        OrderData = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"Requests")]
        Requests = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"Material")]
        Material = 3,
    }
}
