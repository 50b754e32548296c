namespace fenlaNex.Connect.KVConnect.Windows.Standalone.Postbox
{
	partial class PostboxForm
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
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.KVCUserComboBox = new System.Windows.Forms.ComboBox();
			this.MessagesListView = new System.Windows.Forms.ListView();
			this.MsgImageList = new System.Windows.Forms.ImageList(this.components);
			this.OnlineRadioButton = new System.Windows.Forms.RadioButton();
			this.ArchivRadioButton = new System.Windows.Forms.RadioButton();
			this.RefreshButton = new System.Windows.Forms.Button();
			this.DeleteButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(52, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Benutzer:";
			// 
			// KVCUserComboBox
			// 
			this.KVCUserComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.KVCUserComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.KVCUserComboBox.FormattingEnabled = true;
			this.KVCUserComboBox.Location = new System.Drawing.Point(71, 10);
			this.KVCUserComboBox.Name = "KVCUserComboBox";
			this.KVCUserComboBox.Size = new System.Drawing.Size(518, 21);
			this.KVCUserComboBox.TabIndex = 1;
			this.KVCUserComboBox.SelectedValueChanged += new System.EventHandler(this.OnSelectedValueChanged);
			// 
			// MessagesListView
			// 
			this.MessagesListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.MessagesListView.FullRowSelect = true;
			this.MessagesListView.HideSelection = false;
			this.MessagesListView.Location = new System.Drawing.Point(16, 37);
			this.MessagesListView.Name = "MessagesListView";
			this.MessagesListView.ShowGroups = false;
			this.MessagesListView.Size = new System.Drawing.Size(772, 401);
			this.MessagesListView.SmallImageList = this.MsgImageList;
			this.MessagesListView.TabIndex = 2;
			this.MessagesListView.UseCompatibleStateImageBehavior = false;
			this.MessagesListView.View = System.Windows.Forms.View.Details;
			this.MessagesListView.DoubleClick += new System.EventHandler(this.OnMessagesListViewDoubleClick);
			// 
			// MsgImageList
			// 
			this.MsgImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.MsgImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.MsgImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// OnlineRadioButton
			// 
			this.OnlineRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.OnlineRadioButton.AutoSize = true;
			this.OnlineRadioButton.Checked = true;
			this.OnlineRadioButton.Location = new System.Drawing.Point(672, 13);
			this.OnlineRadioButton.Name = "OnlineRadioButton";
			this.OnlineRadioButton.Size = new System.Drawing.Size(55, 17);
			this.OnlineRadioButton.TabIndex = 3;
			this.OnlineRadioButton.TabStop = true;
			this.OnlineRadioButton.Text = "Online";
			this.OnlineRadioButton.UseVisualStyleBackColor = true;
			this.OnlineRadioButton.Click += new System.EventHandler(this.OnOnlineButtonClick);
			// 
			// ArchivRadioButton
			// 
			this.ArchivRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ArchivRadioButton.AutoSize = true;
			this.ArchivRadioButton.Location = new System.Drawing.Point(733, 13);
			this.ArchivRadioButton.Name = "ArchivRadioButton";
			this.ArchivRadioButton.Size = new System.Drawing.Size(55, 17);
			this.ArchivRadioButton.TabIndex = 4;
			this.ArchivRadioButton.Text = "Archiv";
			this.ArchivRadioButton.UseVisualStyleBackColor = true;
			this.ArchivRadioButton.Click += new System.EventHandler(this.OnArchivButtonClick);
			// 
			// RefreshButton
			// 
			this.RefreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.RefreshButton.Image = global::fenlaNex.Connect.KVConnect.Windows.Properties.Resources.reload_icon;
			this.RefreshButton.Location = new System.Drawing.Point(595, 9);
			this.RefreshButton.Name = "RefreshButton";
			this.RefreshButton.Size = new System.Drawing.Size(33, 24);
			this.RefreshButton.TabIndex = 5;
			this.RefreshButton.UseVisualStyleBackColor = true;
			this.RefreshButton.Click += new System.EventHandler(this.OnRefreshButtonClick);
			// 
			// DeleteButton
			// 
			this.DeleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.DeleteButton.Image = global::fenlaNex.Connect.KVConnect.Windows.Properties.Resources.Actions_edit_delete_icon;
			this.DeleteButton.Location = new System.Drawing.Point(634, 10);
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.Size = new System.Drawing.Size(33, 24);
			this.DeleteButton.TabIndex = 6;
			this.DeleteButton.UseVisualStyleBackColor = true;
			this.DeleteButton.Click += new System.EventHandler(this.OnDeleteButtonClick);
			// 
			// PostboxForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(800, 450);
			this.Controls.Add(this.DeleteButton);
			this.Controls.Add(this.RefreshButton);
			this.Controls.Add(this.ArchivRadioButton);
			this.Controls.Add(this.OnlineRadioButton);
			this.Controls.Add(this.MessagesListView);
			this.Controls.Add(this.KVCUserComboBox);
			this.Controls.Add(this.label1);
			this.Icon = global::fenlaNex.Connect.KVConnect.Windows.Properties.Resources.PostboxForm_Icon;
			this.Name = "PostboxForm";
			this.Text = "PostboxForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox KVCUserComboBox;
		private System.Windows.Forms.ListView MessagesListView;
		private System.Windows.Forms.RadioButton OnlineRadioButton;
		private System.Windows.Forms.RadioButton ArchivRadioButton;
		private System.Windows.Forms.Button RefreshButton;
		private System.Windows.Forms.Button DeleteButton;
		private System.Windows.Forms.ImageList MsgImageList;
	}
}
