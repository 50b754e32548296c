using System.Runtime.Serialization;

namespace fenlaNex.Connect.fenlaNex.BL.Services
{

    /// <summary>
    /// Defines the content type of the passed block item with specifying the name of the content list where it should be inserted -> Undefined= 0,Request= 1,Profile= 2,RequestProfile= 3,DashboardFavorite= 4,InterlaboratoryProfile= 5, 
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.7.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum VeterinaryOrderEditResponseBlockItemType
    {

        [EnumMember(Value = @"Undefined")]
        Undefined = 0,

        [EnumMember(Value = @"Request")]
        Request = 1,

        [EnumMember(Value = @"Profile")]
        Profile = 2,

        [EnumMember(Value = @"RequestProfile")]
        RequestProfile = 3,

        [EnumMember(Value = @"DashboardFavorite")]
        DashboardFavorite = 4,

        [EnumMember(Value = @"InterlaboratoryProfile")]
        InterlaboratoryProfile = 5,

    }

}
