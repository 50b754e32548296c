/*
 * Lists the .eml files of one folder in an owner-drawn list view, with one row per message and its
 * summary object kept in the row's Tag. The read-status column, and the attachment column for rows
 * that have attachments, are painted as icons; while painting, each icon's rectangle is recorded
 * with a tooltip text, and mouse moves look the cursor up in that map. Clicking a column header
 * sorts through the item comparer and redraws the header arrow. A double-click sets SelectedEmail
 * and raises ShowEmail, and the search button only raises DownloadEmails, so the caller must call
 * RefreshList itself to show new mail.
 */
using fenlaNex.Connect.TI.Infrastructure.Kim;
using fenlaNex.Connect.TI.Infrastructure.Windows.Properties;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace fenlaNex.Connect.TI.Infrastructure.Windows.Forms
{
    public partial class Pop3EmailForm : Form
    {
        private readonly string _emailFolderPath;
        /// <summary>
        /// Replaced as a whole by every RefreshList call.
        /// </summary>
        private List<EmailShortInfo> _shortInfoList = new List<EmailShortInfo>();
        private readonly ToolTip toolTip = new ToolTip();
        /// <summary>
        /// Filled by DrawIcon while painting and read by EmailListViewMouseMove, so it only holds
        /// rows that have been painted since the last clear.
        /// </summary>
        private readonly Dictionary<Rectangle, string> toolTips = new Dictionary<Rectangle, string>();
        /// <summary>
        /// The last seen key made of the top row index and the column widths, used to tell when
        /// recorded rectangles no longer match the screen.
        /// </summary>
        private string toolTipsLayout;

        public EmailShortInfo SelectedEmail { get; private set; }

        public Pop3EmailForm(string emailFolderPath)
        {
            // Both checks run before InitializeComponent, so a null path or a missing folder fails
            // before any control is created.
            _emailFolderPath = emailFolderPath ?? throw new System.ArgumentNullException(nameof(emailFolderPath));
            if (!Directory.Exists(emailFolderPath)) throw new System.ArgumentException(nameof(emailFolderPath));

            InitializeComponent();

            emailListView.OwnerDraw = true;

            emailListView.MouseMove += EmailListViewMouseMove;
            emailListView.ColumnClick += EmailListView_ColumnClick;

            // ColumnClick casts this sorter back to EmailListViewItemComparer, so it must stay of
            // that type.
            emailListView.ListViewItemSorter = new EmailListViewItemComparer() { ListType = EmailListViewItemComparer.EmailListType.Inbox };
            emailListView.ColumnWidthChanging += EmailListView_ColumnWidthChanging;

            // Loading here means the list is filled before the form is first shown.
            RefreshList();
        }

        public void RefreshList()
        {
            _shortInfoList = EmailShortInfoProvider.GetEmailShortInfos(_emailFolderPath, "*.eml");
            // Old rectangles belong to rows that are about to be replaced, so they are dropped
            // together with the items.
            toolTips.Clear();

            this.SuspendLayout();
            emailListView.Items.Clear();

            foreach (var info in _shortInfoList)
            {
                // Sub-items must follow the header order (sender, subject, status, service id,
                // date, attachments), because DrawSubItem picks the icon columns by the indices 2
                // and 5.
                var listItem = new ListViewItem(info.From);

                listItem.SubItems.Add(info.Subject);
                listItem.SubItems.Add(info.Read ? "1" : "0");
                listItem.SubItems.Add(info.ServiceIdentifier);
                listItem.SubItems.Add(info.Date);
                // A message without attachments gives an empty string here, which default drawing
                // shows as a blank cell.
                listItem.SubItems.Add(string.Join(", ", info.Attachments));
                // DrawSubItem and the double-click handler cast this Tag back to EmailShortInfo.
                listItem.Tag = info;

                emailListView.Items.Add(listItem);
            }

            this.ResumeLayout();
            // Forcing a repaint lets DrawIcon record the rectangles again for the new rows.
            this.Refresh();
        }

        /// <summary>
        /// Shows the text of the first recorded icon rectangle under the cursor; otherwise the
        /// tooltip is hidden so any earlier text disappears.
        /// </summary>
        private void EmailListViewMouseMove(object sender, MouseEventArgs e)
        {
            // Scrolling repaints only the rows it uncovers and a column resize moves the icons, so
            // after either the recorded rectangles are dropped and the list is drawn again.
            var layout = emailListView.TopItem?.Index + ":" + string.Join(",", emailListView.Columns.Cast<ColumnHeader>().Select(c => c.Width));
            // For example, top row 3 and the designer widths give "3:280,140,60,180,120,75"; with
            // no rows TopItem is null and the key starts with ":".
            if (layout != toolTipsLayout)
            {
                toolTipsLayout = layout;
                toolTips.Clear();
                emailListView.Refresh();
            }

            // The first recorded rectangle that contains the cursor wins.
            foreach (var rectAndTooltip in toolTips)
            {
                if (rectAndTooltip.Key.Contains(e.Location))
                {
                    toolTip.Show(rectAndTooltip.Value, emailListView, e.Location);
                    return;
                }
            }

            toolTip.Hide(emailListView);
        }

        #region OwnerDraw Implementation

        private void DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            var tag = (EmailShortInfo)e.Item.Tag;

            if (e.ColumnIndex == 2)
            {
                var icon = tag.Read ? Resources.Ok_icon : Resources.Ok_icon_gray;
                // The read date is looked up from the file on every paint of this cell.
                var readInfo = EmailShortInfoProvider.GetEmailReadDate(tag.FilePath);
                // A read message shows "gelesen" followed by the read time formatted as
                // day.month.year hours:minutes.
                var toolTipText = readInfo == null ? "ungelesen" : "gelesen " + ((System.DateTime)readInfo).ToString("dd.MM.yyyy HH:mm");                

                DrawIcon(e, icon, toolTipText.Trim());
            }
            else if (e.ColumnIndex == 5 && tag.Attachments.Any())
            {
                // The attachment column of a row without attachments falls through to default
                // drawing.
                DrawIcon(e, Resources.paperclip_icon, "Emailanhang vorhanden");
            }
            else
            {
                e.DrawDefault = true;
            }
        }

        private void DrawIcon(DrawListViewSubItemEventArgs e, Bitmap icon, string toolTipText)
        {
            bool isSelected = e.Item.Selected;
            bool isFocused = emailListView.Focused;

            // The fill imitates the list's own selection colours, because an owner-drawn cell
            // paints its own background.
            Color backgroundColor = isSelected && isFocused
                ? SystemColors.Highlight // Active highlighted color
                : isSelected && !isFocused
                    ? SystemColors.Control    // Highlighted but inactive color
                    : SystemColors.Window;    // Default background color

            using (var backgroundBrush = new SolidBrush(backgroundColor))
            {
                e.Graphics.FillRectangle(backgroundBrush, e.Bounds);
            }

            int iconSize = e.Bounds.Height + 4;
            // With bounds X 480, width 60 and height 17, iconSize is 21 and iconX is 480 + (60 -
            // 21) / 2 = 499, while the square drawn below is 17 by 17 at that X.
            int iconX = e.Bounds.X + (e.Bounds.Width - iconSize) / 2; // Center horizontally
            var iconRect = new Rectangle(iconX, e.Bounds.Y, e.Bounds.Height, e.Bounds.Height);

            e.Graphics.DrawImage(icon, iconRect);

            // Rectangles are keyed by their screen position, so a redraw at the same spot replaces
            // the earlier text; entries stay until the list is refreshed, re-sorted, scrolled or a
            // column is resized, because all of these move icons.
            toolTips[iconRect] = toolTipText;
        }

        private void DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            using (var headerBackgroundBrush = new SolidBrush(SystemColors.Control))
            using (var headerForegroundBrush = new SolidBrush(SystemColors.ControlText))
            using (var headerFont = new Font(SystemFonts.DefaultFont, FontStyle.Regular))
            {
                // Header background
                e.Graphics.FillRectangle(headerBackgroundBrush, e.Bounds);
                ControlPaint.DrawBorder(e.Graphics, e.Bounds, Color.Gray, ButtonBorderStyle.Solid);

                // Header text
                var textBounds = new Rectangle(
                    e.Bounds.X + 4,
                    e.Bounds.Y + 2,
                    e.Bounds.Width - (e.ColumnIndex == _lastSortColumn ? 8 + 12 : 8), // Adjust padding if sorting indicator is present
                    e.Bounds.Height - 4
                );

                using (var format = new StringFormat
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center,
                    Trimming = StringTrimming.EllipsisCharacter, // Adds "..." when text overflows
                    FormatFlags = StringFormatFlags.NoWrap // Prevents text wrapping
                })
                {
                    e.Graphics.DrawString(e.Header.Text, headerFont, headerForegroundBrush, textBounds, format);
                }

                // Draw sorting indicator
                if (e.ColumnIndex == _lastSortColumn)
                {
                    // Smaller font size
                    var arrowBounds = new Rectangle(
                        e.Bounds.Right - 16, // Adjust padding
                        e.Bounds.Y + (e.Bounds.Height - 12) / 2, // Center the triangle vertically
                        12,
                        12
                    );

                    string arrowSymbol = _sortAscending ? "▲" : "▼"; // Ascending or Descending triangle
                    using (var arrowFont = new Font("Arial", 7, FontStyle.Bold)) // Reduce font size
                    using (var format = new StringFormat
                    {
                        Alignment = StringAlignment.Center,
                        LineAlignment = StringAlignment.Center
                    })
                    {
                        e.Graphics.DrawString(arrowSymbol, arrowFont, headerForegroundBrush, arrowBounds, format);
                    }
                }
            }
        }

        private void EmailListView_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            int minWidth = GetMinimumColumnWidth(e.ColumnIndex);

            // Enforce minimum width
            if (e.NewWidth < minWidth)
            {
                // A width below the minimum is set back to the minimum and the change is
                // cancelled, so a column can't be dragged narrower than its header text.
                e.NewWidth = minWidth;
                e.Cancel = true;
            }
        }

        private int GetMinimumColumnWidth(int columnIndex)
        {
            // Measure header text width
            var header = emailListView.Columns[columnIndex];
            // For example, a header text 50 pixels wide gives a minimum of 50 + 12 = 62, or 50 +
            // 24 = 74 while that column is sorted.
            int padding = 4 + (columnIndex == _lastSortColumn ? 8 + 12 : 8); // Include padding and arrow width if sorted

            return TextRenderer.MeasureText(
                header.Text,
                emailListView.Font,
                Size.Empty,
                TextFormatFlags.SingleLine | TextFormatFlags.NoPadding
            ).Width + padding;
        }

        #endregion

        private void OnKimUserListDoubleClick(object sender, System.EventArgs e)
        {
            // MultiSelect is off, so the first selected item is the only one.
            if (emailListView.SelectedIndices.Count > 0)
            {
                var item = (emailListView.SelectedItems[0]);
                // SelectedEmail is set before ShowEmail is raised, so handlers can read it; the
                // event's sender is the list view, not the form.
                SelectedEmail = (EmailShortInfo)item.Tag;

                ShowEmail?.Invoke(sender, e);
            }
        }

        public event System.EventHandler<DownloadEmailsEventArgs> DownloadEmails;
        public event System.EventHandler ShowEmail;

        private void RefreshButtonClicked(object sender, System.EventArgs e)
        {
            var args = new DownloadEmailsEventArgs();
            DownloadEmails?.Invoke(this, args);
        }

        /// <summary>
        /// -1 means no column has been sorted yet, so no header shows an arrow or the extra
        /// padding.
        /// </summary>
        private int _lastSortColumn = -1; // Track the last sorted column
        private bool _sortAscending = true; // Track sort order

        private void EmailListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            var comparer = (EmailListViewItemComparer)emailListView.ListViewItemSorter;

            // Toggle sort order
            if (e.Column == _lastSortColumn)
            {
                _sortAscending = !_sortAscending; // Flip sort order
            }
            else
            {
                _sortAscending = true;
                _lastSortColumn = e.Column;
            }

            // Update comparer and sort
            comparer.Column = e.Column;
            comparer.SortAscending = _sortAscending;

            // Sorting moves rows, so rectangles keyed by screen position would show the wrong
            // row's text; they are cleared right after.
            emailListView.Sort();

            // Clear tooltips
            toolTips.Clear();

            // Redraw headers to show sorting indicator
            emailListView.Invalidate();
            // The repaint redraws the headers with the new arrow and records the icon rectangles
            // again at the new row positions.
            emailListView.Refresh();
        }
    }
}
