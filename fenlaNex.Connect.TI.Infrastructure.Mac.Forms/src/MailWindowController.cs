/*
 * Shows one message summary read-only in a window loaded from the MailWindow nib. The caller sets
 * Message and IsInbox, then reads Window. Loading raises OnLoadDone and copies the summary into
 * the text fields, choosing sender or recipient by IsInbox. Closing the window raises OnClose.
 */
using System;
using System.Text;

using AppKit;

using Foundation;

using log4net;

using fenlaNex.Connect.TI.Infrastructure.Kim;
using fenlaNex.Connect.TI.Infrastructure.Mac.Helper;


namespace fenlaNex.Connect.TI.Infrastructure.Mac.Forms
{
    [Register("MailWindowController")]
    public class MailWindowController : NSWindowController
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(MailWindowController));

        public event EventHandler OnLoadDone;
        public event EventHandler OnClose;

        public MailWindowController(IntPtr handle) : base(handle)
        {
        }

        [Export("initWithCoder:")]
        public MailWindowController(NSCoder coder) : base(coder)
        {           
        }

        public MailWindowController() : base("MailWindow")
        {
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            Window.WindowShouldClose = sender => true;
            // Raised when the window is about to close; EmailOutboxWindowController uses it to
            // stop its modal loop.
            Window.WillClose += (sender, e) => { OnClose?.Invoke(sender, e); };
        }

        public override void WindowDidLoad()
        {            
            // OnLoadDone fires before the fields are filled.
            OnLoadDone?.Invoke(this, EventArgs.Empty);
            base.WindowDidLoad();

            InitializeComponents();
        }           

        /// <summary>
        /// Must be set before Window is first read to appear in the fields.
        /// </summary>
        public EmailShortInfo Message { get; set; }

        public bool IsInbox { get; set; }

        private void InitializeComponents()
        {
            // Without a Message the fields keep their nib values.
            if (Message is null)
                return;

            // IsInbox true shows "Absender:" with From, false shows "Empfänger:" with To; a null
            // address becomes empty.
            lblFromTo.StringValue = IsInbox ? "Absender:" : "Empfänger:";

            txt_mailFromTo.StringValue = IsInbox ? Message.From ?? string.Empty : Message.To ?? string.Empty;
            txt_mailSubject.StringValue = Message.Subject ?? string.Empty;
            // Date is assigned without a fallback, unlike the other fields.
            txt_mailReceivedDate.StringValue = Message.Date;
            txt_mailBody.StringValue = Message.TextBody ?? string.Empty;

            var sb = new StringBuilder();

            // One attachment name per line, each followed by a line break: ["a.pdf", "b.png"]
            // gives "a.pdf", newline, "b.png", newline; an empty list gives an empty field.
            foreach (var file in Message.Attachments)
            {
                sb.AppendLine(file);
            }
            txt_mailAttachment.StringValue = sb.ToString();

              
        }

        [Outlet]
        private NSTextField lblFromTo { get; set; }

        [Outlet]
        private NSTextField txt_mailAttachment { get; set; }

        [Outlet]
        private NSTextField txt_mailBody { get; set; }

        [Outlet]
        private NSTextField txt_mailFromTo { get; set; }

        [Outlet]
        private NSTextField txt_mailReceivedDate { get; set; }

        [Outlet]
        private NSTextField txt_mailSubject { get; set; }

        /// <summary>
        /// Disposes and clears each connected outlet; unconnected ones are null and skipped.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (lblFromTo != null)
            {
                lblFromTo.Dispose();
                lblFromTo = null;
            }

            if (txt_mailAttachment != null)
            {
                txt_mailAttachment.Dispose();
                txt_mailAttachment = null;
            }

            if (txt_mailBody != null)
            {
                txt_mailBody.Dispose();
                txt_mailBody = null;
            }

            if (txt_mailReceivedDate != null)
            {
                txt_mailReceivedDate.Dispose();
                txt_mailReceivedDate = null;
            }

            if (txt_mailFromTo != null)
            {
                txt_mailFromTo.Dispose();
                txt_mailFromTo = null;
            }

            if (txt_mailSubject != null)
            {
                txt_mailSubject.Dispose();
                txt_mailSubject = null;
            }
        }
    }
}
