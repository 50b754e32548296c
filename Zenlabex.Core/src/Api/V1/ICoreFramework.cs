using Zenlabex.Core.Api.V1.Parts;

namespace Zenlabex.Core.Api.V1
{
    /// <summary>
    /// Represents the core services.
    /// </summary>
    public interface ICoreFramework
    {
        /// <summary>
        /// License service.
        /// </summary>
        ILicenseService License { get; }

        /// <summary>
        /// Update service.
        /// </summary>
        IUpdateService Update { get; }
    }
}
