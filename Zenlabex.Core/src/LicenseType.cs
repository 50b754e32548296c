namespace Zenlabex.Core
{
    /// <summary>
    /// Describes the available license types.
    /// </summary>
    public enum LicenseType
    {
        /// <summary>
        /// Represents a license without specific type.
        /// </summary>
        Unknown,

        /// <summary>
        /// Represents a trial license.
        /// </summary>
        Trial,

        /// <summary>
        /// Represents a standard license.
        /// </summary>
        Standard,

        /// <summary>
        /// Represents a personal license.
        /// </summary>
        Personal,

        /// <summary>
        /// Represents a floating license.
        /// </summary>
        Floating,

        /// <summary>
        /// Represents a subscription license.
        /// </summary>
        Subscription
    }
}
