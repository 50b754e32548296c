/*
 * Shows a vertical list of editable key/value rows inside a flipped AppKit view, each row with its
 * own remove button. The constructor copies the pairs and builds one key field, one value field
 * and one button for each pair. The fields are kept in parallel lists that use the same index as
 * the pairs. GetStaticLines reads back the current, possibly edited text of every row. A remove
 * button does not change the view itself; it raises OnRemoveLine with the current text of all the
 * other rows and leaves the rebuild to the subscriber.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppKit;
using CoreGraphics;
using Foundation;

namespace fenlaNex.Connect.GDT.Mac.Export.Configuration
{
    public class StaticFieldsFlippedView : NSView
    {
        readonly List<KeyValuePair<string, string>> lines;
        readonly List<NSTextField> fields;
        readonly List<NSTextField> values;

        public event EventHandler<List<KeyValuePair<string, string>>> OnRemoveLine;

        /// <summary>
        /// The height is 30 points for each row, which matches the row spacing used in
        /// AddComponents; for example, three pairs give a 300×90 frame.
        /// </summary>
        public StaticFieldsFlippedView(IEnumerable<KeyValuePair<string, string>> lines) : base(new CGRect(0, 0, 300, lines.Count() * 30))
        {
            if (lines == null) throw new ArgumentNullException(nameof(lines));
            this.lines = lines.ToList();
            fields = new List<NSTextField>();
            values = new List<NSTextField>();
            AddComponents();
        }

        /// <summary>
        /// Flipping puts the origin at the top left, so row 0 is drawn at the top and the rows grow
        /// downward.
        /// </summary>
        public override bool IsFlipped { get => true; }

        public List<KeyValuePair<string, string>> GetStaticLines()
        {
            var results = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < lines.Count; i++)
            {
                var field = fields.ElementAt(i);
                var value = values.ElementAt(i);
                results.Add(new KeyValuePair<string, string>(field.StringValue, value.StringValue));
            }
            return results;
        }

        void AddComponents()
        {
            for (var i = 0; i < lines.Count(); i++)
            {
                var line = lines.ElementAt(i);
                // Row i sits at y = i*30+10, so row 0 is at 10 and row 1 is at 40; each row is 20
                // tall.
                var yCoord = i * 30 + 10;

                var field = new NSTextField { Selectable = false, Editable = true};
                field.Enabled = true;
                field.StringValue = line.Key ?? "";
                field.Frame = new CGRect(10, yCoord, 100, 20);
                fields.Add(field);

                var value = new NSTextField { Selectable = false, Editable = true};
                value.Enabled = true;
                value.StringValue = line.Value ?? "";
                // With the 300-wide frame and the 100-wide key field, the value field starts at x
                // 120 and is 140 wide, so the button lands at x 270.
                value.Frame = new CGRect(20 + field.Frame.Width, yCoord, this.Frame.Width - 40 - field.Frame.Width - 20, 20);
                values.Add(value);

                var removeButton = new NSButton();
                removeButton.Enabled = true;
                removeButton.Image = NSImage.ImageNamed(NSImageName.RemoveTemplate);
                // The row index is stored in the identifier so that the shared handler can tell
                // which row to leave out.
                removeButton.Identifier = i.ToString();
                removeButton.Frame = new CGRect(30 + field.Frame.Width + value.Frame.Width, yCoord, 20, 20);
                removeButton.Activated += (object sender, EventArgs e) =>
                {
                    var newLines = new List<KeyValuePair<string, string>>();
                    for (var j = 0; j < lines.Count; j++)
                    {
                        if (j.ToString().Equals(((NSButton)sender).Identifier))
                        {
                            continue;
                        }
                        var fd = fields.ElementAt(j);
                        var vl = values.ElementAt(j);
                        newLines.Add(new KeyValuePair<string, string>(fd.StringValue, vl.StringValue));
                    }
                    OnRemoveLine?.Invoke(sender, newLines);
                };

                this.AddSubview(field);
                this.AddSubview(value);
                this.AddSubview(removeButton);
            }
        }
    }
}
