/*
 * Barcode symbologies with literal display labels.
 */
using System.ComponentModel.DataAnnotations;

namespace fenlaNex.Core.Common.Document
{
    public enum BarcodeType
    {
        [Display(Name = "Code128")]
        Code128 = 0,

        /// <summary>
        /// The label holds spaces and a hyphen, which a member name cannot.
        /// </summary>
        [Display(Name = "2-of-5 Interleaved")]
        Code2Of5Interleaved = 1,

        [Display(Name = "Codabar")]
        Codabar = 2
    }
}
