/*
 * Attribute holding three string settings that stay null unless set; with no AttributeUsage
 * declared, it can be placed once on any kind of target.
 */
namespace fenlaNex.Core.Common.DataAnnotations
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class ConfluenceHelpAttribute : Attribute
    {
        public string ContentId { get; set; }

        public string SubHeadlineId { get; set; }

        public string AnchorName { get; set; }
    }
}
