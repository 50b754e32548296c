/*
 * Wraps the remote Authentication controller for sign-in, second-factor checks, logout, session
 * ping, password handling, access requests and view URL requests, each in an awaitable and a
 * blocking form. Every method builds a request object from its arguments and hands it to the
 * shared framework's CallRestFunction or CallRestFunctionAsync, always with the Api implementation
 * type, the literal 2 and an action name. The only state involved is
 * Framework.AuthenticationToken. Login and LoginAsync set it and Logout and LogoutAsync clear it.
 * The second-factor, ping and change-password calls read it, so they depend on an earlier login
 * through the same framework instance. The reset, access-request and view-URL requests carry no
 * Token, and the password-rules call sends no request object at all.
 */
using System;
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Response;
using fenlaNex.Core.Api.V2.Request;
using fenlaNex.Core.Api.V2.Request.Authentication;
using fenlaNex.Core.Api.V2.Response.Authentication;

namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// Each remote action has one awaitable and one blocking method that build identical request
    /// payloads, but they share no code. A change to one overload's request must be repeated in its
    /// twin.
    /// </summary>
    public class RestAuthentication : RestBase, IAuthentication
	{
		/// <summary>
		/// Passed as the controller argument of every call in this class. RestContainer uses its
		/// own constant of the same name with a different value.
		/// </summary>
		const string RemoteControllerName = "Authentication";

        #region V2 ASYNC

        /// <summary>
        /// Sends the credentials and device description to the Authorize action, then stores the
        /// returned token on the framework so later calls, here and in other wrapper classes that
        /// share the framework, can send it. The layout engine defaults to None and the user agent
        /// to null when the caller omits them.
        /// </summary>
        async public Task<LoginResponse> LoginAsync(string username, string password, string deviceKey, 
                                                    string operatingSystem, string operatingSystemVersion, string deviceModel, string deviceName, string additionalInformation,
                                                    LayoutEngine layoutEngine = LayoutEngine.None, string userAgent = null)
        {
            LoginResponse result = await Framework.CallRestFunctionAsync<LoginResponse>
            (
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                "Authorize",
                new LoginRequest
                {
                    AdditionalInformation = additionalInformation,
                    DeviceKey = deviceKey,
                    DeviceModel = deviceModel,
                    DeviceName = deviceName,
                    LayoutEngine = layoutEngine,
                    OperatingSystem = operatingSystem,
                    OperatingSystemVersion = operatingSystemVersion,
                    Password = password,
                    Username = username,
                    UserAgent = userAgent
                }
            );

            // A null response, a null token, or a token that is empty or made only of spaces all
            // store null. So a login that returns no usable token also wipes any token kept from
            // an earlier session.
            Framework.AuthenticationToken = string.IsNullOrWhiteSpace(result?.Token) ? null : result.Token;

            // The caller still gets the full response, including its raw Token field, even when
            // the stored token was set to null.
            return result;
        }

        /// <summary>
        /// Sends the code and the token saved by the login step to Authorize2F. The response is
        /// typed as LoginResponse but discarded, and the stored token is not replaced. After a
        /// logout or a login without a usable token, the request's Token is null.
        /// </summary>
        async public Task ValidateSecondFactorAsync(string code, bool markDeviceAsTrusted)
        {
            await Framework.CallRestFunctionAsync<LoginResponse>
            (
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                "Authorize2F",
                new TwoFactorAuthorizationRequest
                {
                    Code = code,
                    Token = Framework.AuthenticationToken,
                    MarkDeviceAsTrusted = markDeviceAsTrusted
                }
            );
        }

        /// <summary>
        /// Sends the current token to Logout and clears it only afterwards. Clearing it first would
        /// put a null Token in the request.
        /// </summary>
        async public Task<LogoutResponse> LogoutAsync()
        {
            LogoutResponse result = await Framework.CallRestFunctionAsync<LogoutResponse>
            (
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                "Logout",
                new LogoutRequest
                {
                    Token = Framework.AuthenticationToken
                }
            );

            // Reached only when the awaited call returns without throwing. If it throws, the token
            // stays stored and later calls keep sending it.
            Framework.AuthenticationToken = null;

            return result;
        }

        /// <summary>
        /// Checks the session by sending the stored token; skipSecondFactor is passed through
        /// unchanged and defaults to false. The response is returned as is, and the stored token is
        /// not updated from it.
        /// </summary>
        async public Task<PingResponse> PingAsync(bool skipSecondFactor = false)
        {
            return await Framework.CallRestFunctionAsync<PingResponse>
            (
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                "Ping",
                new PingRequest
                {
                    Token = Framework.AuthenticationToken,
                    SkipSecondFactor = skipSecondFactor
                }
            );
        }

        /// <summary>
        /// Sends the stored token together with the username and both passwords, so it depends on
        /// an earlier login on the same framework. The username is sent as given, not taken from
        /// the session.
        /// </summary>
        async public Task<ChangePasswordResponse> ChangePasswordAsync(string username, string oldPassword, string newPassword)
        {
            return await Framework.CallRestFunctionAsync<ChangePasswordResponse>
            (
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                "ChangePassword",
                new ChangePasswordRequest
                {
                    Token = Framework.AuthenticationToken,
                    Username = username,
                    OldPassword = oldPassword,
                    NewPassword = newPassword
                }
            );
        }

        /// <summary>
        /// The request carries no Token, so this call does not depend on AuthenticationToken.
        /// </summary>
        async public Task<ResetPasswordResponse> ResetPasswordAsync(string username, string emailAddress)
        {
            return await Framework.CallRestFunctionAsync<ResetPasswordResponse>
            (
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                "ResetPassword",
                new ResetPasswordRequest
                {
                    Username = username,
                    EmailAddress = emailAddress,
                }
            );
        }

        /// <summary>
        /// Sends the personal details and the disclaimer flag to the SendAccessRequest action with
        /// no Token. The disclaimer value is passed as given and is not checked here.
        /// </summary>
        async public Task<RegisterResponse> RegisterAsync(string firstname, string lastname, string medicaloffice, string phone, string email, bool disclaimer, string language)
        {
            return await Framework.CallRestFunctionAsync<RegisterResponse>
            (
                  RemoteImplementationType.Api,
                  2,
                  RemoteControllerName,
                  "SendAccessRequest",
                new RegisterRequest
                {
                    Firstname = firstname,
                    Lastname = lastname,
                    MedicalOffice = medicaloffice,
                    Phone = phone,
                    Email = email,
                    Disclaimer = disclaimer,
                    Language = language
                }
            );
        }

        /// <summary>
        /// Authenticates and requests a view in one call. The credentials and device data go in a
        /// nested Authentication object, while the patient filter, requested view type and
        /// additional identification sit at the top level. Unlike LoginAsync, it stores no token on
        /// the framework. DocumentFormat defaults to XPS, and layoutEngine has no default here.
        /// </summary>
        async public Task<RequestUrlForViewResponse> RequestUrlForViewAsync(string username, string password, string deviceKey, string operatingSystem, string operatingSystemVersion, string deviceModel, string deviceName, string additionalInformation, RequestUrlForViewType requestViewFor, RequestUrlForViewPatientInformation patientFilter, LayoutEngine layoutEngine, string additionalIdentification = null, string pushConnectionId = null, DocumentFormat documentFormat = DocumentFormat.XPS, string userAgent = null)
        {
            return await Framework.CallRestFunctionAsync<RequestUrlForViewResponse>
            (
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                "RequestUrlForView",
                new RequestUrlForViewRequest
                {
                    Authentication = new RequestUrlForViewAuthentication
                    {
                        Username = username,
                        Password = password,
                        DeviceKey = deviceKey,
                        OperatingSystem = operatingSystem,
                        OperatingSystemVersion = operatingSystemVersion,
                        DeviceModel = deviceModel,
                        DeviceName = deviceName,
                        AdditionalInformation = additionalInformation,
                        LayoutEngine = layoutEngine,
                        PushConnectionId = pushConnectionId,
                        DocumentFormat = documentFormat,
                        UserAgent = userAgent
                    },
                    AdditionalIdentification = additionalIdentification,
                    Patient = patientFilter,
                    RequestedView = requestViewFor
                }
            );
        }

        /// <summary>
        /// Passes null in place of a request object, so unlike the other calls it builds no payload
        /// and supplies no token itself.
        /// </summary>
        async public Task<PasswordComplexityRulesResponse> GetPasswordRulesAsync()
        {
            return await Framework.CallRestFunctionAsync<PasswordComplexityRulesResponse>
            (
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                "GetPasswordRules",
                null
            );
        }

        #endregion

        #region SYNC CONSTRUCTOR

        /// <summary>
        /// Internal, so instances are created only inside this assembly. RestBase rejects a null
        /// framework, so Framework is never null inside these methods.
        /// </summary>
        internal RestAuthentication(RestCoreFramework framework)
            : base(framework)
        {
        }

        #endregion

        #region V2 SYNC

        /// <summary>
        /// Blocking twin of LoginAsync, with the same Authorize request, the same defaults and the
        /// same rule for storing or clearing the token.
        /// </summary>
        public LoginResponse Login(string username, string password, string deviceKey,
                                    string operatingSystem, string operatingSystemVersion, string deviceModel, string deviceName, string additionalInformation,
                                    LayoutEngine layoutEngine = LayoutEngine.None, string userAgent = null)
        {
            LoginResponse result = Framework.CallRestFunction<LoginResponse>
            (
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                "Authorize",
                new LoginRequest
                {
                    AdditionalInformation = additionalInformation,
                    DeviceKey = deviceKey,
                    DeviceModel = deviceModel,
                    DeviceName = deviceName,
                    LayoutEngine = layoutEngine,
                    OperatingSystem = operatingSystem,
                    OperatingSystemVersion = operatingSystemVersion,
                    Password = password,
                    Username = username,
                    UserAgent = userAgent
                }
            );

            // Runs only after CallRestFunction returns. A null or token-less response clears the
            // token, but an exception leaves the previous token in place.
            Framework.AuthenticationToken = string.IsNullOrWhiteSpace(result?.Token) ? null : result.Token;

            return result;
        }

        /// <summary>
        /// Blocking twin of ValidateSecondFactorAsync. The LoginResponse it gets back is dropped,
        /// and the stored token is left as it was.
        /// </summary>
        public void ValidateSecondFactor(string code, bool markDeviceAsTrusted)
        {
            Framework.CallRestFunction<LoginResponse>
            (
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                "Authorize2F",
                new TwoFactorAuthorizationRequest
                {
                    Code = code,
                    MarkDeviceAsTrusted = markDeviceAsTrusted,
                    Token = Framework.AuthenticationToken
                }
            );
        }

        /// <summary>
        /// Unlike LogoutAsync, returns nothing, so the caller never sees the LogoutResponse.
        /// </summary>
        public void Logout()
        {
            Framework.CallRestFunction<LogoutResponse>
            (
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                "Logout",
                new LogoutRequest
                {
                    Token = Framework.AuthenticationToken
                }
            );

            // Skipped when CallRestFunction throws, which leaves the old token in place.
            Framework.AuthenticationToken = null;
        }

        /// <summary>
        /// Returns void and drops the PingResponse, whereas PingAsync hands it back to the caller.
        /// </summary>
        public void Ping(bool skipSecondFactor = false)
        {
            Framework.CallRestFunction<PingResponse>
            (
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                "Ping",
                new PingRequest
                {
                    Token = Framework.AuthenticationToken,
                    SkipSecondFactor = skipSecondFactor
                }
            );
        }

        /// <summary>
        /// Builds the same token-bearing request as ChangePasswordAsync and returns the response to
        /// the caller.
        /// </summary>
        public ChangePasswordResponse ChangePassword(string username, string oldPassword, string newPassword)
        {
            return Framework.CallRestFunction<ChangePasswordResponse>
            (
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                "ChangePassword",
                new ChangePasswordRequest
                {
                    Token = Framework.AuthenticationToken,
                    Username = username,
                    OldPassword = oldPassword,
                    NewPassword = newPassword
                }
            );
        }

        /// <summary>
        /// Like ResetPasswordAsync, the request carries no Token.
        /// </summary>
        public ResetPasswordResponse ResetPassword(string username, string emailAddress)
        {
            return Framework.CallRestFunction<ResetPasswordResponse>
            (
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                "ResetPassword",
                new ResetPasswordRequest
                {
                    Username = username,
                    EmailAddress = emailAddress,
                }
            );
        }

        /// <summary>
        /// Unlike RegisterAsync, discards the RegisterResponse and returns nothing.
        /// </summary>
        public void Register(string firstname, string lastname, string medicaloffice, string phone, string email, bool disclaimer, string language)
        {
            Framework.CallRestFunction<RegisterResponse>
            (
                  RemoteImplementationType.Api,
                  2,
                  RemoteControllerName,
                  "SendAccessRequest",
                new RegisterRequest
                {
                    Firstname = firstname,
                    Lastname = lastname,
                    MedicalOffice = medicaloffice,
                    Phone = phone,
                    Email = email,
                    Disclaimer = disclaimer,
                    Language = language
                }
            );
        }

        /// <summary>
        /// Blocking twin of RequestUrlForViewAsync, with the same nesting and defaults. It also
        /// leaves AuthenticationToken untouched.
        /// </summary>
        public RequestUrlForViewResponse RequestUrlForView(string username, string password, string deviceKey, string operatingSystem, string operatingSystemVersion, string deviceModel, string deviceName, string additionalInformation, RequestUrlForViewType requestViewFor, RequestUrlForViewPatientInformation patientFilter, LayoutEngine layoutEngine, string additionalIdentification = null, string pushConnectionId = null, DocumentFormat documentFormat = DocumentFormat.XPS, string userAgent = null)
        {
            return Framework.CallRestFunction<RequestUrlForViewResponse>
            (
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                "RequestUrlForView",
                new RequestUrlForViewRequest
                {
                    Authentication = new RequestUrlForViewAuthentication
                    {
                        Username = username,
                        Password = password,
                        DeviceKey = deviceKey,
                        OperatingSystem = operatingSystem,
                        OperatingSystemVersion = operatingSystemVersion,
                        DeviceModel = deviceModel,
                        DeviceName = deviceName,
                        AdditionalInformation = additionalInformation,
                        LayoutEngine = layoutEngine,
                        PushConnectionId = pushConnectionId,
                        DocumentFormat = documentFormat,
                        UserAgent = userAgent
                    },
                    AdditionalIdentification = additionalIdentification,
                    Patient = patientFilter,
                    RequestedView = requestViewFor
                }
            );
        }

        /// <summary>
        /// Sends null as the request, like GetPasswordRulesAsync.
        /// </summary>
        public PasswordComplexityRulesResponse GetPasswordRules()
        {
            return Framework.CallRestFunction<PasswordComplexityRulesResponse>
            (
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                "GetPasswordRules",
                null
            );
        }

        #endregion
    }
}
