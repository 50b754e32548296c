/*
 * Account types as bit flags with localized names, so one value can hold several types at once.
 */
using System;
using fenlaNex.Web;
using System.ComponentModel.DataAnnotations;

namespace fenlaNex.Core.Common.Order
{
    [Flags]
    public enum AccountType
    {
        /// <summary>
        /// Unknown is zero, the empty combination; PanelPatient|Sender, for example, is 1 + 8 = 9.
        /// </summary>
        [Display(Name = nameof(Resources.Unknown), ResourceType = typeof(Resources))]
        Unknown = 0,

        [Display(Name = nameof(Resources.PanelPatient), ResourceType = typeof(Resources))]
        PanelPatient = 1,

        [Display(Name = nameof(Resources.PrivatePatient), ResourceType = typeof(Resources))]
        PrivatePatient = 2,

        [Display(Name = nameof(Resources.OtherInvoiceRecipient), ResourceType = typeof(Resources))]
        OtherInvoiceRecipient = 4,

        [Display(Name = nameof(Resources.Sender), ResourceType = typeof(Resources))]
        Sender = 8
    }
}
