/*
 * Shows one received KV-Connect message in a fixed window: a read-only header box, the message
 * text, and, when the message has attachments, a list of them with a save button. The capability
 * interfaces (original id, text, attachments) are each probed with "as", so a message that lacks
 * one still opens and just leaves that part empty or hidden. Double-click and the button share one
 * save routine that works on the list's current selection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using com.telvenor.KVConnectClient.Messages;
using com.telvenor.KVConnectClient.Messages.Attachments;
using Message = com.telvenor.KVConnectClient.Messages.Message;

namespace fenlaNex.Connect.KVConnect.Windows.Standalone.Postbox
{
    /// <summary>
    /// Shows one KV-Connect message: its header fields, its text and its attachments, which can be
    /// saved (double-click or "Speichern").
    /// </summary>
    public class MessageForm : Form
    {
        /// <summary>
        /// Holds the Attachment objects themselves, so the save routine can read their content
        /// directly; the Format handler only changes what is shown.
        /// </summary>
        private readonly ListBox AttachmentsListBox = new ListBox { Dock = DockStyle.Fill, FormattingEnabled = true };

        public Message Message { get; private set; }

        public MessageForm(Message message)
        {
            Message = message ?? throw new ArgumentNullException(nameof(message));

            Text = message.Subject ?? "Nachricht";
            ClientSize = new Size(640, 480);
            StartPosition = FormStartPosition.CenterParent;

            // A message without an original message id still adds an empty last line here, because
            // string.Join keeps empty entries.
            var header = new TextBox
            {
                Dock = DockStyle.Top, Multiline = true, ReadOnly = true, Height = 110,
                Text = string.Join(Environment.NewLine,
                    "Von: " + message.From,
                    "An: " + message.To,
                    "Betreff: " + message.Subject,
                    "Datum: " + message.SendDate,
                    "Dienstkennung: " + message.Dienstkennung,
                    "Id: " + message.MessageId,
                    (message as IOriginalMessageIdSupport) != null ? "Bezug: " + ((IOriginalMessageIdSupport)message).OriginalMessageId : "")
            };
            var body = new TextBox
            {
                Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both,
                Text = ((message as ITextSupport)?.Text ?? "").Replace("\r\n", "\n").Replace("\n", Environment.NewLine)
            };

            var attachments = (message as IAttachmentSupport)?.Attachments ?? new System.Collections.Generic.List<Attachment>();
            AttachmentsListBox.Items.AddRange(attachments.Cast<object>().ToArray());
            // Path.GetFileName drops any directory part of the stored name, and the "?? """ keeps
            // a nameless attachment from reaching it as null.
            AttachmentsListBox.Format += (s, e) => e.Value = Path.GetFileName(FileName((Attachment)e.ListItem) ?? "") + " (" + ((Attachment)e.ListItem).Description + ")";
            AttachmentsListBox.DoubleClick += (s, e) => SaveSelectedAttachment();
            var saveButton = new Button { Text = "Speichern...", Dock = DockStyle.Right, Width = 100 };
            saveButton.Click += (s, e) => SaveSelectedAttachment();
            // The panel is hidden when there are no attachments, so the body takes its space.
            var attachmentPanel = new Panel { Dock = DockStyle.Bottom, Height = 90, Visible = attachments.Count > 0 };
            attachmentPanel.Controls.Add(AttachmentsListBox);
            attachmentPanel.Controls.Add(saveButton);

            // The Fill control is added first and the docked edges after it, because WinForms lays
            // out docked controls from the last added to the first; the body then fills only what
            // the header and attachment panel leave.
            Controls.Add(body);
            Controls.Add(attachmentPanel);
            Controls.Add(header);
        }

        /// <summary>
        /// Received file attachments carry their name as Filename only.
        /// </summary>
        private static string FileName(Attachment attachment) => (attachment as FileAttachment)?.Filename ?? attachment.Name;

        private void SaveSelectedAttachment()
        {
            // Without a selection nothing happens.
            if (AttachmentsListBox.SelectedItem is Attachment attachment)
            {
                // The suggested name is reduced to its file part as in the list display.
                using (var dialog = new SaveFileDialog { FileName = Path.GetFileName(FileName(attachment) ?? "") })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // SaveFileDialog asks before overwriting by default; WriteAllBytes then
                        // replaces the whole file.
                        File.WriteAllBytes(dialog.FileName, attachment.Content);
                    }
                }
            }
        }
    }
}
