/*
 * Lists downloaded e-mail files from a folder in a table and lets the user open one or ask for a
 * new download. The folder path comes from the constructor; RefreshList reads the folder's *.eml
 * files through EmailShortInfoProvider and rebinds a new data source and delegate each time. The
 * refresh button does not reload the list itself; it only raises OnDownloadEmails. Double-clicking
 * a row opens a MailWindowController modally and blocks until that window closes. Closing this
 * window raises OnClose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppKit;
using CoreGraphics;
using Foundation;
using fenlaNex.Connect.TI.Infrastructure.Kim;
using log4net;

namespace fenlaNex.Connect.TI.Infrastructure.Mac.Forms
{
	[Register("Pop3WindowController")]
	public class Pop3WindowController : NSWindowController
	{
		private static readonly ILog Log = LogManager.GetLogger(typeof(Pop3WindowController));
		private readonly string _emailFolderPath;
		public bool OkResult { get; private set; }

		public event EventHandler OnDownloadEmails;
		public event EventHandler OnLoadDone;
		public event EventHandler OnClose;

		private List<EmailShortInfo> MessagesList = new List<EmailShortInfo>();

		public Pop3WindowController(IntPtr handle) : base(handle)
		{
		}

		[Export("initWithCoder:")]
		public Pop3WindowController(NSCoder coder) : base(coder)
		{
		}

		public Pop3WindowController(string emailFolderPath) : base("Pop3Window")
		{
			_emailFolderPath = emailFolderPath ?? throw new ArgumentNullException(nameof(emailFolderPath));
		}

		public override void AwakeFromNib()
		{
			base.AwakeFromNib();
			this.Window.WindowShouldClose = (sender) =>
			{
				return true;
			};
			Window.WillClose += (object sender, EventArgs e) =>
			{
				OnClose?.Invoke(sender, e);
			};
		}

		public override void WindowDidLoad()
		{
			// OnLoadDone fires before the base call and before the table has headers, events or
			// data.
			OnLoadDone?.Invoke(this, EventArgs.Empty);
			base.WindowDidLoad();
			SetHeaderValues();
			AddEvents();
			RefreshList();
		}

		private void AddEvents()
		{
			btn_refresh.Activated += (sender, __) => OnRefreshButtonClicked(sender);
			messageTableView.DoubleClick += (_, __) => OnMessageDoubleClick();
		}

		private void SetHeaderValues()
		{
			foreach (var item in messageTableView.TableColumns())
			{
				// Identifiers are compared with underscores removed, so a column named "_From"
				// still matches "From" and gets the German title.
				var header = item.Identifier.Replace("_", "");
				if (header.Equals("From", StringComparison.Ordinal))
				{
					item.HeaderCell.StringValue = "Absender";
				}
				if (header.Equals("Subject", StringComparison.Ordinal))
				{
					item.HeaderCell.StringValue = "Betreff";
				}
				if (header.Equals("Date", StringComparison.Ordinal))
				{
					item.HeaderCell.StringValue = "Datum";
				}
				if (header.Equals("Attachment", StringComparison.Ordinal))
				{
					item.HeaderCell.StringValue = "Anhang";
				}
			}
		}

		private void OnMessageDoubleClick()
		{
			var datasource = (Pop3MessageListDataSource)messageTableView.DataSource;
			var intIndex = (int)messageTableView.SelectedRow;
			// Returns on no selection (SelectedRow is -1) and on a row index past the end of the
			// current list.
			if (intIndex < 0 || !(datasource.MessageInfos.Count > intIndex))
			{
				return;
			}
			var msg = datasource.MessageInfos.ElementAt((int)messageTableView.SelectedRow);
			// RunModalForWindow blocks until the mail window's OnClose calls StopModal; the using
			// block then disposes that controller.
			using (var mailWindow = new MailWindowController { Message = msg, IsInbox = true })
			{
				mailWindow.OnClose += (_, __) => NSApplication.SharedApplication.StopModal();
				NSApplication.SharedApplication.RunModalForWindow(mailWindow.Window);
			}
		}

		private void OnRefreshButtonClicked(object sender)
		{
			var e = new DownloadEmailsEventArgs();
			OnDownloadEmails?.Invoke(sender, EventArgs.Empty);
		}

		public void RefreshList()
		{
			MessagesList = EmailShortInfoProvider.GetEmailShortInfos(_emailFolderPath, "*.eml");
			// The delegate gets this same data source instance, so cell views read the same list
			// that the table counts rows from.
			var dataSource = new Pop3MessageListDataSource { MessageInfos = MessagesList };
			messageTableView.DataSource = dataSource;
			messageTableView.Delegate = new Pop3MessageListDelegate(dataSource, this);
			messageTableView.ReloadData();
		}

		[Outlet]
		private NSButton btn_refresh { get; set; }

		[Outlet]
		private NSTableView messageTableView { get; set; }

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
