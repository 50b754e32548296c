/*
 * Lists the input kinds of an additional field, each with a display name looked up in the
 * Resources class.
 */
using System;
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Api.V2.Common
{
    public enum AdditionalFieldType
    {
        [Display(ResourceType = typeof(Resources), Name = "Text")]
        Text,
        /// <summary>
        /// Resource keys can differ from member names, e.g. Radio uses Radiobutton, Select uses
        /// Selectbox and DateTime uses DateTimeInput, so search resources by the attribute key.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Radiobutton")]
        Radio,
        [Display(ResourceType = typeof(Resources), Name = "Selectbox")]
        Select,
        [Display(ResourceType = typeof(Resources), Name = "Checkbox")]
        Checkbox,
        [Display(ResourceType = typeof(Resources), Name = "DateTimeInput")]
        DateTime,
        [Display(ResourceType = typeof(Resources), Name = "Date")]
        Date,
        [Display(ResourceType = typeof(Resources), Name = "Time")]
        Time,
        [Display(ResourceType = typeof(Resources), Name = "Duration")]
        Duration,
        [Display(ResourceType = typeof(Resources), Name = "Number")]
        Number
    }
}
