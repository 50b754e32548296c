/*
 * Builds a top-to-bottom form for editing StaticField entries and reads them back. Each entry gets
 * a block with a first row holding a Field text box, a position popup and a delete button, and a
 * second row with a wide value text box; separators sit between blocks. The controls for entry i
 * sit at index i of three parallel lists, which GetStaticLines and the delete handler walk to
 * create new StaticField objects from the current control contents. Deleting raises OnRemoveLine
 * with all other entries and leaves the view's own controls untouched.
 */
using AppKit;
using System;
using System.Collections.Generic;
using System.Linq;
using CoreGraphics;
using fenlaNex.Connect.LDT.BL.Processing;

namespace fenlaNex.Connect.LDT.Mac.Export.Configuration
{
    public class StaticFieldsFlippedView : NSView
    {
        private const int FullWidth = 380;
        private const int ElementHeight = 20;
        private const int Margin = 10;

        /// <summary>
        /// Only its Count is read after layout; the values returned always come from the controls.
        /// </summary>
        private readonly List<StaticField> lines;
        /// <summary>
        /// These lists run in parallel: entry i of each belongs to lines[i], because AddComponents
        /// appends to all three once per entry, in order.
        /// </summary>
        private readonly List<NSTextField> fields;
        private readonly List<NSTextField> values;
        private readonly List<NSPopUpButton> positions;

        /// <summary>
        /// Raised with the clicked button as sender and new StaticField objects for every entry
        /// except the clicked one.
        /// </summary>
        public event EventHandler<List<StaticField>> OnRemoveLine;

        public StaticFieldsFlippedView(IEnumerable<StaticField> lines) : base(new CGRect(0, 0, FullWidth, lines.Count() * 3 * 30))
        {
            if (lines == null)
            {
                throw new ArgumentNullException(nameof(lines));
            }

            this.lines = lines.ToList();
            this.fields = new List<NSTextField>();
            this.values = new List<NSTextField>();
            this.positions = new List<NSPopUpButton>();

            AddComponents();
        }

        /// <summary>
        /// Makes y grow downward from the top, so the first entry appears at the top.
        /// </summary>
        public override bool IsFlipped => true;

        /// <summary>
        /// Creates a new StaticField per entry from the current text and popup selection, in entry
        /// order, so unsaved edits are included.
        /// </summary>
        public List<StaticField> GetStaticLines()
        {
            var exportConfigurationAccesoryList = new List<StaticField>();

            for (int i = 0; i < this.lines.Count; i++)
            {
                var field = this.fields.ElementAt(i);
                var value = this.values.ElementAt(i);
                var position = this.positions.ElementAt(i);
                var selection = position.TitleOfSelectedItem;
                // First throws InvalidOperationException if the popup title matches no
                // FieldPositionItems label.
                var fieldPosition = ExportSelectionListItems.FieldPositionItems.First(item => item.DisplayValue.Equals(selection)).Value;

                exportConfigurationAccesoryList.Add(new StaticField(field.StringValue, fieldPosition, value.StringValue));
            }
            return exportConfigurationAccesoryList;
        }

        /// <summary>
        /// Uses the same 90-point block as the mapped view: for i = 2 the rows sit at y 190 and 220
        /// and the separator at 250; the last entry gets no separator.
        /// </summary>
        private void AddComponents()
        {
            for (var i = 0; i < this.lines.Count(); i++)
            {
                var line = this.lines.ElementAt(i);
                var height = 3 * i * Margin * 3 + Margin;

                AddFirstRowComponents(line, i, height);

                height = 3 * i * Margin * 3 + ElementHeight + ElementHeight;
                AddSecondRowComponents(line, height);

                if (i < this.lines.Count() - 1)
                {
                    height = 3 * i * Margin * 3 + ElementHeight + ElementHeight + Margin * 3;
                    this.AddHorizontalLine(height);
                }
            }
        }

        /// <summary>
        /// Places the FK label at x 10 (width 35), the field box at 55 (95), the position label at
        /// 160 (55), the popup at 225 (125) and the delete button at 350 (20), ending at 370.
        /// </summary>
        private void AddFirstRowComponents(StaticField staticField, int index, int y)
        {
            var leftLabelFirstRow = this.CreateNewLabel("FK:", Margin, y, 35, ElementHeight);
            var fieldTextField = this.CreateNewTextField(staticField.Field ?? "", ElementHeight + leftLabelFirstRow.Frame.Width, y, 95, ElementHeight);
            fields.Add(fieldTextField);

            var positionLabelFirstRow = this.CreateNewLabel("Position:", Margin * 3 + leftLabelFirstRow.Frame.Width + fieldTextField.Frame.Width, y, 55, ElementHeight);
            var positionPopUpButton = new NSPopUpButton()
            {
                Frame = new CGRect(Margin * 4 + leftLabelFirstRow.Frame.Width + fieldTextField.Frame.Width + positionLabelFirstRow.Frame.Width, y, 125, ElementHeight),
            };

            // Adds all position labels in list order and selects the one whose value equals the
            // entry's Position.
            ExportSelectionListItems.FieldPositionItems.ToList().ForEach(item =>
            {
                positionPopUpButton.AddItem(item.DisplayValue);

                if (item.Value == staticField.Position)
                {
                    positionPopUpButton.SelectItem(item.DisplayValue);
                }
            });

            positions.Add(positionPopUpButton);
            // The entry index is kept as the button's Identifier string so the handler can tell
            // which entry to leave out.
            NSButton deleteAddonFieldButton = new NSButton
            {
                Enabled = true,
                Image = NSImage.ImageNamed(NSImageName.StopProgressFreestandingTemplate),
                Identifier = index.ToString(),
                Frame = new CGRect(Margin * 4 + leftLabelFirstRow.Frame.Width + fieldTextField.Frame.Width + positionLabelFirstRow.Frame.Width + positionPopUpButton.Frame.Width, y, ElementHeight, ElementHeight)
            };

            // Rebuilds the list without the entry whose index string equals the sender's
            // Identifier, reading field, value and position from the controls at click time.
            deleteAddonFieldButton.Activated += (sender, e) =>
            {
                var exportConfigurationAccesoryList = new List<StaticField>();

                for (var i = 0; i < this.lines.Count; i++)
                {
                    if (!i.ToString().Equals(((NSButton)sender).Identifier))
                    {
                        var field = this.fields.ElementAt(i);
                        var value = this.values.ElementAt(i);
                        var selection = this.positions.ElementAt(i).TitleOfSelectedItem;
                        var position = ExportSelectionListItems.FieldPositionItems.First(item => item.DisplayValue.Equals(selection)).Value;
                        exportConfigurationAccesoryList.Add(new StaticField(field.StringValue, position, value.StringValue));
                    }
                }

                this.OnRemoveLine?.Invoke(sender, exportConfigurationAccesoryList);
            };

            this.AddSubview(leftLabelFirstRow);
            this.AddSubview(fieldTextField);
            this.AddSubview(positionLabelFirstRow);
            this.AddSubview(positionPopUpButton);
            this.AddSubview(deleteAddonFieldButton);
        }

        /// <summary>
        /// The value box starts at x 55 and is 290 points wide, ending at 345, so this row has no
        /// position or delete control.
        /// </summary>
        private void AddSecondRowComponents(StaticField staticField, int y)
        {
            var leftLabelSecondRow = this.CreateNewLabel("Wert:", Margin, y, 35, ElementHeight);
            var valueField = this.CreateNewTextField(staticField.Value ?? "", ElementHeight + leftLabelSecondRow.Frame.Width, y, 290, ElementHeight);
            values.Add(valueField);

            this.AddSubview(leftLabelSecondRow);
            this.AddSubview(valueField);
        }

        /// <summary>
        /// Labels are non-editable, borderless fields with a clear background, and a null text
        /// shows as empty.
        /// </summary>
        private NSTextField CreateNewLabel(string text, nfloat x, nfloat y, nfloat width, nfloat height)
        {
            return new NSTextField
            {
                Selectable = false,
                Editable = false,
                Enabled = true,
                Bezeled = false,
                StringValue = text ?? "",
                BackgroundColor = NSColor.Clear,
                Frame = new CGRect(x, y, width, height),
            };
        }

        /// <summary>
        /// These editable fields are the ones GetStaticLines and the delete handler read through
        /// StringValue.
        /// </summary>
        private NSTextField CreateNewTextField(string text, nfloat x, nfloat y, nfloat width, nfloat height)
        {
            return new NSTextField
            {
                Selectable = false,
                Editable = true,
                Enabled = true,
                StringValue = text ?? "",
                Frame = new CGRect(x, y, width, height)
            };
        }

        /// <summary>
        /// The separator spans from x 20 to the 380-point right edge.
        /// </summary>
        private void AddHorizontalLine(nfloat y)
        {
            var horizontalLine = new NSBox
            {
                BoxType = NSBoxType.NSBoxSeparator,
                Frame = new CGRect(ElementHeight, y, FullWidth - ElementHeight, ElementHeight),
            };

            this.AddSubview(horizontalLine);
        }
    }
}
