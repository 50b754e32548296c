/*
 * Declares the sign-in calls: LoginAsync with credentials and device details,
 * ValidateSecondFactorAsync for a code with optional device trust, and LogoutAsync.
 */
using System.Threading.Tasks;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Response;

namespace fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Rest;
public interface IAuthentication
{
    /// <summary>
    /// additionalInformation and userAgent default to null, and layoutEngine defaults to
    /// LayoutEngine.None.
    /// </summary>
    Task<LoginResponse> LoginAsync(
        string username, string password, string deviceKey, string operatingSystem, string operatingSystemVersion,
        string deviceModel, string deviceName, string additionalInformation = null,
        LayoutEngine layoutEngine = LayoutEngine.None, string? userAgent = null);

    Task ValidateSecondFactorAsync(string code, bool markDeviceAsTrusted);

    Task LogoutAsync();
}
