using System;
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Api.V2.Common
{
    /// <summary>
    /// Benefit columns in <see cref="Organisation.Patients.Patient"/>.
    /// </summary>
    public enum FeeRegulations
    {
        /// <summary>
        /// Unknown
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Unknown")]
        Unknown = 6,

        /// <summary>
        /// EBM
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "EBM")]
        EBM = 0,

        /// <summary>
        /// BMAE
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "BMAE")]
        BMAE = 1,

        /// <summary>
        /// EGO
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "EGO")]
        EGO = 2,

        /// <summary>
        /// GOAE
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "GOAE")]
        GOAE = 3,

        /// <summary>
        /// BG
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "BG")]
        BG = 4,

        /// <summary>
        /// HzV
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "HzV")]
        HZV = 5,
    }

    /// <summary>
    /// Benefit columns in <see cref="Organisation.Patients.Patient"/>.
    /// </summary>
    [Obsolete("Nur für Kompatibilität mit alten #connect-Versionen benötigt, damit der Import für GOÄ 88/96 weiterhin funktioniert")]
    public enum FeeRegulationsCompatibility
    {
        /// <summary>
        /// Unknown
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Unknown")]
        Unknown = 6,

        /// <summary>
        /// EBM
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "EBM")]
        EBM = 0,

        /// <summary>
        /// BMAE
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "BMAE")]
        BMAE = 1,

        /// <summary>
        /// EGO
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "EGO")]
        EGO = 2,

        /// <summary>
        /// GOAE
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "GOAE")]
        GOAE = 3,

        /// <summary>
        /// GOAE
        /// </summary>
        [Obsolete("Nicht mehr verwendet, aber für Kompatibilität mit alten #connect-Versionen beibehalten.")]
        [Display(ResourceType = typeof(Resources), Name = "GOAE")]
        GOAE88 = 3,

        /// <summary>
        /// GOAE
        /// </summary>
        [Obsolete("Nicht mehr verwendet, aber für Kompatibilität mit alten #connect-Versionen beibehalten.")]
        [Display(ResourceType = typeof(Resources), Name = "GOAE")]
        GOAE96 = 3,

        /// <summary>
        /// BG
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "BG")]
        BG = 4,

        /// <summary>
        /// HzV
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "HzV")]
        HZV = 5,
    }
}
