using System;
using System.Windows.Forms;

namespace fenlaNex.Connect.Core.Forms
{
    /// <summary>
    /// Non-modal "please wait" window with a running progress bar, shown while a long call runs.
    /// </summary>
    public class ProcessWaitForm : Form
    {
        private readonly Label lbl_loadingDescription = new Label { Left = 12, Top = 12, Width = 336, Height = 36 };

        public ProcessWaitForm(string text, string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new System.Drawing.Size(360, 84);
            lbl_loadingDescription.Text = text;
            Controls.Add(lbl_loadingDescription);
            Controls.Add(new ProgressBar { Left = 12, Top = 52, Width = 336, Style = ProgressBarStyle.Marquee });
        }

        /// <summary>
        /// Replaces the description and repaints at once (the caller usually keeps the UI thread busy).
        /// </summary>
        public void UpdateText(string text)
        {
            lbl_loadingDescription.Text = text ?? string.Empty;
            lbl_loadingDescription.Refresh();
        }
    }
}
