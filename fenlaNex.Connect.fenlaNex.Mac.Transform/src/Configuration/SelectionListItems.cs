/*
 * Holds the fixed choice lists for paper format and label output format, built once by the static
 * constructor before first use.
 */
using System.Collections.Generic;

using fenlaNex.Connect.fenlaNex.BL.Transform;
using fenlaNex.Connect.fenlaNex.BL.Transform.Configuration;

namespace fenlaNex.Connect.fenlaNex.Mac.Transform.Configuration
{
    public static class SelectionListItems
    {
        #region Properties
        public static readonly IReadOnlyList<GenericSelection<PaperFormat>> PaperFormatItems;

        public static readonly IReadOnlyList<GenericSelection<int>> LabelOutputFormatItems;
        #endregion

        #region Constructors
        static SelectionListItems()
        {
            List<GenericSelection<PaperFormat>> paperFormatItems = new List<GenericSelection<PaperFormat>>();
            // List order is the order the popups show. ManagePrintersFlippedView also looks
            // entries up by display text, so the texts must stay distinct.
            paperFormatItems.Add(new GenericSelection<PaperFormat>(PaperFormat.Standard, "Standard"));
            paperFormatItems.Add(new GenericSelection<PaperFormat>(PaperFormat.A5, "A5"));
            PaperFormatItems = paperFormatItems;

            List<GenericSelection<int>> labelOutputFormatItems = new List<GenericSelection<int>>();
            // The value is 0 for PDF and otherwise matches the resolution in the label text, 203
            // or 300.
            labelOutputFormatItems.Add(new GenericSelection<int>(0, "PDF"));
            labelOutputFormatItems.Add(new GenericSelection<int>(203, "ZPL 203DPI"));
            labelOutputFormatItems.Add(new GenericSelection<int>(300, "ZPL 300DPI"));
            LabelOutputFormatItems = labelOutputFormatItems;
        }
        #endregion
    }
}
