/*
 * Shows the e-mail files of a folder as an owner-drawn outbox list, one row per EmailShortInfo
 * read from the folder's XML files, with status and attachment icons, hover tooltips and sortable
 * columns. RefreshList loads the data and builds rows whose Tag holds the info object. The
 * DrawSubItem and DrawColumnHeader handlers paint the cells, and while painting they record each
 * icon's rectangle and text in toolTips, which the mouse-move handler then hit-tests. Column
 * clicks update the shared sort state, which header painting and the minimum-width rule also read.
 * A double-click publishes the row through SelectedEmail, then raises ShowEmail.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using fenlaNex.Connect.TI.Infrastructure.Kim;
using fenlaNex.Connect.TI.Infrastructure.Windows.Properties;

namespace fenlaNex.Connect.TI.Infrastructure.Windows.Forms
{
    public class EmailOutboxForm : Form
    {
        /// <summary>
        /// Checked to exist in the constructor and read again on every refresh.
        /// </summary>
        private readonly string _emailFolderPath;
        /// <summary>
        /// Mirrors the rows' data: replaced by each refresh and rewritten in displayed order after
        /// each column sort.
        /// </summary>
        private List<EmailShortInfo> _shortInfoList = new List<EmailShortInfo>();
        private readonly ToolTip toolTip = new ToolTip();
        /// <summary>
        /// Maps icon rectangles, in list-view client coordinates, to their tooltip text. It is
        /// filled only as cells are painted, so it holds just the icons drawn since the last clear.
        /// </summary>
        private readonly Dictionary<Rectangle, string> toolTips = new Dictionary<Rectangle, string>();
        /// <summary>
        /// Holds the top row index and column widths seen at the last mouse move, so the handler
        /// can tell when recorded rectangles no longer match the screen.
        /// </summary>
        private string toolTipsLayout;

        private System.ComponentModel.IContainer components;
        private ListView emailListView;
        private ColumnHeader receipient;
        private ColumnHeader subject;
        private ColumnHeader attachments;
        private Button button1;
        private ColumnHeader deliveryDate;
        private ColumnHeader success;
        private ColumnHeader serviceIdentifer;

        public EmailOutboxForm(string emailFolderPath)
        {
            // The folder must exist when the form is built; a missing folder raises
            // ArgumentException before any control is created.
            _emailFolderPath = emailFolderPath ?? throw new ArgumentNullException(nameof(emailFolderPath));

            if (!Directory.Exists(emailFolderPath))
            {
                throw new ArgumentException(nameof(emailFolderPath));
            }

            // The list view is created here, so the handlers below can only be attached after this
            // call.
            InitializeComponent();
            emailListView.OwnerDraw = true;
            emailListView.ColumnClick += EmailListView_ColumnClick;
            // This sorter object is cast back and reconfigured on every column click.
            emailListView.ListViewItemSorter = new EmailListViewItemComparer
            {
                ListType = EmailListViewItemComparer.EmailListType.Outbox
            };

            emailListView.ColumnWidthChanging += EmailListView_ColumnWidthChanging;
            emailListView.MouseMove += EmailListViewMouseMove;

            // Fills the list right away so the form opens with the folder's current contents.
            RefreshList();
        }

        /// <summary>
        /// Set by a double-click just before ShowEmail is raised; it stays null until the first
        /// double-click.
        /// </summary>
        public EmailShortInfo SelectedEmail { get; private set; }


        public void RefreshList()
        {
            // Every refresh rereads all XML files of the folder and rebuilds all rows from
            // scratch.
            _shortInfoList = EmailShortInfoProvider.GetEmailShortInfos(_emailFolderPath, "*.xml");

            // The old rectangles belong to rows that are about to be removed, so they are dropped
            // with them.
            toolTips.Clear();
            SuspendLayout();
            emailListView.Items.Clear();

            foreach (var emailInfo in _shortInfoList)
            {
                // Sub-items must follow the column order set up in InitializeComponent: recipient,
                // status, subject, service identifier, date, attachments. DrawSubItem relies on
                // status being index 1 and attachments being index 5.
                var item = new ListViewItem(emailInfo.To);
                var status = GetStatusSortValue(emailInfo);
                item.SubItems.Add(status);

                item.SubItems.Add(emailInfo.Subject);
                item.SubItems.Add(emailInfo.ServiceIdentifier);
                item.SubItems.Add(emailInfo.Date);
                // An email with no attachments gets an empty cell, and DrawSubItem then draws no
                // paperclip for it.
                item.SubItems.Add(string.Join(", ", emailInfo.Attachments));
                // Drawing, double-click and sort all read the Tag back, so each row must carry its
                // EmailShortInfo.
                item.Tag = emailInfo;

                emailListView.Items.Add(item);
            }

            ResumeLayout();
        }

        /// <summary>
        /// Turns the delivery state into a rank whose digits grow with progress: failed send "1",
        /// sent without a notification request "2", notification requested but not received "3",
        /// notification received "4". A failed send ranks "1" whatever the notification flags are,
        /// and a received notification ranks "4" even without the request flag. The text is never
        /// visible, because DrawSubItem paints the status column itself.
        /// </summary>
        private string GetStatusSortValue(EmailShortInfo emailInfo)
        {
            if (!emailInfo.SentSuccessfully)
                return "1";
            if (emailInfo.DeliveryNotificationReceived)
                return "4";
            if (emailInfo.RequestDeliveryNotification)
                return "3";
            return "2";
        }

        private void EmailListViewMouseMove(object sender, MouseEventArgs e)
        {
            // Scrolling repaints only the rows it uncovers and a column resize moves the icons, so
            // after either the recorded rectangles are dropped and the list is drawn again.
            var layout = emailListView.TopItem?.Index + ":" + string.Join(",", emailListView.Columns.Cast<ColumnHeader>().Select(c => c.Width));
            // For example, top row 3 with the designer widths gives "3:307,121,100,168,120,69",
            // and an empty list has no top item and gives ":307,...". Refresh repaints
            // synchronously, so the rectangles are rebuilt before the hit test below.
            if (layout != toolTipsLayout)
            {
                toolTipsLayout = layout;
                toolTips.Clear();
                emailListView.Refresh();
            }

            // The first recorded rectangle containing the cursor wins; the two status icons of a
            // row are 4 pixels apart, so they do not overlap.
            foreach (var toolTipRect in toolTips)
            {
                if (toolTipRect.Key.Contains(e.Location))
                {
                    // Show is called on every mouse move over an icon, which keeps the tooltip at
                    // the cursor position.
                    toolTip.Show(toolTipRect.Value, emailListView, e.Location);
                    return;
                }
            }

            // The tooltip is hidden when the cursor leaves every icon, instead of leaving the last
            // text visible.
            toolTip.Hide(emailListView);
        }

        private void DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Every row is built by RefreshList, so the Tag here is an EmailShortInfo.
            var emailInfo = (EmailShortInfo)e.Item.Tag;

            // The status column is always painted by hand and never by default drawing, which
            // keeps its rank digit hidden.
            if (e.ColumnIndex == 1)
            {
                var icon = emailInfo.SentSuccessfully ? Resources.Ok_icon : Resources.Actions_edit_delete_icon;
                var tooltip = emailInfo.SentSuccessfully ? "Versand erfolgreich" : "Versand fehlgeschlagen";

                // A second icon appears when a notification was requested or received: a filled
                // check when received, a gray check when only requested.
                if (emailInfo.RequestDeliveryNotification || emailInfo.DeliveryNotificationReceived)
                {
                    var icon2 = emailInfo.DeliveryNotificationReceived
                        ? Resources.Ok_icon
                        : Resources.Ok_icon_gray;
                    var tooltip2 = emailInfo.DeliveryNotificationReceived
                        ? "Zustellbestätigung empfangen"
                        : "Zustellbestätigung angefordert";
                    DrawDoubleIcon(e, icon, icon2, tooltip, tooltip2);
                }
                else
                {
                    // With forTwo, a single status icon sits where the left icon of a pair would,
                    // so status icons line up across rows.
                    DrawIcon(e, icon, tooltip, true);
                }
                return;
            }

            // Column 5 without attachments falls through to default drawing of its empty text.
            if (e.ColumnIndex == 5 && emailInfo.Attachments.Any())
            {
                DrawIcon(e, Resources.paperclip_icon, "Emailanhang vorhanden");
            }
            else
            {
                e.DrawDefault = true;
            }
        }

        /// <summary>
        /// Paints the cell background by selection state, then draws one square icon as high as the
        /// row and records its rectangle for tooltips. The icon is centred as if its width were the
        /// row height, or twice that plus the gap when forTwo is set. Example: with bounds X=100,
        /// Width=69 and Height=17, forTwo false, the margin is 21 and the icon starts at 100 +
        /// (69-21)/2 = 124.
        /// </summary>
        private void DrawIcon(DrawListViewSubItemEventArgs e, Bitmap icon, string toolTipText, bool forTwo = false)
        {
            var selected = e.Item.Selected;
            var focused = emailListView.Focused;
            Color bgColor;

            // Selected rows use the highlight color only while the list has focus; HideSelection
            // is off, so an unfocused selection stays visible in the control color.
            if (selected && focused)
                bgColor = SystemColors.Highlight;
            else if (selected && !focused)
                bgColor = SystemColors.Control;
            else
                bgColor = SystemColors.Window;

            using (var brush = new SolidBrush(bgColor))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }

            var height = e.Bounds.Height;

            if (forTwo)
            {
                height *= 2;
            }
            var margin = height + 4;
            var containsMargin = e.Bounds.X + (e.Bounds.Width - margin) / 2;

            var rect = new Rectangle(containsMargin, e.Bounds.Y, e.Bounds.Height, e.Bounds.Height);
            e.Graphics.DrawImage(icon, rect);

            // Rectangles are keyed by position, so redrawing the same cell does not add
            // duplicates; the latest tooltip text drawn at a position replaces the earlier one.
            toolTips[rect] = toolTipText;
        }

        /// <summary>
        /// Draws two row-high icons side by side with a 4-pixel gap, centres them as a pair and
        /// records both rectangles. Example: with bounds X=100, Width=121 and Height=17, the margin
        /// is 38, the first icon starts at 100 + (121-38)/2 = 141 and the second at 141 + 17 + 4 =
        /// 162.
        /// </summary>
        private void DrawDoubleIcon(DrawListViewSubItemEventArgs e, Bitmap icon1, Bitmap icon2, string tooltip1, string tooltip2)
        {
            var selected = e.Item.Selected;
            var focused = emailListView.Focused;
            Color bgColor;

            if (selected && focused)
                bgColor = SystemColors.Highlight;
            else if (selected && !focused)
                bgColor = SystemColors.Control;
            else
                bgColor = SystemColors.Window;

            using (var brush = new SolidBrush(bgColor))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }

            var height = e.Bounds.Height;
            var margin = height * 2 + 4;
            var containsMargin = e.Bounds.X + (e.Bounds.Width - margin) / 2;

            var rect1 = new Rectangle(containsMargin, e.Bounds.Y, height, height);
            var rect2 = new Rectangle(containsMargin + height + 4, e.Bounds.Y, height, height);

            e.Graphics.DrawImage(icon1, rect1);
            e.Graphics.DrawImage(icon2, rect2);

            toolTips[rect1] = tooltip1;
            toolTips[rect2] = tooltip2;
        }

        /// <summary>
        /// Because the list view is owner-drawn, every header is painted here with a
        /// control-colored fill, a gray border and centred, ellipsis-trimmed text.
        /// </summary>
        private void DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            using (var headerBrush = new SolidBrush(SystemColors.Control))
            {
                using (var textBrush = new SolidBrush(SystemColors.ControlText))
                {
                    using (var font = new Font(SystemFonts.DefaultFont, FontStyle.Regular))
                    {
                        e.Graphics.FillRectangle(headerBrush, e.Bounds);

                        ControlPaint.DrawBorder(e.Graphics, e.Bounds,
                                                Color.Gray, ButtonBorderStyle.Solid);

                        // The sorted column loses 20 pixels of text width instead of 8, so the
                        // text stops before the arrow drawn 10 pixels from the right edge;
                        // GetMinimumColumnWidth uses the same numbers.
                        var textRect = new Rectangle(
                          e.Bounds.X + 4,
                          e.Bounds.Y + 2,
                          e.Bounds.Width - (e.ColumnIndex == _lastSortColumn ? 20 : 8),
                          e.Bounds.Height - 4);

                        using (var format = new StringFormat
                        {
                            Alignment = StringAlignment.Center,
                            LineAlignment = StringAlignment.Center,
                            Trimming = StringTrimming.EllipsisCharacter,
                            FormatFlags = StringFormatFlags.NoWrap
                        })
                        {
                            e.Graphics.DrawString(e.Header.Text, font, textBrush, textRect, format);
                        }

                        // Only the last clicked column shows an arrow; before any click
                        // _lastSortColumn is -1 and no arrow is drawn.
                        if (e.ColumnIndex == _lastSortColumn)
                        {
                            DrawSortArrow(e.Graphics, e.Bounds, _sortAscending);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stops a drag from shrinking a column below its header text width by clamping the new
        /// width and cancelling the change.
        /// </summary>
        private void EmailListView_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            int minimumWidth = GetMinimumColumnWidth(e.ColumnIndex);
            if (e.NewWidth < minimumWidth)
            {
                e.NewWidth = minimumWidth;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Adds the header text width, 4 pixels of padding and the same 8- or 20-pixel reserve that
        /// DrawColumnHeader uses. Example: text measuring 60 pixels on the sorted column gives 60 +
        /// 4 + 20 = 84.
        /// </summary>
        private int GetMinimumColumnWidth(int columnIndex)
        {
            var column = emailListView.Columns[columnIndex];
            int arrowWidth = columnIndex == _lastSortColumn ? 20 : 8;
            int padding = 4;
            int minWidth = TextRenderer.MeasureText(column.Text, emailListView.Font, Size.Empty, TextFormatFlags.SingleLine | TextFormatFlags.NoPadding).Width
                           + padding
                           + arrowWidth;

            return minWidth;
        }

        /// <summary>
        /// Draws a filled 6-pixel triangle centred 10 pixels from the header's right edge and
        /// halfway down, apex up when ascending and down when descending. Example: bounds
        /// Right=400, Y=0, Height=24 give x=390 and y=12, and ascending points (390,9), (387,15)
        /// and (393,15).
        /// </summary>
        private void DrawSortArrow(Graphics graphics, Rectangle bounds, bool ascending)
        {
            int arrowSize = 6;
            int x = bounds.Right - 10;
            int y = bounds.Y + bounds.Height / 2;
            Point[] arrowPoints = new Point[3];
            if (ascending)
            {
                arrowPoints[0] = new Point(x, y - arrowSize / 2);
                arrowPoints[1] = new Point(x - arrowSize / 2, y + arrowSize / 2);
                arrowPoints[2] = new Point(x + arrowSize / 2, y + arrowSize / 2);
            }
            else
            {
                arrowPoints[0] = new Point(x, y + arrowSize / 2);
                arrowPoints[1] = new Point(x - arrowSize / 2, y - arrowSize / 2);
                arrowPoints[2] = new Point(x + arrowSize / 2, y - arrowSize / 2);
            }

            using (var arrowBrush = new SolidBrush(Color.Black))
            {
                graphics.FillPolygon(arrowBrush, arrowPoints);
            }
        }

        /// <summary>
        /// MultiSelect is off, so at most one row is selected; with nothing selected the
        /// double-click is ignored.
        /// </summary>
        private void OnKimUserListDoubleClick(object sender, EventArgs e)
        {
            if (emailListView.SelectedIndices.Count > 0)
            {
                var selectedIndex = emailListView.SelectedIndices[0];
                SelectedEmail = (EmailShortInfo)emailListView.Items[selectedIndex].Tag;
                // The sender passed on is the list view, not the form.
                ShowEmail?.Invoke(sender, e);
            }
        }

        public event EventHandler ShowEmail;

        private void RefreshButtonClicked(object sender, EventArgs e)
        {
            RefreshList();
        }

        /// <summary>
        /// Shared sort state: header drawing and the minimum-width rule read it, and only column
        /// clicks write it.
        /// </summary>
        private int _lastSortColumn = -1;
        private bool _sortAscending = true;
        private void EmailListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            var comparer = (EmailListViewItemComparer)emailListView.ListViewItemSorter;

            // Clicking the sorted column again flips the direction; clicking another column starts
            // ascending.
            if (e.Column == _lastSortColumn)
            {
                _sortAscending = !_sortAscending;
            }
            else
            {
                _sortAscending = true;
                _lastSortColumn = e.Column;
            }

            comparer.Column = e.Column;
            comparer.SortAscending = _sortAscending;

            // Sorting runs through the comparer configured just above.
            emailListView.Sort();

            // _shortInfoList is rebuilt from the row Tags so that it matches the order on screen
            // after sorting.
            if (_shortInfoList is IList<EmailShortInfo> eml)
            {
                var sortedList = new System.Collections.ArrayList(emailListView.Items.Count);
                foreach (ListViewItem item in emailListView.Items)
                {
                    sortedList.Add(item.Tag);
                }

                eml.Clear();
                foreach (var n in sortedList)
                    eml.Add((EmailShortInfo)n);
            }

            // The rows have moved, so their recorded icon rectangles no longer match; the repaint
            // below records new ones.
            toolTips.Clear();
            
            emailListView.Invalidate();
            emailListView.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column order here fixes the sub-item indices that RefreshList and DrawSubItem use;
        /// the search-icon button reloads the list through RefreshButtonClicked.
        /// </summary>
        private void InitializeComponent()
        {
            emailListView = new ListView();
            receipient = new ColumnHeader();
            success = new ColumnHeader();
            subject = new ColumnHeader();
            serviceIdentifer = new ColumnHeader();
            deliveryDate = new ColumnHeader();
            attachments = new ColumnHeader();
            button1 = new Button();
            SuspendLayout();

            emailListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            emailListView.Columns.AddRange(new ColumnHeader[] { receipient, success, subject, serviceIdentifer, deliveryDate, attachments });
            emailListView.FullRowSelect = true;
            emailListView.HideSelection = false;
            emailListView.Location = new Point(12, 12);
            emailListView.MultiSelect = false;
            emailListView.Name = "emailListView";
            emailListView.OwnerDraw = true;
            emailListView.Size = new Size(907, 405);
            emailListView.TabIndex = 7;
            emailListView.UseCompatibleStateImageBehavior = false;
            emailListView.View = View.Details;
            emailListView.DrawColumnHeader += DrawColumnHeader;
            emailListView.DrawSubItem += DrawSubItem;
            emailListView.MouseDoubleClick += OnKimUserListDoubleClick;

            receipient.Text = "Empfänger";
            receipient.TextAlign = HorizontalAlignment.Center;
            receipient.Width = 307;

            success.Text = "Versandstatus";
            success.TextAlign = HorizontalAlignment.Center;
            success.Width = 121;

            subject.Text = "Betreff";
            subject.TextAlign = HorizontalAlignment.Center;
            subject.Width = 100;

            serviceIdentifer.Text = "Dienstkennung";
            serviceIdentifer.TextAlign = HorizontalAlignment.Center;
            serviceIdentifer.Width = 168;

            deliveryDate.Text = "Datum";
            deliveryDate.TextAlign = HorizontalAlignment.Center;
            deliveryDate.Width = 120;

            attachments.Text = "Anhang";
            attachments.TextAlign = HorizontalAlignment.Center;
            attachments.Width = 69;

            button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button1.Image = Resources.search_icon;
            button1.Location = new Point(889, 424);
            button1.Name = "button1";
            button1.Size = new Size(30, 23);
            button1.TabIndex = 8;
            button1.UseVisualStyleBackColor = true;
            button1.Click += RefreshButtonClicked;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(931, 459);
            Controls.Add(button1);
            Controls.Add(emailListView);
            Name = "EmailOutboxForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "Postausgang";
            ResumeLayout(false);
        }
    }
}
