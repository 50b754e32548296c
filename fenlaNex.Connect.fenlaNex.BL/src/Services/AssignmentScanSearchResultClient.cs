namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    using System = global::System;
    
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum LaboratoryOrderInfoSettlementType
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
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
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
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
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
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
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
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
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
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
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
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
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
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum ManuallyDeletedSettlementTypes4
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
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum ManuallyDeletedSettlementTypes5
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
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum ManuallyDeletedSettlementTypes6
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
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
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
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum OrderAction2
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
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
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
}
