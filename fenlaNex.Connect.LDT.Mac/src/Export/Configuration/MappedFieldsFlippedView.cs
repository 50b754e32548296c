/*
 * Builds a top-to-bottom form for editing a list of SourceExportField mappings and reads the
 * edited values back. The constructor copies the lines and lays out one block per line: a first
 * row with source and target text fields and a delete button, a second row with a prefix text
 * field and a position popup, and a separator between blocks. The controls for line i sit at index
 * i of four parallel lists, which GetMappedLines and the delete handler walk to build
 * SourceExportField objects from the current control contents. Deleting raises OnRemoveLine with
 * every other line, and the view itself removes no control.
 */
using AppKit;
using System;
using System.Collections.Generic;
using System.Linq;
using CoreGraphics;
using fenlaNex.Connect.LDT.BL.Processing;

namespace fenlaNex.Connect.LDT.Mac.Export.Configuration
{
    public class MappedFieldsFlippedView : NSView
    {
        /// <summary>
        /// These are layout sizes in points. Each line block takes 90 points (3 * Margin * 3),
        /// which matches the frame height of Count * 3 * 30.
        /// </summary>
        private const int FullWidth = 380;
        private const int ElementHeight = 20;
        private const int Margin = 10;

        /// <summary>
        /// After layout only its Count is read, so the values returned come from the controls and
        /// not from these objects.
        /// </summary>
        private readonly List<SourceExportField> lines;
        /// <summary>
        /// These lists run in parallel: entry i of each belongs to lines[i], because AddComponents
        /// appends to all four once per line, in order.
        /// </summary>
        private readonly List<NSTextField> sourcefields;
        private readonly List<NSTextField> targetFields;
        private readonly List<NSTextField> prefixFields;
        private readonly List<NSPopUpButton> positions;

        /// <summary>
        /// Raised by a delete button with the button as sender and a new list of all remaining
        /// lines, built from what the controls show at click time.
        /// </summary>
        public event EventHandler<List<SourceExportField>> OnRemoveLine;

        /// <summary>
        /// The frame gives 90 points of height per line; for example, three lines give a 380 x 270
        /// view.
        /// </summary>
        public MappedFieldsFlippedView(IEnumerable<SourceExportField> lines) : base(new CGRect(0, 0, FullWidth, lines.Count() * 3 * 30))
        {
            if (lines == null)
            {
                throw new ArgumentNullException(nameof(lines));
            }

            this.lines = lines.ToList();
            this.sourcefields = new List<NSTextField>();
            this.targetFields = new List<NSTextField>();
            this.prefixFields = new List<NSTextField>();
            this.positions = new List<NSPopUpButton>();

            AddComponents();
        }

        /// <summary>
        /// Returning true puts the origin at the top left, so the y values computed in
        /// AddComponents grow downward and the first line is drawn at the top.
        /// </summary>
        public override bool IsFlipped => true;

        /// <summary>
        /// Builds a new list from the controls in line order, so edits typed since construction are
        /// included and the original lines are left unchanged.
        /// </summary>
        public List<SourceExportField> GetMappedLines()
        {
            var mappedFields = new List<SourceExportField>();

            for (int i = 0; i < this.lines.Count; i++)
            {
                var sourceField = this.sourcefields.ElementAt(i);
                var targetField = this.targetFields.ElementAt(i);
                var prefixField = this.prefixFields.ElementAt(i);
                var position = this.positions.ElementAt(i);
                var selection = position.TitleOfSelectedItem;
                // Maps the popup title back to a LdtFieldPosition by its label; First throws
                // InvalidOperationException if the title matches no entry in FieldPositionItems.
                var fieldPosition = ExportSelectionListItems.FieldPositionItems.First(item => item.DisplayValue.Equals(selection)).Value;

                mappedFields.Add(new SourceExportField()
                {
                    SourceField = sourceField.StringValue,
                    TargetField = targetField.StringValue,
                    Prefix = prefixField.StringValue,
                    Position = fieldPosition
                });
            }

            return mappedFields;
        }

        /// <summary>
        /// Block i starts at 90 * i: the first row sits at y = 90i + 10, the second row at 90i + 40
        /// and the separator at 90i + 70, so for i = 1 these are 100, 130 and 160. No separator
        /// follows the last block.
        /// </summary>
        private void AddComponents()
        {
            for (var i = 0; i < this.lines.Count; i++)
            {
                var line = this.lines.ElementAt(i);
                var height = 3 * i * Margin * 3 + Margin;

                AddFirstRowComponents(line, i, height);

                height = 3 * i * Margin * 3 + ElementHeight + ElementHeight;
                AddSecondRowComponents(line, height);

                if (i < this.lines.Count - 1)
                {
                    height = 3 * i * Margin * 3 + ElementHeight + ElementHeight + Margin * 3;
                    this.AddHorizontalLine(height);
                }
            }
        }

        /// <summary>
        /// From left to right this places the source label at x 10 (width 60), the source field at
        /// 80 (95), the target label at 185 (50), the target field at 245 (95) and the delete
        /// button at 350 (20), ending at 370 within the 380-point width.
        /// </summary>
        private void AddFirstRowComponents(SourceExportField sourceExportField, int index, int y)
        {
            var sourceFieldLabel = this.CreateNewLabel("Quell-FK:", Margin, y, 60, ElementHeight);
            var sourceFieldTextField = this.CreateNewTextField(sourceExportField.SourceField, ElementHeight + sourceFieldLabel.Frame.Width, y, 95, ElementHeight);
            sourcefields.Add(sourceFieldTextField);

            var targetFieldLabel = this.CreateNewLabel("Ziel-FK:", Margin * 3 + sourceFieldLabel.Frame.Width + sourceFieldTextField.Frame.Width, y, 50, ElementHeight);
            var targetFieldTextField = this.CreateNewTextField(sourceExportField.TargetField, Margin * 4 + sourceFieldLabel.Frame.Width + sourceFieldTextField.Frame.Width + targetFieldLabel.Frame.Width, y, 95, ElementHeight);
            targetFields.Add(targetFieldTextField);

            // The line index is stored as the button's Identifier string; the click handler
            // compares it with each index to leave that line out.
            NSButton deleteAddonFieldButton = new NSButton
            {
                Enabled = true,
                Image = NSImage.ImageNamed(NSImageName.StopProgressFreestandingTemplate),
                Identifier = index.ToString(),
                Frame = new CGRect(Margin * 5 + sourceFieldLabel.Frame.Width + sourceFieldTextField.Frame.Width + targetFieldLabel.Frame.Width + targetFieldTextField.Frame.Width, y, ElementHeight, ElementHeight)
            };

            // Skips the line whose index string equals the sender's Identifier and copies the rest
            // from the controls, so the event carries the list as it would be after removal.
            // Indexes are fixed when the buttons are created.
            deleteAddonFieldButton.Activated += (sender, e) =>
            {
                var mappedFields = new List<SourceExportField>();

                for (var i = 0; i < this.lines.Count; i++)
                {
                    if (!i.ToString().Equals(((NSButton)sender).Identifier))
                    {
                        var sourceField = this.sourcefields.ElementAt(i);
                        var targetField = this.targetFields.ElementAt(i);
                        var prefixField = this.prefixFields.ElementAt(i);
                        var selection = this.positions.ElementAt(i).TitleOfSelectedItem;

                        mappedFields.Add(new SourceExportField()
                        {
                            SourceField = sourceField.StringValue,
                            TargetField = targetField.StringValue,
                            Prefix = prefixField.StringValue,
                            Position = ExportSelectionListItems.FieldPositionItems.First(item => item.DisplayValue.Equals(selection)).Value
                        });
                    }
                }

                // With no subscriber nothing happens, and in either case the view's controls and
                // lines stay as they are.
                this.OnRemoveLine?.Invoke(sender, mappedFields);
            };

            this.AddSubview(sourceFieldLabel);
            this.AddSubview(sourceFieldTextField);
            this.AddSubview(targetFieldLabel);
            this.AddSubview(targetFieldTextField);
            this.AddSubview(deleteAddonFieldButton);
        }

        /// <summary>
        /// Places the prefix label at x 10, the prefix field at 80, the position label at 185 and
        /// the 125-point-wide popup at 245, ending at 370.
        /// </summary>
        private void AddSecondRowComponents(SourceExportField sourceExportField, int y)
        {
            var prefixLabelSecondRow = this.CreateNewLabel("Präfix:", Margin, y, 60, ElementHeight);
            var prefixValueField = this.CreateNewTextField(sourceExportField.Prefix, ElementHeight + prefixLabelSecondRow.Frame.Width, y, 95, ElementHeight);
            prefixFields.Add(prefixValueField);

            var positionLabelFirstRow = this.CreateNewLabel("Position:", Margin * 3 + prefixLabelSecondRow.Frame.Width + prefixValueField.Frame.Width, y, 50, ElementHeight);
            var positionPopUpButton = new NSPopUpButton()
            {
                Frame = new CGRect(Margin * 4 + prefixLabelSecondRow.Frame.Width + prefixValueField.Frame.Width + positionLabelFirstRow.Frame.Width, y, 125, ElementHeight),
            };

            // Adds every FieldPositionItems label in list order and selects the one whose value
            // equals the line's Position; if none matches, SelectItem is not called here.
            ExportSelectionListItems.FieldPositionItems.ToList().ForEach(item =>
            {
                positionPopUpButton.AddItem(item.DisplayValue);

                if (item.Value == sourceExportField.Position)
                {
                    positionPopUpButton.SelectItem(item.DisplayValue);
                }
            });
            positions.Add(positionPopUpButton);

            this.AddSubview(prefixLabelSecondRow);
            this.AddSubview(prefixValueField);
            this.AddSubview(positionLabelFirstRow);
            this.AddSubview(positionPopUpButton);
        }

        /// <summary>
        /// Labels are non-editable, borderless fields with a clear background; a null text becomes
        /// an empty string.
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
        /// Editable fields keep their default bezel, and their StringValue is what GetMappedLines
        /// and the delete handler read back.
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
        /// Draws a separator from x 20 to the right edge of the 380-point width.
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
