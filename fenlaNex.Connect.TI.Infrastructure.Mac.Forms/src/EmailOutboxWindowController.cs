/*
 * Shows a table of sent-message summaries read from the XML files in a given folder, and opens a
 * selected message in a modal detail window. WindowDidLoad raises OnLoadDone, sets German column
 * headers, wires the refresh button and double-click, then fills the table through RefreshList.
 * RefreshList reads the folder again and installs a new data source and delegate each time.
 * Closing the window is reported to callers through OnClose.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using AppKit;

using Foundation;

using fenlaNex.Connect.TI.Infrastructure.Kim;
using fenlaNex.Connect.TI.Infrastructure.Mac.Helper;

namespace fenlaNex.Connect.TI.Infrastructure.Mac.Forms
{
    [Register("EmailOutboxWindowController")]
    public class EmailOutboxWindowController : NSWindowController
    {
        #region Initialization

        /// <summary>
        /// Set only by the path constructor; the nib-based constructors leave it null, and
        /// RefreshList passes it to the provider unchanged.
        /// </summary>
        private readonly string _emailFolderPath;

        public event EventHandler OnLoadDone;
        public event EventHandler OnClose;

        public bool OkResult { get; private set; }

        private List<EmailShortInfo> MessagesList = new List<EmailShortInfo>();

        public EmailOutboxWindowController(IntPtr handle) : base(handle)
        {
        }

        [Export("initWithCoder:")]
        public EmailOutboxWindowController(NSCoder coder) : base(coder)
        {           
        }

        public EmailOutboxWindowController(string emailFolderPath) : base("EmailOutboxWindow")
        {
            _emailFolderPath = emailFolderPath ?? throw new ArgumentNullException(nameof(emailFolderPath));
           
        }


        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            // Closing is never refused.
            Window.WindowShouldClose = sender => true;

            // Forwards the close so a caller can react, for example by ending a modal session as
            // OnMessageDoubleClick does for the detail window.
            Window.WillClose += (sender, e) => { OnClose?.Invoke(sender, e); };
        }

        public override void WindowDidLoad()
        {            
            OnLoadDone?.Invoke(this, EventArgs.Empty);
            base.WindowDidLoad();

            SetHeaderValues();

            AddEvents();
            

            RefreshList();
        }

        #endregion

        #region Events

        private void AddEvents()
        {
            btn_refresh.Activated += (_, __) => RefreshList();
            messageTableView.DoubleClick += (_, __) => OnMessageDoubleClick();
        }

        #endregion

        #region Controls

        private void SetHeaderValues()
        {
            foreach (var column in messageTableView.TableColumns())
            {
                // Same underscore stripping as the delegate, so header titles and cell contents
                // match the same columns.
                var identifier = column.Identifier.Replace("_", "");

                if (identifier.Equals(EmailOutboxMessageListDelegate.HeaderIdentifier_To, StringComparison.Ordinal))
                {
                    column.HeaderCell.StringValue = "Empfänger";
                }
                if (identifier.Equals(EmailOutboxMessageListDelegate.HeaderIdentifier_SendState, StringComparison.Ordinal))
                {
                    column.HeaderCell.StringValue = "Versandstatus";
                }

                if (identifier.Equals(EmailOutboxMessageListDelegate.HeaderIdentifier_Subject, StringComparison.Ordinal))
                {
                    column.HeaderCell.StringValue = "Betreff";
                }

                if (identifier.Equals(EmailOutboxMessageListDelegate.HeaderIdentifier_Date, StringComparison.Ordinal))
                {
                    column.HeaderCell.StringValue = "Datum";
                }

                if (identifier.Equals(EmailOutboxMessageListDelegate.HeaderIdentifier_Attachment, StringComparison.Ordinal))
                {
                    column.HeaderCell.StringValue = "Anhang";
                }
            }

            

        }

        #endregion
        #region List von Emails

        private void OnMessageDoubleClick()
        {
            var dataSource = (EmailOutboxMessageListDataSource) messageTableView.DataSource;
            // SelectedRow is -1 with no selection, so the check covers both that and an index
            // beyond the list.
            var index = (int) messageTableView.SelectedRow;
            var hasMessage = index >= 0 && (dataSource.MessageInfos.Count > index);

            if (!hasMessage)
                return;

            var messageInfo = dataSource.MessageInfos.ElementAt((int) messageTableView.SelectedRow);

            // Message and IsInbox must be set before Window is read, because reading it loads the
            // nib and runs InitializeComponents. RunModalForWindow blocks until the detail window
            // closes and OnClose stops the modal loop; the using block then disposes the
            // controller.
            using (var controller = new MailWindowController())
            {
                controller.Message = messageInfo;
                controller.IsInbox = false;
                controller.OnClose += (_, __) => NSApplication.SharedApplication.StopModal();
                NSApplication.SharedApplication.RunModalForWindow(controller.Window);
            }
        }

        public void RefreshList()
        {
            MessagesList = EmailShortInfoProvider.GetEmailShortInfos(_emailFolderPath, "*.xml");   
            
            // The delegate keeps a reference to the data source it is given, so both are replaced
            // together to keep reading the same list.
            var dataSource = new EmailOutboxMessageListDataSource {MessageInfos = MessagesList};
            messageTableView.DataSource = dataSource;
            messageTableView.Delegate = new EmailOutboxMessageListDelegate(dataSource, this);

            messageTableView.ReloadData();
        }

        #endregion    

        [Outlet]
        private NSButton btn_refresh { get; set; }

        [Outlet]
        private NSTableView messageTableView { get; set; }

        /// <summary>
        /// Disposes each connected outlet and clears it; the null checks skip outlets never
        /// connected.
        /// </summary>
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
