namespace fenlaNex.Core.Api.V2.Response
{
    /// <summary>
    /// Antwort für das zurücksetzen eines Passwortes.
    /// </summary>
    public class ResetPasswordResponse
    {
        /// <summary>
        /// Status des Resets.
        /// </summary>
        public ResetPasswordResponseStatus Status { get; set; }
    }
}
