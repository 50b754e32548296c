using System;
using System.Threading.Tasks;

using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request;
using fenlaNex.Core.Api.V2.Request.Authentication;
using fenlaNex.Core.Api.V2.Response;

namespace fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Rest
{
	/// <summary>
	/// Provides functionality for logging in.
	/// </summary>
	public class RestAuthentication : IAuthentication
	{
		private const string RemoteControllerName = "Authentication";

		/// <summary>
		/// The framework holds the session token that the other calls send.
		/// </summary>
		private readonly FenlaNexRestCallFramework Framework;

		/// <summary>
		/// Internal constructor so, that instances of this class can only be created by <see cref="FenlaNexRestCallFramework"/>.
		/// </summary>
		/// <param name="framework">The <see cref="FenlaNexRestCallFramework"/> that created this instance and offered it to the public under the name <see cref="FenlaNexRestCallFramework.Authentication"/>.</param>
		internal RestAuthentication(FenlaNexRestCallFramework framework)
		{
			this.Framework = framework;
		}

		/// <summary>
		/// Performs a login on the remote server and creates a new session. The returned <see cref="LoginResponse"/> stores further information.
		/// </summary>
		/// <param name="username"><see cref="LoginRequest.Username"/> used for the login process.</param>
		/// <param name="password"><see cref="LoginRequest.Password"/> used for the login process.</param>
		/// <param name="deviceKey"><see cref="LoginRequest.DeviceKey"/> used for the login process.</param>
		/// <param name="operatingSystem"><see cref="LoginRequest.OperatingSystem"/> used for the login process.</param>
		/// <param name="operatingSystemVersion"><see cref="LoginRequest.OperatingSystemVersion"/> used for the login process.</param>
		/// <param name="deviceModel"><see cref="LoginRequest.DeviceModel"/> used for the login process.</param>
		/// <param name="deviceName"><see cref="LoginRequest.DeviceName"/> used for the login process.</param>
		/// <param name="additionalInformation"><see cref="LoginRequest.AdditionalInformation"/> used for the login process.</param>
		/// <param name="layoutEngine">Allows the client to define what layout engine will be used by the client in order to initially render loaded resources</param>
		/// <param name="userAgent">Allows the client to define what user agent will be used by the client to communicate with the server</param>
		/// <returns>The original <see cref="LoginResponse"/> retrieved from the remote server.</returns>
		public async Task<LoginResponse> LoginAsync(string username,
		                                           string password,
		                                           string deviceKey,
		                                           string operatingSystem,
		                                           string operatingSystemVersion,
		                                           string deviceModel,
		                                           string deviceName,
		                                           string additionalInformation,
		                                           LayoutEngine layoutEngine = default(LayoutEngine),
		                                           string userAgent = null)
		{
			LoginResponse authenticationInfo = await Framework.CallRestFunctionAsync<LoginResponse>(
				RemoteImplementationType.Api, 2, RemoteControllerName, "Authorize", new LoginRequest()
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
					UserAgent = userAgent
				});

			// A missing, empty or whitespace token is stored as null, as is the token from a null
			// response, so later calls send null instead of a blank string.
			Framework.AuthenticationToken = string.IsNullOrWhiteSpace(authenticationInfo?.Token) ? null : authenticationInfo.Token;

			return authenticationInfo;
		}

		public async Task ValidateSecondFactorAsync(string code, bool markDeviceAsTrusted)
		{
			// Sends the token from the preceding LoginAsync, so this must follow a login. The
			// response is discarded and the token is not changed, so only an exception signals a
			// failed check.
			await Framework.CallRestFunctionAsync<LoginResponse>(
				RemoteImplementationType.Api, 2, RemoteControllerName, "Authorize2F", new TwoFactorAuthorizationRequest
				{
					Code = code,
					MarkDeviceAsTrusted = markDeviceAsTrusted,
					Token = Framework.AuthenticationToken
				});
		}
		
		public async Task LogoutAsync()
		{
			await Framework.CallRestFunctionAsync<LogoutResponse>(
				RemoteImplementationType.Api, 2, RemoteControllerName, "Logout", new LogoutRequest
				{
					Token = Framework.AuthenticationToken
				});

			// Cleared only after the server call returns. If logout throws, the token is kept.
			Framework.AuthenticationToken = null;
		}
	}
}
