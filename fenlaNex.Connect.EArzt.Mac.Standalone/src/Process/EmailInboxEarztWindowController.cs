/*
 * Controller for the inbox window that lists e-mail files found in a folder given at construction.
 * When the window loads it raises OnLoadDone, sets the German column titles, wires the refresh
 * button and double-click, and fills the table through RefreshList. RefreshList rescans the folder
 * and installs a new data source and delegate that share one list, so the table, the delegate and
 * the double-click handler all read the same summaries. Refresh only raises OnDownloadEmails, and
 * double-clicking a row opens that message in a modal mail window.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using AppKit;

using Foundation;

using fenlaNex.Connect.ValraRo.TI.BL.Standalone;

using log4net;

namespace fenlaNex.Connect.EArzt.Mac.Standalone.Process
{
    [Register("EmailInboxEarztWindowController")]
    public class EmailInboxEarztWindowController : NSWindowController
    {
        private List<EmailShortInfo> MessagesList = new List<EmailShortInfo>();
        private static readonly ILog Log = LogManager.GetLogger
            (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private readonly string _emailFolderPath;
        public bool OkResult { get; private set; } = false;

        public event EventHandler OnDownloadEmails;
        public event EventHandler OnLoadDone;
        public event EventHandler OnClose;

        [Outlet]
        private NSButton btn_refresh { get; set; }

        [Outlet]
        private NSTableView messageTableView { get; set; }

        public EmailInboxEarztWindowController(IntPtr handle) : base(handle)
        {

        }

        [Export("initWithCoder:")]
        public EmailInboxEarztWindowController(NSCoder coder) : base(coder)
        {

        }

        /// <summary>
        /// Loads the EmailInboxEarztWindow nib; a folder path is required because RefreshList scans
        /// it.
        /// </summary>
        public EmailInboxEarztWindowController(string emailFolderPath)
            :base("EmailInboxEarztWindow")
        {
            _emailFolderPath = emailFolderPath ?? throw new ArgumentNullException(nameof(emailFolderPath));
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            // Every close is allowed and passed on to OnClose subscribers.
            Window.WindowShouldClose = (sender) => { return true; };            
            Window.WillClose += (sender, e) => { OnClose?.Invoke(sender,e); };
        }
        public override void WindowDidLoad()
        {
            // Raised before the base method runs and before the table is filled, so handlers see
            // an empty list.
            OnLoadDone?.Invoke(this, EventArgs.Empty);
            base.WindowDidLoad();
            SetHeaderValues();
            AddEvents();
            RefreshList();
        }

        private void AddEvents()
        {
            btn_refresh.Activated += (sender, e) => OnRefreshButtonClicked(sender);
            messageTableView.DoubleClick += (_, e) => OnMessageDoubleClick();
        }

        private void SetHeaderValues()
        {
            var headers = messageTableView.TableColumns();
            foreach (var item in headers)
            {
                // Identifiers are matched the same way as in the message list delegate, with
                // underscores removed.
                string viewIdentifier = item.Identifier.Replace("_", "");

                if (viewIdentifier.Equals("From", StringComparison.Ordinal))
                {
                    item.HeaderCell.StringValue = "Absender";
                }
                if (viewIdentifier.Equals("Subject", StringComparison.Ordinal))
                {
                    item.HeaderCell.StringValue = "Betreff";
                }
                if (viewIdentifier.Equals("Date", StringComparison.Ordinal))
                {
                    item.HeaderCell.StringValue = "Datum";
                }
                if (viewIdentifier.Equals("Attachment", StringComparison.Ordinal))
                {
                    item.HeaderCell.StringValue = "Anhang";
                }
            }
        }

        private void OnMessageDoubleClick()
        {
            var sourceList =
                (EmailInboxEarztMessageListDataSource)messageTableView.DataSource;

            int selectedIndex = (int)messageTableView.SelectedRow;

            // Returns when no row is selected (SelectedRow is -1) or the index is past the end of
            // the list.
            if (selectedIndex < 0 || (sourceList.MessageInfos.Count <= selectedIndex))
                return;

            EmailShortInfo selectedMail = sourceList.MessageInfos.ElementAt((int)messageTableView.SelectedRow);

            // RunModalForWindow blocks until the mail window closes and its OnClose stops the
            // modal loop; the controller is disposed only after that.
            using (var controller = new MailEarztWindowController()
            { Message = selectedMail, IsInbox = true })
            {
                controller.OnClose += (_, __) => NSApplication.SharedApplication.StopModal();
                NSApplication.SharedApplication.RunModalForWindow(controller.Window);
            }
        }

        private void OnRefreshButtonClicked(object sender)
        {
            var newEmailEntries = new DownloadEmailsEventArgs();
            
            // Only notifies subscribers; the table changes once RefreshList is called again.
            OnDownloadEmails?.Invoke(sender,EventArgs.Empty);
        }

        public void RefreshList()
        {
            // Each call rescans the folder for .eml files and replaces the list, data source and
            // delegate, so earlier data source instances are no longer used by the table.
            MessagesList = EmailShortInfoProvider.GetEmailShortInfos(_emailFolderPath, "*.eml");
            var dataSource = new EmailInboxEarztMessageListDataSource();
            dataSource.MessageInfos = MessagesList;
            messageTableView.DataSource = dataSource;
            messageTableView.Delegate = new EmailInboxEarztMessageListDelegate(dataSource,this);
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

    public class DownloadEmailsEventArgs:EventArgs
    {
        public List<EmailShortInfo> NewEmailEntries { get; } = new List<EmailShortInfo>();
    }
}
