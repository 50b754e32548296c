/*
 * Lists the messages in the outbox folder in a table and opens a read-only detail window for any
 * message the user double-clicks. The constructor that takes a folder path loads the
 * "EmailOutboxEarztWindow" nib. WindowDidLoad then sets German column headers, wires up the
 * refresh button and the double-click, and fills the table. RefreshList reads the folder's "*.xml"
 * files through EmailShortInfoProvider and installs a new data source and delegate, so the table
 * always reads the most recently loaded list. A double-click runs MailEarztWindowController
 * modally until that window closes.
 */
using System;
using Foundation;
using AppKit;
using System.Collections.Generic;
using System.Linq;
using fenlaNex.Connect.ValraRo.TI.BL.Standalone;
using log4net;

namespace fenlaNex.Connect.EArzt.Mac.Standalone.Process
{
	[Register("EmailOutboxEarztWindowController")]
	public class EmailOutboxEarztWindowController : NSWindowController
	{
		public event EventHandler OnLoadDone;
		
		public event EventHandler OnClose;

		/// <summary>
		/// Replaced on every RefreshList; the same instance is handed to the data source, so both
		/// always hold the same rows.
		/// </summary>
		private List<EmailShortInfo> MessagesList = new List<EmailShortInfo>();
		
		private readonly string _emailFolderPath;
		
		private static readonly ILog Log = LogManager.GetLogger(typeof(EmailOutboxEarztWindowController));
		
		public bool OkResult { get; private set; }

		[Outlet]
		private NSButton btn_refresh { get; set; }

		[Outlet]
		private NSTableView messageTableView { get; set; }
		
		public EmailOutboxEarztWindowController(IntPtr handle) : base(handle)
		{
		}
		
		[Export("initWithCoder:")]
		public EmailOutboxEarztWindowController(NSCoder coder) : base(coder)
		{
		}
		
		public EmailOutboxEarztWindowController(string emailFolderPath) : base("EmailOutboxEarztWindow")
		{
			// Only this constructor sets the folder path; a null path throws here rather than
			// later in RefreshList.
			_emailFolderPath = emailFolderPath ?? throw new ArgumentNullException("emailFolderPath");
		}
		
		public override void AwakeFromNib()
		{
			base.AwakeFromNib();

			// Closing is never vetoed, and WillClose passes the close on to OnClose subscribers
			// with the window as sender.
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
			// Raised before the headers, events and rows are set up, so subscribers see a table
			// this controller has not filled yet.
			OnLoadDone?.Invoke(this, EventArgs.Empty);
			
			base.WindowDidLoad();

			SetHeaderValues();

			AddEvents();

			RefreshList();
		}
		
		private void AddEvents()
		{
			btn_refresh.Activated += (_, __) => RefreshList();
			messageTableView.DoubleClick += (_, __) => OnMessageDoubleClick();
		}
		
		private void SetHeaderValues()
		{
			foreach (var column in messageTableView.TableColumns())
			{
				// Underscores are removed before matching, so a column identifier "_To" gets the
				// header "Empfänger"; columns with other identifiers keep their nib header.
				var messageId = column.Identifier.Replace("_", "");
				if (messageId.Equals("To", StringComparison.Ordinal))
				{
					column.HeaderCell.StringValue = "Empfänger";
				}

				if (messageId.Equals("Success", StringComparison.Ordinal))
				{
					column.HeaderCell.StringValue = "Versandstatus";
				}

				if (messageId.Equals("Subject", StringComparison.Ordinal))
				{
					column.HeaderCell.StringValue = "Betreff";
				}

				if (messageId.Equals("Date", StringComparison.Ordinal))
				{
					column.HeaderCell.StringValue = "Datum";
				}

				if (messageId.Equals("Attachment", StringComparison.Ordinal))
				{
					column.HeaderCell.StringValue = "Anhang";
				}
			}
		}

		private void OnMessageDoubleClick()
		{
			var source = (EmailOutboxMessageListDataSource) messageTableView.DataSource;
			var selectedRow = (int)messageTableView.SelectedRow;
			// SelectedRow is -1 when nothing is selected; the count check also stops an index that
			// is out of range for the current list.
			if (selectedRow < 0 || !(source.MessageInfos.Count > selectedRow))
			{
				return;
			}
			
			var selected = source.MessageInfos.ElementAt((int)messageTableView.SelectedRow);
			
			// RunModalForWindow blocks until StopModal, which the detail window's OnClose handler
			// calls; the using block then disposes the detail controller.
			using (var detailWindowController = new MailEarztWindowController
				   {
					   Message = selected,
					   IsInbox = false
				   })
			{
				detailWindowController.OnClose +=
					(_, __) => NSApplication.SharedApplication.StopModal();
				
				NSApplication.SharedApplication.RunModalForWindow(detailWindowController.Window);
			}
		}
		
		public void RefreshList()
		{
			// Each refresh rereads the folder and replaces the data source and delegate instead of
			// changing the old list in place.
			MessagesList = EmailShortInfoProvider.GetEmailShortInfos(_emailFolderPath, "*.xml");
			var source = new EmailOutboxMessageListDataSource
			{
				MessageInfos = MessagesList
			};

			messageTableView.DataSource = source;
			messageTableView.Delegate = new EmailOutboxMessageListDelegate(source, this);
			messageTableView.ReloadData();
		}

		private void ReleaseDesignerOutlets()
		{
			if (btn_refresh != null)
			{
				btn_refresh.Dispose();
				btn_refresh = null;
			}

			if (messageTableView != null)
			{
				messageTableView.Dispose();
				messageTableView = null;
			}
		}
	}
}
