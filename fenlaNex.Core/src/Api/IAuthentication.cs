/*
 * Contract for session handling: login with device and client details, second-factor validation,
 * logout, ping, password change, reset and rules, registration, and requesting a URL for a view.
 * Login's parameters match the fields of LoginRequest. RequestUrlForView's parameters match
 * RequestUrlForViewRequest and its Authentication part.
 */
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Authentication;
using fenlaNex.Core.Api.V2.Response;
using fenlaNex.Core.Api.V2.Response.Authentication;

namespace fenlaNex.Core.Api
{
    public interface IAuthentication
    {
        /// <summary>
        /// Client fields match LoginRequest (operating system, version, model, name, additional
        /// information); layoutEngine defaults to LayoutEngine.None and userAgent to null, so
        /// callers may omit both.
        /// </summary>
        LoginResponse Login(string username,
                            string password,
                            string deviceKey,
                            string operatingSystem,
                            string operatingSystemVersion,
                            string deviceModel,
                            string deviceName,
                            string additionalInformation,
                            LayoutEngine layoutEngine = LayoutEngine.None,
                            string userAgent = null);
        /// <summary>
        /// Takes the code sent to the user and whether to trust this device; the token that
        /// TwoFactorAuthorizationRequest also carries is not a parameter here.
        /// </summary>
        void ValidateSecondFactor(string code, bool markDeviceAsTrusted);

        void Logout();

        /// <summary>
        /// skipSecondFactor defaults to false.
        /// </summary>
        void Ping(bool skipSecondFactor = false);

        ChangePasswordResponse ChangePassword(string username,
                                              string oldPassword,
                                              string newPassword);

        ResetPasswordResponse ResetPassword(string username, string emailAddress);

        void Register(string firstname,
                      string lastname,
                      string medicaloffice,
                      string phone,
                      string email,
                      bool disclaimer,
                      string language);

        /// <summary>
        /// Takes the login fields plus the wanted view, a patient filter and a layout engine.
        /// documentFormat defaults to XPS, the same default as
        /// RequestUrlForViewAuthentication.DocumentFormat. Additional identification, push
        /// connection id and user agent default to null and may be omitted.
        /// </summary>
        RequestUrlForViewResponse RequestUrlForView(string username,
                                                    string password,
                                                    string deviceKey,
                                                    string operatingSystem,
                                                    string operatingSystemVersion,
                                                    string deviceModel,
                                                    string deviceName,
                                                    string additionalInformation,
                                                    RequestUrlForViewType requestViewFor,
                                                    RequestUrlForViewPatientInformation patientFilter,
                                                    LayoutEngine layoutEngine,
                                                    string additionalIdentification = null,
                                                    string pushConnectionId = null,
                                                    DocumentFormat documentFormat = DocumentFormat.XPS,
                                                    string userAgent = null);

        PasswordComplexityRulesResponse GetPasswordRules();
    }
}
