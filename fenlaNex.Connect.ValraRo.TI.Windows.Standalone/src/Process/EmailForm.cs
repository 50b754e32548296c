/*
 * Shows email summaries as rows in a details list and passes user actions back to the owner
 * through events. SetData keeps the given list and builds one row per entry in the same order, so
 * a double-clicked row's index picks the matching entry. That entry becomes SelectedEmail just
 * before OnShowEmail fires. The refresh button raises OnDownloadEmails with new arguments.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using fenlaNex.Connect.ValraRo.TI.BL.Standalone;

namespace fenlaNex.Connect.ValraRo.TI.Windows.Standalone.Process
{
    public partial class EmailForm : Form
    {
        private List<EmailShortInfo> _shortInfoList;

        public event EventHandler<DownloadEmailsEventArgs> OnDownloadEmails;
        public event EventHandler OnShowEmail;

        public EmailShortInfo SelectedEmail { get; private set; }

        public EmailForm()
        {
            InitializeComponent();
        }

        public void SetData(List<EmailShortInfo> shortInfoList)
        {
            _shortInfoList = shortInfoList;
            emailListView.Items.Clear();

            foreach (var shortInfo in shortInfoList)
            {
                var item = new ListViewItem(shortInfo.From);
                item.SubItems.Add(shortInfo.Subject);
                item.SubItems.Add(shortInfo.ReceivedDate.ToString("dd.MM.yyyy HH:mm:ss"));
                item.SubItems.Add(string.Join(", ", shortInfo.AttachmentFilePaths));

                emailListView.Items.Add(item);
            }
        }

        private void OnKimUserListDoubleClick(object sender, EventArgs e)
        {
            if (emailListView.SelectedIndices.Count > 0)
            {
                int selectedIndex = emailListView.SelectedIndices[0];
                // Row index equals list index only while the rows come from the last SetData call.
                // SelectedEmail is assigned before OnShowEmail is raised so that handlers can read
                // it.
                SelectedEmail = _shortInfoList[selectedIndex];
                OnShowEmail?.Invoke(sender, e);
            }
        }

        private void RefreshButtonClicked(object sender, EventArgs e)
        {
            var eventArgs = new DownloadEmailsEventArgs();
            OnDownloadEmails?.Invoke(sender, eventArgs);
        }
    }
}
