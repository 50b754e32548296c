/*
 * Routes the sign worker's progress and completion into the sign window. Each progress report
 * updates the bar, a "n von m signiert" status and the full log. Completion sets one final status
 * through SetCompleted.
 */
using System.ComponentModel;
using fenlaNex.Connect.ValraRo.BL.Process;
using Telvenor.SmartCardManager;

namespace fenlaNex.Connect.ValraRo.Windows.Standalone.Process
{
    /// <summary>
    /// Mirrors the worker's progress and log into the sign window (the Mac plugin's WFSignProcessWorker).
    /// </summary>
    public class WFSignProcessWorker : SignProcessWorker
    {
        /// <summary>
        /// Used without a null check, so it must be set before the worker reports anything.
        /// </summary>
        public SignForm ParentForm { get; set; }

        public WFSignProcessWorker(ISCard card) : base(card)
        {
        }

        protected override void OnProgressChanged(ProgressChangedEventArgs e)
        {
            base.OnProgressChanged(e);
            var fileInProgress = e.UserState as FileInProgress;
            // With a FileInProgress whose SignFileNumber is 2 and FileCount is 5, the status reads
            // "2 von 5 signiert"; any other UserState gives an empty status.
            ParentForm.SetProgress(e.ProgressPercentage, fileInProgress == null ? "" : string.Format("{0} von {1} signiert", fileInProgress.SignFileNumber, fileInProgress.FileCount), InfoLog);
        }

        protected override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            base.OnRunWorkerCompleted(e);
            // The status is chosen in this order: cancelled gives "Abgebrochen", then a non-null
            // PopupMessage, then the error message, otherwise "Fertig".
            ParentForm.SetCompleted(e.Cancelled ? "Abgebrochen" : PopupMessage ?? (e.Error != null ? e.Error.Message : "Fertig"), InfoLog);
        }
    }
}
