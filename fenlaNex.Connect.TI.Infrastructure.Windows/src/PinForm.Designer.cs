namespace fenlaNex.Connect.TI.Infrastructure.Windows.Forms
{
    partial class PinForm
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
            this.btnOk = new System.Windows.Forms.Button();
            this.pnlCardInfo = new System.Windows.Forms.GroupBox();
            this.lblPinType = new System.Windows.Forms.Label();
            this.btnUnblockPin = new System.Windows.Forms.Button();
            this.btnPinChange = new System.Windows.Forms.Button();
            this.btnPinVerify = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.lblPinTriesLeft = new System.Windows.Forms.Label();
            this.lblPinStatus = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlCardInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(73, 178);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // pnlCardInfo
            // 
            this.pnlCardInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCardInfo.Controls.Add(this.lblPinType);
            this.pnlCardInfo.Controls.Add(this.btnUnblockPin);
            this.pnlCardInfo.Controls.Add(this.btnPinChange);
            this.pnlCardInfo.Controls.Add(this.btnPinVerify);
            this.pnlCardInfo.Controls.Add(this.label2);
            this.pnlCardInfo.Controls.Add(this.lblPinTriesLeft);
            this.pnlCardInfo.Controls.Add(this.lblPinStatus);
            this.pnlCardInfo.Controls.Add(this.label1);
            this.pnlCardInfo.Location = new System.Drawing.Point(12, 3);
            this.pnlCardInfo.Name = "pnlCardInfo";
            this.pnlCardInfo.Size = new System.Drawing.Size(199, 156);
            this.pnlCardInfo.TabIndex = 10;
            this.pnlCardInfo.TabStop = false;
            // 
            // lblPinType
            // 
            this.lblPinType.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPinType.AutoSize = true;
            this.lblPinType.Location = new System.Drawing.Point(8, 11);
            this.lblPinType.Name = "lblPinType";
            this.lblPinType.Size = new System.Drawing.Size(56, 13);
            this.lblPinType.TabIndex = 8;
            this.lblPinType.Text = "Karten-Pin";
            // 
            // btnUnblockPin
            // 
            this.btnUnblockPin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUnblockPin.Location = new System.Drawing.Point(45, 121);
            this.btnUnblockPin.Name = "btnUnblockPin";
            this.btnUnblockPin.Size = new System.Drawing.Size(111, 23);
            this.btnUnblockPin.TabIndex = 6;
            this.btnUnblockPin.Text = "Pin Entsperren";
            this.btnUnblockPin.UseVisualStyleBackColor = true;
            this.btnUnblockPin.Click += new System.EventHandler(this.OnUnblockPinButtonClicked);
            // 
            // btnPinChange
            // 
            this.btnPinChange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPinChange.Location = new System.Drawing.Point(45, 92);
            this.btnPinChange.Name = "btnPinChange";
            this.btnPinChange.Size = new System.Drawing.Size(111, 23);
            this.btnPinChange.TabIndex = 5;
            this.btnPinChange.Text = "Pin ändern";
            this.btnPinChange.UseVisualStyleBackColor = true;
            this.btnPinChange.Click += new System.EventHandler(this.OnPinChangeButtonClicked);
            // 
            // btnPinVerify
            // 
            this.btnPinVerify.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPinVerify.Location = new System.Drawing.Point(45, 63);
            this.btnPinVerify.Name = "btnPinVerify";
            this.btnPinVerify.Size = new System.Drawing.Size(111, 23);
            this.btnPinVerify.TabIndex = 4;
            this.btnPinVerify.Text = "Pin eingeben";
            this.btnPinVerify.UseVisualStyleBackColor = true;
            this.btnPinVerify.Click += new System.EventHandler(this.OnPinVerifyButtonClicked);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Versuche:";
            // 
            // lblPinTriesLeft
            // 
            this.lblPinTriesLeft.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblPinTriesLeft.Location = new System.Drawing.Point(84, 43);
            this.lblPinTriesLeft.Name = "lblPinTriesLeft";
            this.lblPinTriesLeft.Size = new System.Drawing.Size(104, 13);
            this.lblPinTriesLeft.TabIndex = 2;
            // 
            // lblPinStatus
            // 
            this.lblPinStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPinStatus.Location = new System.Drawing.Point(79, 27);
            this.lblPinStatus.Name = "lblPinStatus";
            this.lblPinStatus.Size = new System.Drawing.Size(114, 13);
            this.lblPinStatus.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Status:";
            // 
            // PinForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(223, 213);
            this.Controls.Add(this.pnlCardInfo);
            this.Controls.Add(this.btnOk);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PinForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.pnlCardInfo.ResumeLayout(false);
            this.pnlCardInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion        

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox pnlCardInfo;
        private System.Windows.Forms.Label lblPinType;
        private System.Windows.Forms.Button btnUnblockPin;
        private System.Windows.Forms.Button btnPinChange;
        private System.Windows.Forms.Button btnPinVerify;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblPinTriesLeft;
        private System.Windows.Forms.Label lblPinStatus;
        private System.Windows.Forms.Label label1;
    }
}
