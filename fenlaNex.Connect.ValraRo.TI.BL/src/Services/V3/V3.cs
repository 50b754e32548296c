namespace fenlaNex.Connect.ValraRo.TI.BL.Services.V3
{
    #region Using Directives

    using System;
    using System.Runtime.Serialization;
    using system_text = System.Text;
    #endregion
    
    #pragma warning disable // Disable all warnings

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum LaboratoryOrderNumberInfoSettlementType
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

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum LoginRequestDocumentFormat
    {

        [System.Runtime.Serialization.EnumMember(Value = @"NoDocuments")]
        NoDocuments = 0,


        [System.Runtime.Serialization.EnumMember(Value = @"PDF")]
        PDF = 1,


        [System.Runtime.Serialization.EnumMember(Value = @"TIFF")]
        TIFF = 2,


        [System.Runtime.Serialization.EnumMember(Value = @"JPEG")]
        JPEG = 3,


        [System.Runtime.Serialization.EnumMember(Value = @"PNG")]
        PNG = 4,


        [System.Runtime.Serialization.EnumMember(Value = @"EMF")]
        EMF = 5,


        [System.Runtime.Serialization.EnumMember(Value = @"TTY")]
        TTY = 6,


        [System.Runtime.Serialization.EnumMember(Value = @"XPS")]
        XPS = 7,


        [System.Runtime.Serialization.EnumMember(Value = @"PRN")]
        PRN = 8,


        [System.Runtime.Serialization.EnumMember(Value = @"TXT")]
        TXT = 9,


        [System.Runtime.Serialization.EnumMember(Value = @"ZPL")]
        ZPL = 10,

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum LoginRequestLabelFormat
    {

        [System.Runtime.Serialization.EnumMember(Value = @"NoDocuments")]
        NoDocuments = 0,


        [System.Runtime.Serialization.EnumMember(Value = @"PDF")]
        PDF = 1,


        [System.Runtime.Serialization.EnumMember(Value = @"TIFF")]
        TIFF = 2,


        [System.Runtime.Serialization.EnumMember(Value = @"JPEG")]
        JPEG = 3,


        [System.Runtime.Serialization.EnumMember(Value = @"PNG")]
        PNG = 4,


        [System.Runtime.Serialization.EnumMember(Value = @"EMF")]
        EMF = 5,


        [System.Runtime.Serialization.EnumMember(Value = @"TTY")]
        TTY = 6,


        [System.Runtime.Serialization.EnumMember(Value = @"XPS")]
        XPS = 7,


        [System.Runtime.Serialization.EnumMember(Value = @"PRN")]
        PRN = 8,


        [System.Runtime.Serialization.EnumMember(Value = @"TXT")]
        TXT = 9,


        [System.Runtime.Serialization.EnumMember(Value = @"ZPL")]
        ZPL = 10,

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum LoginRequestOperatingSystem
    {

        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,


        [System.Runtime.Serialization.EnumMember(Value = @"Ios")]
        Ios = 1,


        [System.Runtime.Serialization.EnumMember(Value = @"Android")]
        Android = 2,


        [System.Runtime.Serialization.EnumMember(Value = @"Windows")]
        Windows = 3,

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum ManuallyDeletedSettlementTypes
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

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum ManuallyDeletedSettlementTypes2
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

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum ManuallyDeletedSettlementTypes3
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

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderAction
    {

        [System.Runtime.Serialization.EnumMember(Value = @"Save")]
        Save = 0,


        [System.Runtime.Serialization.EnumMember(Value = @"SaveAndStay")]
        SaveAndStay = 1,


        [System.Runtime.Serialization.EnumMember(Value = @"ApproveAndSend")]
        ApproveAndSend = 2,


        [System.Runtime.Serialization.EnumMember(Value = @"Cancel")]
        Cancel = 3,


        [System.Runtime.Serialization.EnumMember(Value = @"PrintBeforeFinalized")]
        PrintBeforeFinalized = 4,


        [System.Runtime.Serialization.EnumMember(Value = @"PrintReceiptsBeforeFinalized")]
        PrintReceiptsBeforeFinalized = 5,


        [System.Runtime.Serialization.EnumMember(Value = @"PrintLabelsBeforeFinalized")]
        PrintLabelsBeforeFinalized = 6,


        [System.Runtime.Serialization.EnumMember(Value = @"PrintAllBeforeFinalized")]
        PrintAllBeforeFinalized = 7,


        [System.Runtime.Serialization.EnumMember(Value = @"PrintOffer")]
        PrintOffer = 8,


        [System.Runtime.Serialization.EnumMember(Value = @"PrintOfferDirect")]
        PrintOfferDirect = 9,


        [System.Runtime.Serialization.EnumMember(Value = @"DeleteAndRedirectToExistingOrder")]
        DeleteAndRedirectToExistingOrder = 10,


        [System.Runtime.Serialization.EnumMember(Value = @"Restore")]
        Restore = 11,

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderAdditionalFieldType
    {

        [System.Runtime.Serialization.EnumMember(Value = @"Text")]
        Text = 0,


        [System.Runtime.Serialization.EnumMember(Value = @"Radio")]
        Radio = 1,


        [System.Runtime.Serialization.EnumMember(Value = @"Select")]
        Select = 2,


        [System.Runtime.Serialization.EnumMember(Value = @"Checkbox")]
        Checkbox = 3,


        [System.Runtime.Serialization.EnumMember(Value = @"DateTime")]
        DateTime = 4,


        [System.Runtime.Serialization.EnumMember(Value = @"Date")]
        Date = 5,


        [System.Runtime.Serialization.EnumMember(Value = @"Time")]
        Time = 6,


        [System.Runtime.Serialization.EnumMember(Value = @"Duration")]
        Duration = 7,


        [System.Runtime.Serialization.EnumMember(Value = @"Number")]
        Number = 8,

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderAdditionalRecipientType
    {

        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,


        [System.Runtime.Serialization.EnumMember(Value = @"Paper")]
        Paper = 1,


        [System.Runtime.Serialization.EnumMember(Value = @"Phone")]
        Phone = 2,


        [System.Runtime.Serialization.EnumMember(Value = @"Fax")]
        Fax = 3,


        [System.Runtime.Serialization.EnumMember(Value = @"EMail")]
        EMail = 4,


        [System.Runtime.Serialization.EnumMember(Value = @"RDT")]
        RDT = 5,


        [System.Runtime.Serialization.EnumMember(Value = @"TourPost")]
        TourPost = 6,


        [System.Runtime.Serialization.EnumMember(Value = @"KVConnect")]
        KVConnect = 7,

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderAvailableHzVContractsHpmCheckSuccessful
    {

        [System.Runtime.Serialization.EnumMember(Value = @"Pending")]
        Pending = 0,


        [System.Runtime.Serialization.EnumMember(Value = @"Success")]
        Success = 1,


        [System.Runtime.Serialization.EnumMember(Value = @"Failed")]
        Failed = 2,


        [System.Runtime.Serialization.EnumMember(Value = @"Error")]
        Error = 3,


        [System.Runtime.Serialization.EnumMember(Value = @"NoContracts")]
        NoContracts = 4,

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderBlockItemType
    {

        [System.Runtime.Serialization.EnumMember(Value = @"Undefined")]
        Undefined = 0,


        [System.Runtime.Serialization.EnumMember(Value = @"Request")]
        Request = 1,


        [System.Runtime.Serialization.EnumMember(Value = @"Profile")]
        Profile = 2,


        [System.Runtime.Serialization.EnumMember(Value = @"RequestProfile")]
        RequestProfile = 3,


        [System.Runtime.Serialization.EnumMember(Value = @"DashboardFavorite")]
        DashboardFavorite = 4,


        [System.Runtime.Serialization.EnumMember(Value = @"InterlaboratoryProfile")]
        InterlaboratoryProfile = 5,

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderBlockItemTypeOfTreatment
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

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderConditionInfoOperator
    {

        [System.Runtime.Serialization.EnumMember(Value = @"Equals")]
        Equals = 0,


        [System.Runtime.Serialization.EnumMember(Value = @"NotEqualTo")]
        NotEqualTo = 1,


        [System.Runtime.Serialization.EnumMember(Value = @"StartsWith")]
        StartsWith = 2,


        [System.Runtime.Serialization.EnumMember(Value = @"EndsWith")]
        EndsWith = 3,


        [System.Runtime.Serialization.EnumMember(Value = @"Contains")]
        Contains = 4,


        [System.Runtime.Serialization.EnumMember(Value = @"GreaterThan")]
        GreaterThan = 5,


        [System.Runtime.Serialization.EnumMember(Value = @"GreaterThanOrEqualTo")]
        GreaterThanOrEqualTo = 6,


        [System.Runtime.Serialization.EnumMember(Value = @"LessThan")]
        LessThan = 7,


        [System.Runtime.Serialization.EnumMember(Value = @"LessThanOrEqualTo")]
        LessThanOrEqualTo = 8,

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderGenerationGroupSettlementType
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

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum OrderGetResponseCurrentStatus
    {

        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,


        [System.Runtime.Serialization.EnumMember(Value = @"New")]
        New = 1,


        [System.Runtime.Serialization.EnumMember(Value = @"Open")]
        Open = 2,


        [System.Runtime.Serialization.EnumMember(Value = @"Approved")]
        Approved = 3,


        [System.Runtime.Serialization.EnumMember(Value = @"Sent")]
        Sent = 4,


        [System.Runtime.Serialization.EnumMember(Value = @"Done")]
        Done = 5,


        [System.Runtime.Serialization.EnumMember(Value = @"Cancelled")]
        Cancelled = 6,


        [System.Runtime.Serialization.EnumMember(Value = @"Archived")]
        Archived = 7,

    }




}

#pragma warning restore  1591
