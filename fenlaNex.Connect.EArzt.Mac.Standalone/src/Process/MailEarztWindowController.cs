/*
 * Shows one message read-only in the "MailEarztWindow" nib. The caller sets Message and IsInbox
 * before the window loads. WindowDidLoad then fills the fields once from them, so later changes to
 * these properties are not displayed. IsInbox switches the label and the address field between
 * sender and recipient. Closing the window raises OnClose, which the outbox controller uses to end
 * its modal session.
 */
using System;
using Foundation;
using AppKit;
using fenlaNex.Connect.ValraRo.TI.BL.Standalone;
using log4net;
using System.Text;

namespace fenlaNex.Connect.EArzt.Mac.Standalone.Process
{
	[Register("MailEarztWindowController")]
	public class MailEarztWindowController : NSWindowController
	{
		private static readonly ILog Log = LogManager.GetLogger(typeof(MailEarztWindowController));

		public event EventHandler OnLoadDone;
		
		public event EventHandler OnClose;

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
		
		public MailEarztWindowController(IntPtr handle) : base(handle)
		{
		}
		
		[Export("initWithCoder:")]
		public MailEarztWindowController(NSCoder coder) : base(coder)
		{
		}
		
		public MailEarztWindowController() : base("MailEarztWindow")
		{
		}
		
		public override void AwakeFromNib()
		{
			base.AwakeFromNib();

			// Closing is never vetoed; WillClose passes the close on to OnClose.
			Window.WindowShouldClose = new NSObjectPredicate(_ =>
			{
				return true;
			});
			
			Window.WillClose += (sender, e) =>
			{
				OnClose?.Invoke(sender, e);
			};
		}
		
		public override void WindowDidLoad()
		{
			// Raised before the fields are filled from Message.
			OnLoadDone?.Invoke(this, EventArgs.Empty);
			
			base.WindowDidLoad();

			InitializeComponents();
		}
		
		public EmailShortInfo Message { get; set; }
		
		public bool IsInbox { get; set; }
		
		private void InitializeComponents()
		{
			// Without a message, every field keeps its nib default.
			if (Message == null)
			{
				return;
			}
			
			lblFromTo.StringValue = IsInbox ? "Absender:" : "Empfänger:";
			// With IsInbox false, the label reads "Empfänger:" and the field shows Message.To; a
			// null address becomes an empty string.
			txt_mailFromTo.StringValue = IsInbox ? Message.From ?? string.Empty : Message.To ?? string.Empty;
			txt_mailSubject.StringValue = Message.Subject ?? string.Empty;
			txt_mailReceivedDate.StringValue = Message.Date;
			
			txt_mailBody.StringValue = Message.TextBody ?? string.Empty;
			var builder = new StringBuilder();
			// Puts each attachment name on its own line; an empty list leaves the field blank.
			foreach (var attachment in Message.Attachments)
			{
				builder.AppendLine(attachment);
			}

			txt_mailAttachment.StringValue = builder.ToString();
		}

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
