/*
 * Function codes of the API, numbered in steps of ten like ApiAreaCode.
 */
namespace fenlaNex.Core.Common
{
    public enum ApiFunctionCode
    {
        Import = 10,
        Export = 20,
        ExternalControl = 30
    }
}
