namespace fenlaNex.Connect.Controls
{
    internal partial class NoticeControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ctrlButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // ctrlButton
            // 
            this.ctrlButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlButton.FlatAppearance.BorderSize = 0;
            this.ctrlButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctrlButton.Location = new System.Drawing.Point(0, 0);
            this.ctrlButton.Name = "ctrlButton";
            this.ctrlButton.Size = new System.Drawing.Size(150, 150);
            this.ctrlButton.TabIndex = 0;
            this.ctrlButton.UseVisualStyleBackColor = true;
            this.ctrlButton.Click += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // NoticeControl
            // 
            this.Controls.Add(this.ctrlButton);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NoticeControl";
            this.SizeChanged += new System.EventHandler(this.NoticeControl_SizeChanged);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button ctrlButton;
    }
}
