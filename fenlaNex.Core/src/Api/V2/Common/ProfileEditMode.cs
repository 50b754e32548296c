/*
 * Two-value enum; SenderProfile comes first, so it is the default value (0).
 */
namespace fenlaNex.Core.Api.V2.Common
{
    public enum ProfileEditMode
    {
        SenderProfile,
        GlobalProfile
    }
}
