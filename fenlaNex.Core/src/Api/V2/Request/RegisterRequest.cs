/*
 * Holds the name, office and contact details for a new registration, and carries no token or
 * password.
 */
namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Request to register a new user
    /// </summary>
    public class RegisterRequest
    {
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string MedicalOffice { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Defaults to false when omitted.
        /// </summary>
        public bool Disclaimer { get; set; }
        public string Language { get; set; }
    }
}
