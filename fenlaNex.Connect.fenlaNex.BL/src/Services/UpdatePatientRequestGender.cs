using System.Runtime.Serialization;

namespace fenlaNex.Connect.fenlaNex.BL.Services
{

    /// <summary>
    /// Geschlecht -> Unknown= 0,Female= 1,Male= 2,Undefined= 3,Diverse= 4,
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum UpdatePatientRequestGender
    {

        [EnumMember(Value = @"Unknown")]
        Unknown = 0,

        [EnumMember(Value = @"Female")]
        Female = 1,

        [EnumMember(Value = @"Male")]
        Male = 2,

        [EnumMember(Value = @"Undefined")]
        Undefined = 3,

        [EnumMember(Value = @"Diverse")]
        Diverse = 4,

    }

}
