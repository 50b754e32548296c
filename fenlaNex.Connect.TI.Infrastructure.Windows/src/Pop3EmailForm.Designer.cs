namespace fenlaNex.Connect.TI.Infrastructure.Windows.Forms
{
    partial class Pop3EmailForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.emailListView = new System.Windows.Forms.ListView();
            this.sender = new System.Windows.Forms.ColumnHeader();
            this.subject = new System.Windows.Forms.ColumnHeader();
            this.state = new System.Windows.Forms.ColumnHeader();
            this.serviceHeader = new System.Windows.Forms.ColumnHeader();
            this.deliveryDate = new System.Windows.Forms.ColumnHeader();
            this.attachments = new System.Windows.Forms.ColumnHeader();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // emailListView
            // 
            this.emailListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.emailListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.sender,
            this.subject,
            this.state,
            this.serviceHeader,
            this.deliveryDate,
            this.attachments});
            this.emailListView.FullRowSelect = true;
            this.emailListView.HideSelection = false;
            this.emailListView.Location = new System.Drawing.Point(12, 12);
            this.emailListView.MultiSelect = false;
            this.emailListView.Name = "emailListView";
            this.emailListView.OwnerDraw = true;
            this.emailListView.Size = new System.Drawing.Size(880, 407);
            this.emailListView.TabIndex = 7;
            this.emailListView.UseCompatibleStateImageBehavior = false;
            this.emailListView.View = System.Windows.Forms.View.Details;
            this.emailListView.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.DrawColumnHeader);
            this.emailListView.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.DrawSubItem);
            this.emailListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnKimUserListDoubleClick);
            // 
            // sender
            // 
            this.sender.Text = "Absender";
            this.sender.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.sender.Width = 280;
            // 
            // subject
            // 
            this.subject.Text = "Betreff";
            this.subject.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.subject.Width = 140;
            // 
            // state
            // 
            this.state.Text = "Status";
            this.state.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.state.Width = 60;
            // 
            // serviceHeader
            // 
            this.serviceHeader.Text = "Dienstkennung";
            this.serviceHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.serviceHeader.Width = 180;
            // 
            // deliveryDate
            // 
            this.deliveryDate.Text = "Datum";
            this.deliveryDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.deliveryDate.Width = 120;
            // 
            // attachments
            // 
            this.attachments.Text = "Anhang";
            this.attachments.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.attachments.Width = 75;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Image = global::fenlaNex.Connect.TI.Infrastructure.Windows.Properties.Resources.search_icon;
            this.button1.Location = new System.Drawing.Point(862, 426);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 23);
            this.button1.TabIndex = 8;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.RefreshButtonClicked);
            // 
            // Pop3EmailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(904, 461);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.emailListView);
            this.Name = "Pop3EmailForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Posteingang";
            this.ResumeLayout(false);

        }

        #endregion       

        private System.Windows.Forms.ListView emailListView;
        private System.Windows.Forms.ColumnHeader sender;
        private System.Windows.Forms.ColumnHeader subject;
        private System.Windows.Forms.ColumnHeader attachments;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ColumnHeader deliveryDate;
        private System.Windows.Forms.ColumnHeader serviceHeader;
        private System.Windows.Forms.ColumnHeader state;
    }
}
