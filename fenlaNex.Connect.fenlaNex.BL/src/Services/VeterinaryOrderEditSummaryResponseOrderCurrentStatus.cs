using System.Runtime.Serialization;

namespace fenlaNex.Connect.fenlaNex.BL.Services
{

    /// <summary>
    /// Auftragsstatus -> Unknown= 0,New= 1,Open= 2,Approved= 3,Sent= 4,Done= 5,Cancelled= 6,Archived= 7,
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum VeterinaryOrderEditSummaryResponseOrderCurrentStatus
    {

        [EnumMember(Value = @"Unknown")]
        Unknown = 0,

        [EnumMember(Value = @"New")]
        New = 1,

        [EnumMember(Value = @"Open")]
        Open = 2,

        [EnumMember(Value = @"Approved")]
        Approved = 3,

        [EnumMember(Value = @"Sent")]
        Sent = 4,

        [EnumMember(Value = @"Done")]
        Done = 5,

        [EnumMember(Value = @"Cancelled")]
        Cancelled = 6,

        [EnumMember(Value = @"Archived")]
        Archived = 7,

    }

}
