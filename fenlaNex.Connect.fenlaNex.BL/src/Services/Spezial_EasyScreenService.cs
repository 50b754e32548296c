namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    using System = global::System;

    /// <summary>
    /// Sortierung
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum SortColumn3 
    {
        /// <summary>
        /// Keine
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"None")]
        None = 0,
        
        /// <summary>
        /// Name
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Name")]
        Name = 1,
        
        /// <summary>
        /// Straße
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Street")]
        Street = 2,
        
        /// <summary>
        /// PLZ
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Zip")]
        Zip = 3,
        
        /// <summary>
        /// Ort
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"City")]
        City = 4,
        
        /// <summary>
        /// Website
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Website")]
        Website = 5,
        
        /// <summary>
        /// E-Mail
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Email")]
        Email = 6,
        
        /// <summary>
        /// Telefon
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Phone")]
        Phone = 7,
        
        /// <summary>
        /// Fax
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Fax")]
        Fax = 8,
    
    }
    
    /// <summary>
    /// Designation of the type of the sender person
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum SenderInfoPersonStatus 
    {
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"FirstInducer")]
        FirstInducer = 0,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"SenderDoctor")]
        SenderDoctor = 1,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"SenderOther")]
        SenderOther = 2,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"Insurant")]
        Insurant = 3,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"InvoiceRecipient")]
        InvoiceRecipient = 4,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"Representative")]
        Representative = 5,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"LaboratoryDoctor")]
        LaboratoryDoctor = 6,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"ServiceProvider")]
        ServiceProvider = 7,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"SoftwareResponsible")]
        SoftwareResponsible = 8,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"AdditionalResultRecipient")]
        AdditionalResultRecipient = 9,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"Owner")]
        Owner = 10,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"Patient")]
        Patient = 11,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"Remitter")]
        Remitter = 12,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"GovernmentInstitution")]
        GovernmentInstitution = 13,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"OtherLegalPerson")]
        OtherLegalPerson = 14,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"OtherMedicalInstitution")]
        OtherMedicalInstitution = 15,
    
    }
    /// <summary>
    /// AKÜ-Bezeichner
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum SaveOrderDmpIdentifier 
    {
        /// <summary>
        /// Unknown
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        
        /// <summary>
        /// DMP Typ 2-Diabetes
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"DiabetesType2")]
        DiabetesType2 = 1,
        
        /// <summary>
        /// DMP Brust
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"BreastCancer")]
        BreastCancer = 2,
        
        /// <summary>
        /// DMP KHK
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"CoronaryHeartDisease")]
        CoronaryHeartDisease = 3,
        
        /// <summary>
        /// DMP Typ 1-Diabetes
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"DiabetesType1")]
        DiabetesType1 = 4,
        
        /// <summary>
        /// DMP Asthma
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Asthma")]
        Asthma = 5,
        
        /// <summary>
        /// DMP Copd
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Copd")]
        Copd = 6,
        
        /// <summary>
        /// DMP Chf
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"ChronicHeartInsufficiency")]
        ChronicHeartInsufficiency = 7,
        
        /// <summary>
        /// DMP Depression
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Depression")]
        Depression = 8,
        
        /// <summary>
        /// DMP chronischer Rückenschmerz
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"BackPain")]
        BackPain = 9,
        
        /// <summary>
        /// DMP chronisch entzündlicher Rheuma System
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Rheumatism")]
        Rheumatism = 10,
        
        /// <summary>
        /// DMP Osteoporose
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Osteoporosis")]
        Osteoporosis = 11,
        
        /// <summary>
        /// DMP Adipositas
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Adipositas")]
        Adipositas = 12,
        
        /// <summary>
        /// DMP Typ 2-Diabetes und KHK
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"DiabetesType2AndKhk")]
        DiabetesType2AndKhk = 13,
        
        /// <summary>
        /// DMP Asthma und Typ 2-Diabetes
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"AsthmaAndDiabetesType2")]
        AsthmaAndDiabetesType2 = 14,
        
        /// <summary>
        /// DMP Copd und Typ 2-Diabetes
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"CopdAndDiabetesType2")]
        CopdAndDiabetesType2 = 15,
        
        /// <summary>
        /// DMP Copd und KHK
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"CopdAndKhk")]
        CopdAndKhk = 16,
        
        /// <summary>
        /// DMP Copd, Typ 2-Diabetes und KHK
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"CopdDiabetesType2AndKhk")]
        CopdDiabetesType2AndKhk = 17,
        
        /// <summary>
        /// DMP Asthma und KHK
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"AsthmaAndKhk")]
        AsthmaAndKhk = 18,
        
        /// <summary>
        /// DMP Asthma, Typ 2-Diabetes und KHK
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"AsthmaDiabetesType2AndKhk")]
        AsthmaDiabetesType2AndKhk = 19,
        
        /// <summary>
        /// DMP Brust und Typ 2-Diabetes
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"BreastCancerAndDiabetesType2")]
        BreastCancerAndDiabetesType2 = 20,
        
        /// <summary>
        /// DMP Typ 1-Diabetes und KHK
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"DiabetesType1AndKhk")]
        DiabetesType1AndKhk = 21,
        
        /// <summary>
        /// DMP Asthma und Typ 1-Diabetes
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"AsthmaAndDiabetesType1")]
        AsthmaAndDiabetesType1 = 22,
        
        /// <summary>
        /// DMP Asthma und Brust
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"AsthmaAndBreastCancer")]
        AsthmaAndBreastCancer = 23,
        
        /// <summary>
        /// DMP Brust und KHK
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"BreastCancerAndKhk")]
        BreastCancerAndKhk = 24,
        
        /// <summary>
        /// DMP Brust und Copd
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"BreastCancerAndCopd")]
        BreastCancerAndCopd = 25,
        
        /// <summary>
        /// DMP Copd und Typ 1-Diabetes
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"CopdAndDiabetesType1")]
        CopdAndDiabetesType1 = 26,
        
        /// <summary>
        /// DMP Brust, Typ 2-Diabetes und KHK
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"BreastCancerDiabetesType2AndKhk")]
        BreastCancerDiabetesType2AndKhk = 27,
        
        /// <summary>
        /// DMP Asthma, Brust und Typ 2-Diabetes
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"AsthmaBreastCancerAndDiabetesType2")]
        AsthmaBreastCancerAndDiabetesType2 = 28,
        
        /// <summary>
        /// DMP Brust und Typ 1-Diabetes
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"BreastCancerAndDiabetesType1")]
        BreastCancerAndDiabetesType1 = 29,
        
        /// <summary>
        /// DMP Copd, Typ 1-Diabetes und KHK
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"CopdDiabetesType1AndKhk")]
        CopdDiabetesType1AndKhk = 30,
        
        /// <summary>
        /// DMP Brust, Copd und Typ 2-Diabetes
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"BreastCancerCopdAndDiabetesType2")]
        BreastCancerCopdAndDiabetesType2 = 31,
        
        /// <summary>
        /// DMP Asthma, Typ 1-Diabetes und KHK
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"AsthmaDiabetesType1AndKhk")]
        AsthmaDiabetesType1AndKhk = 32,
        
        /// <summary>
        /// DMP Asthma, Brust und KHK
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"AsthmaBreastCancerAndKhk")]
        AsthmaBreastCancerAndKhk = 33,
        
        /// <summary>
        /// DMP Brust, Copd und KHK
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"BreastCancerCopdAndKhk")]
        BreastCancerCopdAndKhk = 34,
        
        /// <summary>
        /// DMP Brust, Copd, Typ 2-Diabetes und KHK
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"BreastCancerCopdDiabetesType2AndKhk")]
        BreastCancerCopdDiabetesType2AndKhk = 35,
        
        /// <summary>
        /// DMP Asthma, Brust, Typ 2-Diabetes und KHK
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"AsthmaBreastCancerDiabetesType2AndKhk")]
        AsthmaBreastCancerDiabetesType2AndKhk = 36,
        
        /// <summary>
        /// DMP Brust, Typ 1-Diabetes und KHK
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"BreastCancerDiabetesType1AndKhk")]
        BreastCancerDiabetesType1AndKhk = 37,
        
        /// <summary>
        /// DMP Asthma, Brust und Typ 1-Diabetes
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"AsthmaBreastCancerAndDiabetesType1")]
        AsthmaBreastCancerAndDiabetesType1 = 38,
        
        /// <summary>
        /// DMP Asthma, Brust, Typ 1-Diabetes und KHK
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"AsthmaBreastCancerDiabetesType1AndKhk")]
        AsthmaBreastCancerDiabetesType1AndKhk = 39,
        
        /// <summary>
        /// DMP Brust, Copd und Typ 1-Diabetes
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"BreastCancerCopdAndDiabetesType1")]
        BreastCancerCopdAndDiabetesType1 = 40,
        
        /// <summary>
        /// DMP Brust, Copd, Typ 1-Diabetes und KHK
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"BreastCancerCopdDiabetesType1AndKhk")]
        BreastCancerCopdDiabetesType1AndKhk = 41,
    
    }
    
    /// <summary>
    /// Geschlecht
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum ScreeningPrepareItemGender 
    {
        /// <summary>
        /// Unknown
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        
        /// <summary>
        /// Female
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Female")]
        Female = 1,
        
        /// <summary>
        /// Male
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Male")]
        Male = 2,
        
        /// <summary>
        /// Undefined
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Undefined")]
        Undefined = 3,
        
        /// <summary>
        /// Diverse
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Diverse")]
        Diverse = 4,
    
    }
    
    /// <summary>
    /// Honorarordnung
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum SaveOrderFeeRegulations 
    {
        /// <summary>
        /// Unknown
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        
        /// <summary>
        /// Einheitlichen Bewertungsmaßstab
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"EBM")]
        EBM = 1,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"BMAE")]
        BMAE = 2,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"EGO")]
        EGO = 3,
        
        /// <summary>
        /// Gebührenordnung für Ärzte
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"GOAE")]
        GOAE = 4,
        
        /// <summary>
        /// Gebührenordnung für Ärzte Novelle 1988
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"GOAE88")]
        GOAE88 = 5,
        
        /// <summary>
        /// Gebührenordnung für Ärzte Novelle 1996
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"GOAE96")]
        GOAE96 = 6,
        
        /// <summary>
        /// Berufsgenossenschaft
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"BG")]
        BG = 7,
        
        /// <summary>
        /// Hausarztzentrierte Versorgung
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"HZV")]
        HZV = 8,
    
    }
    
    /// <summary>
    /// Sonderkollektiv
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum SaveOrderSpecialPersonGroup 
    {
        /// <summary>
        /// Unknown
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        
        /// <summary>
        /// SozialhilfeEmpfaenger
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"SozialhilfeEmpfaenger")]
        SozialhilfeEmpfaenger = 1,
        
        /// <summary>
        /// Bvg
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Bvg")]
        Bvg = 2,
        
        /// <summary>
        /// Sva
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Sva")]
        Sva = 3,
        
        /// <summary>
        /// SvaPauschal
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"SvaPauschal")]
        SvaPauschal = 4,
        
        /// <summary>
        /// Asylbewerber
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Asylbewerber")]
        Asylbewerber = 5,
    
    }
    
    /// <summary>
    /// Kostentraeger
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum SaveOrderTypeOfAccount 
    {
        /// <summary>
        /// Unknown
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        
        /// <summary>
        /// Patient
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"PanelPatient")]
        PanelPatient = 1,
        
        /// <summary>
        /// Private Patient
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"PrivatePatient")]
        PrivatePatient = 2,
        
        /// <summary>
        /// Empfänger der Privatrechnung
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"OtherInvoiceRecipient")]
        OtherInvoiceRecipient = 3,
        
        /// <summary>
        /// Überweiser
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Sender")]
        Sender = 4,
    
    }
    
    /// <summary>
    /// Auftragsstatus
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum SaveOrderCurrentStatus 
    {
        /// <summary>
        /// Unknown
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        
        /// <summary>
        /// Neu
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"New")]
        New = 1,
        
        /// <summary>
        /// Offen
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Open")]
        Open = 2,
        
        /// <summary>
        /// Freigeben
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Approved")]
        Approved = 3,
        
        /// <summary>
        /// Gesendet
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Sent")]
        Sent = 4,
        
        /// <summary>
        /// Fertig
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Done")]
        Done = 5,
        
        /// <summary>
        /// Abgebrochen
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Cancelled")]
        Cancelled = 6,
        
        /// <summary>
        /// Archiviert
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Archived")]
        Archived = 7,
    
    }
    
    /// <summary>
    /// Untersuchungsgrund
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum SaveOrderExaminationReason 
    {
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"Precaution")]
        Precaution = 0,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"FollowUp")]
        FollowUp = 1,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"ConditionPre")]
        ConditionPre = 2,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"ConditionPost")]
        ConditionPost = 3,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"Eliminiation")]
        Eliminiation = 4,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"Confirmation")]
        Confirmation = 5,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"SpecificSearching")]
        SpecificSearching = 6,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"UnspecificSearching")]
        UnspecificSearching = 7,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"ResultChecking")]
        ResultChecking = 8,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"FinalChecking")]
        FinalChecking = 9,
        
        [global::System.Runtime.Serialization.EnumMember(Value = @"VaccinationControl")]
        VaccinationControl = 10,
    
    }
    
    /// <summary>
    /// Untersuchungsgrund nach Art
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum SaveOrderExaminationReasonSpecification 
    {
        /// <summary>
        /// Procedure
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Procedure")]
        Procedure = 0,
        
        /// <summary>
        /// DrugAdministration
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"DrugAdministration")]
        DrugAdministration = 1,
        
        /// <summary>
        /// UnclearFever
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"UnclearFever")]
        UnclearFever = 2,
        
        /// <summary>
        /// Infection
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Infection")]
        Infection = 3,
        
        /// <summary>
        /// Rheumatism
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Rheumatism")]
        Rheumatism = 4,
        
        /// <summary>
        /// Allergy
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Allergy")]
        Allergy = 5,
        
        /// <summary>
        /// Cardiovascular
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Cardiovascular")]
        Cardiovascular = 6,
        
        /// <summary>
        /// Tumor
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Tumor")]
        Tumor = 7,
        
        /// <summary>
        /// Vaccinations
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Vaccinations")]
        Vaccinations = 8,
        
        /// <summary>
        /// Travelling
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Travelling")]
        Travelling = 9,
        
        /// <summary>
        /// ImmunityAfterInfection
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"ImmunityAfterInfection")]
        ImmunityAfterInfection = 10,
        
        /// <summary>
        /// Other
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Other")]
        Other = 11,
    
    }
    
    /// <summary>
    /// Auftragsart
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum SaveOrderTypeOfTreatment 
    {
        /// <summary>
        /// Unknown
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,
        
        /// <summary>
        /// Curative
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Curative")]
        Curative = 1,
        
        /// <summary>
        /// Preventive
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Preventive")]
        Preventive = 2,
        
        /// <summary>
        /// Abortion
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"Abortion")]
        Abortion = 3,
        
        /// <summary>
        /// EvidenceMedicalTreatment
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = @"EvidenceMedicalTreatment")]
        EvidenceMedicalTreatment = 4,
    
    }
}
