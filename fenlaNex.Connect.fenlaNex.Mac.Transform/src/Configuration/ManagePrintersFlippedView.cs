/*
 * Builds the form for one group of documents. Each document gets a 50-point row: its name sits
 * above a printer popup, and a "Format" label sits above a paper-format popup. The popups start
 * from the document's stored PrinterId and PaperFormat. Their Activated handlers write changes
 * straight back into the same DocumentInformation objects the caller passed in, so there is no
 * separate save step. The window controller creates one instance per group and swaps it into a
 * scroll view.
 */
using System;
using System.Collections.Generic;
using AppKit;
using System.Linq;
using Foundation;
using CoreGraphics;

using fenlaNex.Connect.Core.Mac.Extensions;
using fenlaNex.Connect.fenlaNex.BL.Transform;
using fenlaNex.Connect.fenlaNex.BL.Transform.Configuration;
using fenlaNex.Connect.fenlaNex.BL.Services;

namespace fenlaNex.Connect.fenlaNex.Mac.Transform.Configuration
{
    /// <summary> 
    /// View Element for the print configurations. 
    /// </summary> 
    public class ManagePrintersFlippedView : NSView
    {
        #region Properties
        /// <summary>
        /// Sentinel first item in every printer popup. Choosing it stores an empty PrinterId, which
        /// AddComponents reads back as "no printer chosen", so the two stay consistent.
        /// </summary>
        private const string DefaultNoSelectionPrinter = "(Standarddrucker verwenden)";
        private const float ElementHeight = 20;
        private const float Margin = 10;

        private List<NSPopUpButton> ComboBoxes;
        private List<NSPopUpButton> ComboBoxesPaperFormat;
        private KeyValuePair<string, List<DocumentInformation>> Group;

        /// <summary>
        /// Flipped coordinates put y = 0 at the top, so row 0 is drawn first and later rows move
        /// down as y grows.
        /// </summary>
        public override bool IsFlipped => true;
        #endregion

        #region Constructors
        /// <summary>
        /// Height is 50 points per document, matching the i * 50 row offset. The fixed width of 393
        /// sizes the right column: it starts at x = 20 + 250 = 270 and is 393 - 30 - 250 = 113
        /// wide, leaving a 10-point right margin.
        /// </summary>
        public ManagePrintersFlippedView(KeyValuePair<string, List<DocumentInformation>> group, string[] printers) : base(new CGRect(0, 0, 393, group.Value.Count * 50))
        {
            ComboBoxes = new List<NSPopUpButton>();
            ComboBoxesPaperFormat = new List<NSPopUpButton>();

            AddComponents(group, printers);
        }
        #endregion

        #region Methods
        private void AddComponents(KeyValuePair<string, List<DocumentInformation>> group, string[] printers)
        {
            Group = group;

            // Row i puts its labels at y = i * 50 + 10 and its popups 20 points lower; for i = 2
            // that gives y = 110 and y = 130.
            for (int i = 0; i < group.Value.Count; i++)
            {
                var document = group.Value.ElementAt(i);

                NSTextField labelItem = new NSTextField()
                {
                    Selectable = false,
                    Editable = false,
                    DrawsBackground = false,
                    Bezeled = false,

                    StringValue = document.Name,
                    Frame = new CGRect(Margin, i * 50 + Margin, 250, ElementHeight)
                };

                NSTextField labelItemPaperFormat = new NSTextField()
                {
                    Selectable = false,
                    Editable = false,
                    DrawsBackground = false,
                    Bezeled = false,

                    StringValue = "Format",
                    Frame = new CGRect(ElementHeight + labelItem.Frame.Width, i * 50 + Margin, Frame.Width - 30 - labelItem.Frame.Width, ElementHeight)
                };

                NSPopUpButton comboBoxPrinter = new NSPopUpButton()
                {
                    Frame = new CGRect(Margin, i * 50 + ElementHeight + Margin, 250, ElementHeight)
                };

                NSPopUpButton comboBoxPaperFormat = new NSPopUpButton()
                {
                    Frame = new CGRect(ElementHeight + comboBoxPrinter.Frame.Width, comboBoxPrinter.Frame.Y, Frame.Width - 30 - comboBoxPrinter.Frame.Width, ElementHeight)
                };

                comboBoxPrinter.AddItem(DefaultNoSelectionPrinter);

                foreach (var printer in printers)
                {
                    comboBoxPrinter.AddItem(printer);
                }

                // If PrinterId is null or empty, the popup keeps its initial selection. Otherwise
                // the item whose title equals the id is selected, because the ids stored here are
                // printer names.
                if (!string.IsNullOrEmpty(document.PrinterId))
                {
                    comboBoxPrinter.SelectItem(document.PrinterId);
                }

                ComboBoxes.Add(comboBoxPrinter);

                // One button is appended per row, so this index equals i and document still refers
                // to this row's entry.
                int selectedIndex = ComboBoxes.IndexOf(comboBoxPrinter);
                document = Group.Value[selectedIndex];

                // document is declared inside the loop body, so each handler captures and edits
                // only its own row's object.
                comboBoxPrinter.Activated += (senderObject, eventArgs) =>
                {
                    string selectedPrinter = comboBoxPrinter.TitleOfSelectedItem;

                    if (selectedPrinter.Equals(DefaultNoSelectionPrinter))
                    {
                        document.PrinterId = string.Empty;
                    }
                    else
                    {
                        document.PrinterId = selectedPrinter;
                    }
                };

                foreach (GenericSelection<PaperFormat> item in SelectionListItems.PaperFormatItems)
                {
                    comboBoxPaperFormat.AddItem(item.DisplayValue);
                }

                // The popup titles and this lookup both come from PaperFormatItems, so the display
                // text selected here is one of the titles just added.
                var selectedItem = SelectionListItems.PaperFormatItems.FirstOrDefault(fi => fi.Value == document.PaperFormat);
                comboBoxPaperFormat.SelectItem(selectedItem.DisplayValue);

                ComboBoxesPaperFormat.Add(comboBoxPrinter);

                // Reverse lookup by display text; a title with no matching entry falls back to
                // PaperFormat.Standard.
                comboBoxPaperFormat.Activated += (senderObject, eventArgs) =>
                {
                    var selection = comboBoxPaperFormat.TitleOfSelectedItem;
                    GenericSelection<PaperFormat> displayItem = SelectionListItems.PaperFormatItems.FirstOrDefault(fi => fi.DisplayValue.Equals(selection));

                    if (displayItem != null)
                    {
                        document.PaperFormat = displayItem.Value;
                    }
                    else
                    {
                        document.PaperFormat = PaperFormat.Standard;
                    }
                };

                AddSubview(labelItem);
                AddSubview(labelItemPaperFormat);
                AddSubview(comboBoxPrinter);
                AddSubview(comboBoxPaperFormat);
            }
        }
        #endregion
    }
}
