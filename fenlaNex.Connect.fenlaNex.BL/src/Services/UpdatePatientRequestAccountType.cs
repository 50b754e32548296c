using System.Runtime.Serialization;

namespace fenlaNex.Connect.fenlaNex.BL.Services
{

    /// <summary>
    /// Patientenkontotyp -> Unknown= 0,PanelPatient= 1,PrivatePatient= 2,OtherInvoiceRecipient= 3,Sender= 4,
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum UpdatePatientRequestAccountType
    {

        [EnumMember(Value = @"Unknown")]
        Unknown = 0,

        [EnumMember(Value = @"PanelPatient")]
        PanelPatient = 1,

        [EnumMember(Value = @"PrivatePatient")]
        PrivatePatient = 2,

        [EnumMember(Value = @"OtherInvoiceRecipient")]
        OtherInvoiceRecipient = 3,

        [EnumMember(Value = @"Sender")]
        Sender = 4,

    }

}
