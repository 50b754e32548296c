namespace fenlaNex.Connect.LDT.Windows.Import.Diagnoses
{
    partial class CustomizeDiagnosesForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.label1 = new System.Windows.Forms.Label();
            this.assign = new System.Windows.Forms.Button();
            this.assignedDiagnoses = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.allAvailableDiagnoses = new System.Windows.Forms.Button();
            this.withoutDiagnoses = new System.Windows.Forms.Button();
            this.cancel = new System.Windows.Forms.Button();
            this.allAssignedDiagnoses = new System.Windows.Forms.Button();
            this.ok = new System.Windows.Forms.Button();
            this.availableDiagnoses = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(134, 9);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Verfügbar";
            // 
            // assign
            // 
            this.assign.Location = new System.Drawing.Point(318, 117);
            this.assign.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.assign.Name = "assign";
            this.assign.Size = new System.Drawing.Size(45, 23);
            this.assign.TabIndex = 2;
            this.assign.Text = "<>";
            this.assign.UseVisualStyleBackColor = true;
            this.assign.Click += new System.EventHandler(this.assign_Click);
            // 
            // assignedDiagnoses
            // 
            this.assignedDiagnoses.FormattingEnabled = true;
            this.assignedDiagnoses.HorizontalScrollbar = true;
            this.assignedDiagnoses.Location = new System.Drawing.Point(367, 27);
            this.assignedDiagnoses.Margin = new System.Windows.Forms.Padding(2);
            this.assignedDiagnoses.Name = "assignedDiagnoses";
            this.assignedDiagnoses.Size = new System.Drawing.Size(292, 212);
            this.assignedDiagnoses.TabIndex = 3;
            this.assignedDiagnoses.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.assignedDiagnoses_DoubleClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(470, 12);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Zugewiesen";
            // 
            // allAvailableDiagnoses
            // 
            this.allAvailableDiagnoses.AutoSize = true;
            this.allAvailableDiagnoses.Location = new System.Drawing.Point(137, 254);
            this.allAvailableDiagnoses.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.allAvailableDiagnoses.Name = "allAvailableDiagnoses";
            this.allAvailableDiagnoses.Size = new System.Drawing.Size(100, 23);
            this.allAvailableDiagnoses.TabIndex = 5;
            this.allAvailableDiagnoses.Text = "Alle";
            this.allAvailableDiagnoses.UseVisualStyleBackColor = true;
            this.allAvailableDiagnoses.Click += new System.EventHandler(this.allAvailableDiagnoses_Click);
            // 
            // withoutDiagnoses
            // 
            this.withoutDiagnoses.AutoSize = true;
            this.withoutDiagnoses.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.withoutDiagnoses.ForeColor = System.Drawing.Color.Red;
            this.withoutDiagnoses.Location = new System.Drawing.Point(137, 278);
            this.withoutDiagnoses.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.withoutDiagnoses.Name = "withoutDiagnoses";
            this.withoutDiagnoses.Size = new System.Drawing.Size(100, 23);
            this.withoutDiagnoses.TabIndex = 6;
            this.withoutDiagnoses.Text = "Ohne Diagnose";
            this.withoutDiagnoses.UseVisualStyleBackColor = true;
            // 
            // cancel
            // 
            this.cancel.AutoSize = true;
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(297, 254);
            this.cancel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(87, 23);
            this.cancel.TabIndex = 7;
            this.cancel.Text = "Abbruch";
            this.cancel.UseVisualStyleBackColor = true;
            // 
            // allAssignedDiagnoses
            // 
            this.allAssignedDiagnoses.AutoSize = true;
            this.allAssignedDiagnoses.Location = new System.Drawing.Point(445, 254);
            this.allAssignedDiagnoses.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.allAssignedDiagnoses.Name = "allAssignedDiagnoses";
            this.allAssignedDiagnoses.Size = new System.Drawing.Size(100, 23);
            this.allAssignedDiagnoses.TabIndex = 8;
            this.allAssignedDiagnoses.Text = "Alle";
            this.allAssignedDiagnoses.UseVisualStyleBackColor = true;
            this.allAssignedDiagnoses.Click += new System.EventHandler(this.allAssignedDiagnoses_Click);
            // 
            // ok
            // 
            this.ok.AutoSize = true;
            this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok.ForeColor = System.Drawing.Color.DarkGreen;
            this.ok.Location = new System.Drawing.Point(445, 278);
            this.ok.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(100, 23);
            this.ok.TabIndex = 9;
            this.ok.Text = "&OK";
            this.ok.UseVisualStyleBackColor = true;
            this.ok.Click += new System.EventHandler(this.ok_Click);
            // 
            // availableDiagnoses
            // 
            this.availableDiagnoses.FormattingEnabled = true;
            this.availableDiagnoses.HorizontalScrollbar = true;
            this.availableDiagnoses.Location = new System.Drawing.Point(8, 27);
            this.availableDiagnoses.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.availableDiagnoses.Name = "availableDiagnoses";
            this.availableDiagnoses.Size = new System.Drawing.Size(306, 212);
            this.availableDiagnoses.TabIndex = 0;
            this.availableDiagnoses.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.availableDiagnoses_DoubleClick);
            // 
            // CustomizeDiagnosesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(666, 319);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.allAssignedDiagnoses);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.withoutDiagnoses);
            this.Controls.Add(this.allAvailableDiagnoses);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.assignedDiagnoses);
            this.Controls.Add(this.assign);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.availableDiagnoses);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizeDiagnosesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Diagnosenliste";
            this.Shown += new System.EventHandler(this.CustomizeDiagnosesForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button cancel;
        private System.Windows.Forms.Button allAssignedDiagnoses;
        private System.Windows.Forms.Button ok;
        private System.Windows.Forms.Button allAvailableDiagnoses;
        private System.Windows.Forms.Button withoutDiagnoses;
        private System.Windows.Forms.ListBox assignedDiagnoses;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button assign;
        private System.Windows.Forms.ListBox availableDiagnoses;
        private System.Windows.Forms.Label label1;
    }
}
