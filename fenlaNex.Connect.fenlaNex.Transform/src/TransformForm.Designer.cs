using System.Drawing;

namespace fenlaNex.Connect.fenlaNex.Transform.Processing
{
    partial class TransformForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripDropDownButton developerDropDown;
        private System.Windows.Forms.ToolStripMenuItem showDeveloperToolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showSourceToolStripMenuItem;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransformForm));
            this.timer1 = new System.Windows.Forms.Timer(components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.developerDropDown = new System.Windows.Forms.ToolStripDropDownButton();
            this.showDeveloperToolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showSourceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripProgressBar1,
            this.developerDropDown});
            this.statusStrip1.Location = new System.Drawing.Point(0, 639);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(984, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.DoubleClickEnabled = true;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(807, 17);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabel1.DoubleClick += new System.EventHandler(this.toolStripStatusLabel1_DoubleClick);
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            this.toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.toolStripProgressBar1.Visible = false;
            // 
            // developerDropDown
            // 
            this.developerDropDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.developerDropDown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showDeveloperToolsToolStripMenuItem,
            this.showSourceToolStripMenuItem});
            this.developerDropDown.Image = ((System.Drawing.Image)(resources.GetObject("developerDropDown.Image")));
            this.developerDropDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.developerDropDown.Name = "developerDropDown";
            this.developerDropDown.Size = new System.Drawing.Size(29, 20);
            this.developerDropDown.Text = "toolStripDropDownButton1";
            this.developerDropDown.Visible = false;
            // 
            // showDeveloperToolsToolStripMenuItem
            // 
            this.showDeveloperToolsToolStripMenuItem.Name = "showDeveloperToolsToolStripMenuItem";
            this.showDeveloperToolsToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.showDeveloperToolsToolStripMenuItem.Text = "Show &Developer Tools...";
            this.showDeveloperToolsToolStripMenuItem.Click += new System.EventHandler(this.showDeveloperToolsToolStripMenuItem_Click);
            // 
            // showSourceToolStripMenuItem
            // 
            this.showSourceToolStripMenuItem.Name = "showSourceToolStripMenuItem";
            this.showSourceToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.showSourceToolStripMenuItem.Text = "Show &Source...";
            this.showSourceToolStripMenuItem.Click += new System.EventHandler(this.showSourceToolStripMenuItem_Click);
            // 
            // TransformForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 661);
            this.Controls.Add(this.statusStrip1);
            this.DoubleBuffered = true;
            this.Name = "TransformForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "fenlaNex";
            this.Activated += new System.EventHandler(this.TransformForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TransformForm_FormClosing);
            this.Shown += new System.EventHandler(this.TransformForm_Shown);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
