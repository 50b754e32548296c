namespace fenlaNex.Core.Api.V2.Response.Authentication
{
    /// <summary>
    /// Message used as response containing the password complexity rules
    /// </summary>
    public class PasswordComplexityRulesResponse
    {
        /// <summary>
        /// Get the minimum password length
        /// </summary>
        public int MinimumPasswordLength { get; set; }

        /// <summary>
        /// Determine if the password must contain a digit
        /// </summary>
        public bool PasswordMustContainDigit { get; set; }

        /// <summary>
        /// Determine if this password must constain an upper-cased letter
        /// </summary>
        public bool MustContainUpperCaseLetter { get; set; }

        /// <summary>
        /// Determine if this password must contain a lower-cased letter
        /// </summary>
        public bool MustContainLowerCaseLetter { get; set; }

        /// <summary>
        /// Determine if this password must contain a special character
        /// </summary>
        public bool MustContainSpecialCharacter { get; set; }
    }
}
