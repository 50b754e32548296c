namespace fenlaNex.Core.Common.FormBlock
{
    /// <summary>
    /// Normal is zero, the default block type.
    /// </summary>
    public enum FormblockType
    {
        Normal = 0,

        // Type of formblock wich can be used inside a profile, to fill it with analysis of the profile.
        Profiles = 1,

        AdditionalRequests = 2
    }
}
