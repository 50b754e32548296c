/*
 * Lists insurance provider settlement sections with display names from the Resources class; values
 * are implicit, starting with Unknown at zero.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Api.V2.Common
{
    public enum InsuranceProviderSettlementSection
    {
        /// <summary>
        /// Each Display Name here matches its member name, yet renaming a member leaves its
        /// resource key unchanged until the attribute is edited too.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Unknown")]
        Unknown,
        [Display(ResourceType = typeof(Resources), Name = "Primary")]
        Primary,
        [Display(ResourceType = typeof(Resources), Name = "SVA")]
        SVA,
        [Display(ResourceType = typeof(Resources), Name = "BVG")]
        BVG,
        [Display(ResourceType = typeof(Resources), Name = "BEG")]
        BEG,
        [Display(ResourceType = typeof(Resources), Name = "GG")]
        GG,
        [Display(ResourceType = typeof(Resources), Name = "RHS")]
        RHS,
        [Display(ResourceType = typeof(Resources), Name = "SHT")]
        SHT,
        [Display(ResourceType = typeof(Resources), Name = "BVFG")]
        BVFG,
        [Display(ResourceType = typeof(Resources), Name = "AS")]
        AS,
        [Display(ResourceType = typeof(Resources), Name = "Abortions")]
        Abortions
    }
}
