namespace fenlaNex.Connect.ValraRo.TI.Windows.Standalone.Process
{
    partial class EmailForm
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
            this.attachments = new System.Windows.Forms.ColumnHeader();
            this.button1 = new System.Windows.Forms.Button();
            this.deliveryDate = new System.Windows.Forms.ColumnHeader();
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
            this.deliveryDate,
            this.attachments});
            this.emailListView.FullRowSelect = true;
            this.emailListView.HideSelection = false;
            this.emailListView.Location = new System.Drawing.Point(12, 12);
            this.emailListView.MultiSelect = false;
            this.emailListView.Name = "emailListView";
            this.emailListView.Size = new System.Drawing.Size(578, 363);
            this.emailListView.TabIndex = 7;
            this.emailListView.UseCompatibleStateImageBehavior = false;
            this.emailListView.View = System.Windows.Forms.View.Details;
            this.emailListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnKimUserListDoubleClick);
            // 
            // sender
            // 
            this.sender.Text = "Absender";
            this.sender.Width = 194;
            // 
            // subject
            // 
            this.subject.Text = "Betreff";
            this.subject.Width = 137;
            // 
            // attachments
            // 
            this.attachments.Text = "Anhänge";
            this.attachments.Width = 225;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Image = global::fenlaNex.Connect.ValraRo.TI.Windows.Properties.Resources.search_icon;
            this.button1.Location = new System.Drawing.Point(560, 382);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 23);
            this.button1.TabIndex = 8;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.RefreshButtonClicked);
            // 
            // deliveryDate
            // 
            this.deliveryDate.Text = "Datum";
            this.deliveryDate.Width = 109;
            // 
            // EmailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(602, 417);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.emailListView);
            this.Name = "EmailForm";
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
    }
}
