using System.ComponentModel;
using System.Text;
using Telvenor.SmartCardManager;
using fenlaNex.Connect.ValraRo.BL.Process;

namespace fenlaNex.Connect.ValraRo.Mac.Standalone.Process
{
    /// <summary>
    /// Mirrors worker progress into SignProcessWindowController; ParentForm must be set before the
    /// worker runs or the overrides throw.
    /// </summary>
    public class WFSignProcessWorker : SignProcessWorker
    {
        public SignProcessWindowController ParentForm { get; set; }

        public WFSignProcessWorker(ISCard card) : base(card)
        {
        }

        protected override void OnProgressChanged(ProgressChangedEventArgs e)
        {
            base.OnProgressChanged(e);

            // Change the value of the ProgressBar to the BackgroundWorker progress.
            ParentForm.Pb_ProgressValue = e.ProgressPercentage;

            // Convet the InfoLog to plainText an display it in txt_infoLog
            StringBuilder stringBuilder = new StringBuilder();
            // The whole log is rebuilt on each progress report, so the text view always shows the
            // complete log.
            foreach (string item in InfoLog)
            {
                stringBuilder.AppendLine(item);
            }
            ParentForm.Txt_InfoLog = stringBuilder.ToString();

            // Update Label with progress info
            if (e.UserState != null && e.UserState is FileInProgress)
            {
                FileInProgress fileInProgress = e.UserState as FileInProgress;
                // Example: file 2 of 10 gives "2 von 10 signiert".
                ParentForm.Lbl_Status = string.Format("{0} von {1} signiert", fileInProgress.SignFileNumber, fileInProgress.FileCount);
            }
        }

        /// <summary>
        /// OkResult is false only on cancel; a run that ended with an error still counts as OK
        /// here.
        /// </summary>
        protected override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            base.OnRunWorkerCompleted(e);

            // Close Form if signature process finished.
            ParentForm.OkResult = !e.Cancelled;
            ParentForm.Close();
        }
    }
}
