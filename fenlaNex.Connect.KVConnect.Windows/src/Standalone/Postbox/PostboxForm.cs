/*
 * Shows one user's messages for an inbox or an outbox and lets the user open or delete them.
 * Choosing a user in the combo box disconnects both message services, connects them again for that
 * user and then reloads the list through RefreshMailListAsync. That method asks whichever service
 * GetSelectedMessageService picks: the online service when Online is checked, otherwise the
 * archive service. The double-click and delete handlers work through that same service, using the
 * MessageInfoWrapper kept in each row's Tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using com.telvenor.KVConnectClient.Messages;
using fenlaNex.Connect.CardReader.Infrastructure;
using fenlaNex.Connect.KVConnect.BL.Models;
using fenlaNex.Connect.KVConnect.BL.Services;
using fenlaNex.Connect.KVConnect.BL.Standalone.Configuration;
using fenlaNex.Connect.KVConnect.BL.Standalone.Postbox;
using fenlaNex.Connect.KVConnect.BL.Wrapper;
using log4net;

namespace fenlaNex.Connect.KVConnect.Windows.Standalone.Postbox
{
    public partial class PostboxForm : Form
    {
        /// <summary>
        /// Each connection, refresh and load failure is logged here together with the text shown to
        /// the user.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(PostboxForm));

        /// <summary>
        /// Fixed at construction. It decides the window title, the archive folder that is opened,
        /// and whether the online service is used at all.
        /// </summary>
        public PostboxType PostboxType { get; private set; }
        public StandalonePlugin Plugin { get; private set; }
        /// <summary>
        /// Null when no user is selected or when connecting for the chosen user failed.
        /// RefreshMailListAsync then loads nothing and leaves the list empty.
        /// </summary>
        public KVCUserConfig SelectedUser { get; private set; }

        /// <summary>
        /// Rows behind the list view. Each refresh replaces this with a new list, and the
        /// constructor sets it to null until the first refresh.
        /// </summary>
        private List<MessageInfoWrapper> MessagesList = new List<MessageInfoWrapper>();

        /// <summary>
        /// Only connected for the inbox. The outbox never calls ConnectAsync on it.
        /// </summary>
        private readonly KVCMessageService kvcMessageService =
            new KVCMessageService(SendingSystemInfoWindows.Current.NameVersionForClient());
        /// <summary>
        /// Created in the constructor for Inbox or Outbox. OnSelectedValueChanged calls Disconnect
        /// on it without a null check, so it must exist before the combo box selects a user.
        /// </summary>
        private ArchivMessageService archivMessageService;

        public PostboxForm(fenlaNex.Connect.KVConnect.BL.Standalone.Postbox.PostboxType postboxType, StandalonePlugin plugin)
        {
            // Checked before InitializeComponent, because InitUserComboBox at the end of the
            // constructor reads Plugin.Users.
            this.Plugin = plugin ?? throw new ArgumentNullException(nameof(plugin));
            this.PostboxType = postboxType;  

            InitializeComponent();

            if (this.PostboxType == PostboxType.Inbox)
            {
                archivMessageService = new ArchivMessageService(ArchivMessageService.ArchivType.Inbox);
                this.Text = "Posteingang";
                this.OnlineRadioButton.Visible = true;
                this.ArchivRadioButton.Visible = true;
                // The designer already checks Online. Select only moves the focus to it.
                this.OnlineRadioButton.Select();
            }
            else if (this.PostboxType == PostboxType.Outbox)
            {
                this.Text = "Postausgang";
                this.OnlineRadioButton.Visible = false;
                this.ArchivRadioButton.Visible = false;
                // Checking Archiv unchecks Online, because radio buttons in the same container
                // uncheck each other. GetSelectedMessageService therefore returns the archive
                // service for the outbox.
                this.ArchivRadioButton.Checked = true;
                archivMessageService = new ArchivMessageService(ArchivMessageService.ArchivType.Outbox);
            }

            MessagesList = null;

            //ImageList initialisieren
            MsgImageList.ImageSize = new System.Drawing.Size(16, 16);
            MsgImageList.Images.Clear();
            // The key "paperclip" must match the key returned by the image selector in
            // RefreshMailListAsync.
            MsgImageList.Images.Add("paperclip", Properties.Resources.paperclip_icon);

            this.SelectedUser = null;

            // Must come last. Setting SelectedIndex fires OnSelectedValueChanged, which connects
            // and refreshes, so the archive service and the image list must already be set up.
            // With no users nothing is selected, and no refresh runs.
            this.InitUserComboBox();
        }

        /// <summary>
        /// Adds the users in the order of Plugin.Users and selects the first one.
        /// </summary>
        void InitUserComboBox()
        {
            this.KVCUserComboBox.Items.Clear();
            for (int i = 0; i < this.Plugin.Users.Length; i++)
            {
                this.KVCUserComboBox.Items.Add(this.Plugin.Users[i]);
            }
            if (this.KVCUserComboBox.Items.Count > 0)
                this.KVCUserComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// The close is not cancelled. The plugin is only told which of its two windows is going
        /// away.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.PostboxType == PostboxType.Inbox)
            {
                this.Plugin.HideInbox();
            }
            else if (this.PostboxType == PostboxType.Outbox)
            {
                this.Plugin.HideOutbox();
            }
        }

        private async void OnSelectedValueChanged(object sender, EventArgs e)
        {
            // Both services are disconnected first, so the previous user's connections do not stay
            // open after a switch.
            this.kvcMessageService.Disconnect();
            archivMessageService.Disconnect();

            if (this.KVCUserComboBox.SelectedItem != null)
            {
                this.SelectedUser = (KVCUserConfig)this.KVCUserComboBox.SelectedItem;
                // Only the inbox talks to the online server. The outbox reads its archive folder
                // only.
                if (this.PostboxType == PostboxType.Inbox)
                {
                    try
                    {
                        await this.kvcMessageService.ConnectAsync(this.SelectedUser, CancellationToken.None);
                    }
                    catch (Exception ex)
                    {
                        // Clearing the user skips the archive connection below and makes the
                        // following refresh show an empty list.
                        this.SelectedUser = null;
                        var message = CardReaderUserMessages.GetErrorMessageOnKvConnection(ex);
                        Log.Error(message, ex);
                        MessageBox.Show(message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // For example, if the inbox's online connect failed, SelectedUser is null here and
                // the archive folder is not opened.
                if (this.SelectedUser != null)
                {
                    try
                    {
                        if (this.PostboxType == PostboxType.Inbox)
                        {    
                            archivMessageService.Connect(this.SelectedUser.InboxPath);
                        }
                        else if (this.PostboxType == PostboxType.Outbox)
                        {
                            archivMessageService.Connect(this.SelectedUser.OutboxPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        this.SelectedUser = null;
                        var message = CardReaderUserMessages.GetErrorMessageOnArchiveConnection(ex);
                        Log.Error(message, ex);
                        MessageBox.Show(message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                this.SelectedUser = null;
            }

            // Runs in every case, so a failed connection or an empty selection also clears the
            // list view.
            await this.RefreshMailListAsync(CancellationToken.None);
        }

        private async void OnRefreshButtonClick(object sender, System.EventArgs e)
        {
            await RefreshMailListAsync(CancellationToken.None);
        }

        private async void OnOnlineButtonClick(object sender, System.EventArgs e)
        {
            await RefreshMailListAsync(CancellationToken.None);
        }

        private async void OnArchivButtonClick(object sender, System.EventArgs e)
        {
            await RefreshMailListAsync(CancellationToken.None);
        }

		  /// <summary>
		  /// Decided by the Online radio button alone, read at the moment of the call.
		  /// </summary>
		  private IMessageService GetSelectedMessageService() 
		  {
			   if (this.OnlineRadioButton.Checked) {
				    return this.kvcMessageService;
			   } else {
				    return this.archivMessageService;
			   }
		  }

        private async Task RefreshMailListAsync(CancellationToken cancellationToken)
        {
            // The service is taken before any await. If the radio button changes during the fetch,
            // this refresh still uses the earlier service.
            var currentMessageService = GetSelectedMessageService();

            Cursor = Cursors.WaitCursor;
            this.MessagesListView.Items.Clear();
            // The field and the local share the same new list, so rows added through the local are
            // what the later SetObjects calls read from MessagesList.
            var messagesList = MessagesList = new List<MessageInfoWrapper>();
            if (this.SelectedUser != null && currentMessageService != null)
            {
                try
                {
                    var msgs = await currentMessageService.GetMessagesAsync(cancellationToken);
                    // A null result is treated as no messages.
                    if (msgs != null)
                        foreach (var msg in msgs)
                            messagesList.Add(new MessageInfoWrapper(msg));

                }
                catch (Exception ex)
                {
                    // On failure, any wrappers already added stay in the list and are still shown.
                    var message = CardReaderUserMessages.GetErrorMessageOnRefreshMessages(ex);
                    Log.Error(message, ex);
                    MessageBox.Show(message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Columns are generated once, from the public properties of the row type.
            if (MessagesListView.Columns.Count == 0) //Columns werden aufgrund von Dateninhalt der Liste erstellt
            {
                // Runs on the first refresh only, even when that refresh loaded nothing, so the
                // headers exist from then on.
                this.MessagesListView.GenerateColumns(typeof(MessageInfoWrapper));
                this.MessagesListView.SetObjects(this.MessagesList);
                this.MessagesListView.Columns.Cast<ColumnHeader>().ToList().ForEach(x => x.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize));
                if (this.MessagesListView.Columns.Count > 0)
                {
                    // The first generated column becomes a 16 pixel attachment indicator (its
                    // image is set with the rows below).
                    ColumnHeader colFirst = this.MessagesListView.Columns[0];
                    colFirst.Text = "";
                    colFirst.Width = 16;
                };
                // Maps each property name to a German header. Columns whose name is not listed
                // keep their generated text.
                Tuple<String, String>[] renameColumsKeyName = {
                        new Tuple<string, string>("Subject", "Betreff"),
                        new Tuple<string, string>("Date", "Datum"),
                        new Tuple<string, string>("From", "Absender"),
                        new Tuple<string, string>("To", "Empfänger"),
                        new Tuple<string, string>("MessageId", "Id"),
                        new Tuple<string, string>("State", "Status"),
                        new Tuple<string, string>("KVCServiceIdentifier", "Dienstkennung"),
                        new Tuple<string, string>("KVCSendingSystem", "Sendersystem")
                };
                this.MessagesListView.Columns.Cast<ColumnHeader>().ToList().ForEach(x =>
                {
                    foreach (var column in renameColumsKeyName)
                    {
                        // Exact, case-sensitive match of the column Name against the property
                        // name.
                        if (column.Item1.Equals(x.Name))
                        {
                            // Only the header text changes. The column Name stays the property name,
                            // which SetObjects reads the cell values by.
                            x.Text = column.Item2;
                        }
                    }
                });

            };

            // Runs on every refresh. For the archive service the first column is 16 pixels wide
            // and shows the paperclip. For the online service its width of 0 hides it.
            if (this.MessagesListView.Columns.Count > 0)
            {
                ColumnHeader colFirst = this.MessagesListView.Columns[0];
                if (currentMessageService is ArchivMessageService)
                {
                    colFirst.Width = 16;
                }
                else
                {
                    colFirst.Width = 0;
                }
            }

            // Newest messages appear first. The first column shows the paperclip, whose image key
            // must match the key added to MsgImageList in the constructor.
            this.MessagesListView.SetObjects(this.MessagesList.OrderByDescending(x => x.Date), m => m.GetObject().AttachmentCount > 0 ? "paperclip" : null);

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Lädt die doppelt geklickte Nachricht und zeigt sie in einem eigenen Fenster an.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void OnMessagesListViewDoubleClick(object sender, System.EventArgs e)
        {
            // With several rows selected, only the first one is opened.
            if (this.MessagesListView.SelectedItems.Count > 0)
            {
                // If the Tag holds no MessageInfoWrapper, the cast gives null and the double-click
                // does nothing.
                var msgInfoWrapper = this.MessagesListView.SelectedItems[0].Tag as MessageInfoWrapper;
                var currMsgService = GetSelectedMessageService();
                if (currMsgService != null && msgInfoWrapper != null)
                {
                    try
                    {
                        // The full message is fetched by its id from the same service that filled
                        // the list. The modal MessageForm is disposed once it closes.
                        var msg = await currMsgService.GetMessageAsync(msgInfoWrapper.MessageId, CancellationToken.None);
                        using (var showMessageForm = new MessageForm(msg))
						{
                            showMessageForm.ShowDialog();
						}
                    }
                    catch (Exception ex)
                    {
                        var message = CardReaderUserMessages.GetErrorMessageOnLoadMessage(ex);
                        Log.Error(message, ex);
                        MessageBox.Show(message, "Fehler beim Laden der Nachricht", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private async void OnDeleteButtonClick(object sender, System.EventArgs e)
        {
            if (this.MessagesListView.SelectedItems != null)
            {
                Cursor = Cursors.WaitCursor;
                var currMsgService = GetSelectedMessageService();
                if (currMsgService != null)
                {
                    // ToList takes a snapshot first, because removing items changes SelectedItems
                    // while it is being enumerated.
                    foreach (ListViewItem item in MessagesListView.SelectedItems.Cast<ListViewItem>().ToList())
                    {
                        MessageInfoWrapper cItem = item.Tag as MessageInfoWrapper;
                        // A row without a message id is removed from the view without any call to
                        // the service.
                        if (!String.IsNullOrEmpty(cItem?.MessageId))
                        {
                            await currMsgService.DeleteMessageAsync(cItem.MessageId, CancellationToken.None);
                        }
                        // Only the view changes. MessagesList keeps the entry until the next
                        // refresh rebuilds it.
                        MessagesListView.Items.Remove(item);
                    }
                }
				 // Redraws the list after the loop has removed the deleted rows.
				 MessagesListView.Invalidate();
				 Cursor = Cursors.Default;
            }
        }
    }
}
