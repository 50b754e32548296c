namespace Zenlabex.Core
{
    /// <summary>
    /// Describes the available license validation types.
    /// </summary>
    public enum LicenseValidationType
    {
        /// <summary>
        /// Represents a validation based on a client workstation.
        /// </summary>
        Client,

        /// <summary>
        /// Represents a validation based on a user.
        /// </summary>
        User,

        /// <summary>
        /// Represents a license without client or user binding.
        /// </summary>
        Unlimited
    }
}
