namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// TypeOfAccount.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum HospitalSaveOrderTypeOfAccount
    {
        
        [EnumMember(Value = "Unknown")]
        Unknown = 0,
        
        [EnumMember(Value = "PanelPatient")]
        PanelPatient = 1,
        
        [EnumMember(Value = "PrivatePatient")]
        PrivatePatient = 2,
        
        [EnumMember(Value = "OtherInvoiceRecipient")]
        OtherInvoiceRecipient = 3,
        
        [EnumMember(Value = "Sender")]
        Sender = 4,
    }
    
}
