namespace fenlaNex.Connect.KVConnect.Windows.Standalone.ValraRo {
    partial class SignAndSendStatusForm {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.StatusProgressBar = new System.Windows.Forms.ProgressBar();
            this.StopButton = new System.Windows.Forms.Button();
            this.StatusListView = new System.Windows.Forms.ListView();
            this.StatusColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.StatusImageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // StatusProgressBar
            // 
            this.StatusProgressBar.Location = new System.Drawing.Point(15, 405);
            this.StatusProgressBar.Name = "StatusProgressBar";
            this.StatusProgressBar.Size = new System.Drawing.Size(432, 27);
            this.StatusProgressBar.TabIndex = 0;
            // 
            // StopButton
            // 
            this.StopButton.Image = global::fenlaNex.Connect.KVConnect.Windows.Properties.Resources.Stop_icon;
            this.StopButton.Location = new System.Drawing.Point(337, 438);
            this.StopButton.Name = "StopButton";
            this.StopButton.Size = new System.Drawing.Size(110, 27);
            this.StopButton.TabIndex = 5;
            this.StopButton.Text = "&Abbrechen";
            this.StopButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.StopButton.UseVisualStyleBackColor = true;
            this.StopButton.Click += new System.EventHandler(this.OnStopClick);
            // 
            // StatusListView
            // 
            this.StatusListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.StatusColumnHeader});
            this.StatusListView.FullRowSelect = true;
            this.StatusListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.StatusListView.Location = new System.Drawing.Point(15, 15);
            this.StatusListView.Name = "StatusListView";
            this.StatusListView.ShowGroups = false;
            this.StatusListView.Size = new System.Drawing.Size(431, 382);
            this.StatusListView.SmallImageList = this.StatusImageList;
            this.StatusListView.TabIndex = 6;
            this.StatusListView.UseCompatibleStateImageBehavior = false;
            this.StatusListView.View = System.Windows.Forms.View.Details;
            // 
            // StatusColumnHeader
            // 
            this.StatusColumnHeader.Text = "Status";
            // 
            // StatusImageList
            // 
            this.StatusImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.StatusImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.StatusImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // SignAndSendStatusForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(461, 474);
            this.Controls.Add(this.StatusListView);
            this.Controls.Add(this.StopButton);
            this.Controls.Add(this.StatusProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SignAndSendStatusForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Signieren und versenden";
            this.Activated += new System.EventHandler(this.OnFormActivate);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ProgressBar StatusProgressBar;
        private System.Windows.Forms.Button StopButton;
        private System.Windows.Forms.ListView StatusListView;
        private System.Windows.Forms.ColumnHeader StatusColumnHeader;
        private System.Windows.Forms.ImageList StatusImageList;
    }
}
