/*
 * Displays a sign-and-send run in a dialog. A nested worker subclass writes each progress report
 * into the form's progress bar and into one list row per process step, with an icon for the step's
 * status. When the run ends, it closes the dialog with Abort or OK. The form links itself to the
 * worker in its constructor, starts the run when it is activated or shown, and lets the stop
 * button request cancellation.
 */
using fenlaNex.Connect.KVConnect.BL.Processing;
using Telvenor.SmartCardManager;
using fenlaNex.Connect.KVConnect.BL.Process.SoldaVia;
using System.Windows.Forms;
using System.ComponentModel;
using System;

namespace fenlaNex.Connect.KVConnect.Windows.Standalone.ValraRo
{
    public partial class SignAndSendStatusForm : Form
    {
        /// <summary>
        /// ParentForm must be set before the run completes, because OnRunWorkerCompleted uses it
        /// without a null check; the form's constructor sets it.
        /// </summary>
        public class WFSignAndSendProcessWorker : SignAndSendProcessWorker
        {
            public SignAndSendStatusForm ParentForm
            {
                get;
                set;
            }
            public WFSignAndSendProcessWorker(string senderSystem, ISCard card) : base(senderSystem, card) { }

            protected override void OnProgressChanged(ProgressChangedEventArgs e)
            {
                if (ParentForm != null)
                {
                    ParentForm.StatusProgressBar.Value = e.ProgressPercentage;

                    // Every step is visited on each report, and rows are keyed by StepName, so a
                    // step gets one row and later reports only change its icon.
                    foreach (ProcessStep step in ProcessSteps)
                    {
                        ListViewItem lvItem = null;
                        if (ParentForm.StatusListView.Items.ContainsKey(step.StepName))
                        {
                            lvItem = ParentForm.StatusListView.Items[step.StepName];
                        }
                        else
                        {
                            ParentForm.StatusListView.Items.Add(step.StepName, step.DisplayText, -1);
                            lvItem = ParentForm.StatusListView.Items[step.StepName];
                        }
                        // These indices follow the order in which the constructor adds images: 0
                        // wait, 1 ok, 2 error, and -1 for no icon.
                        if (step.Status == ProcessStep.StepStatus.Run)
                            lvItem.ImageIndex = 0;
                        else if (step.Status == ProcessStep.StepStatus.Ok)
                            lvItem.ImageIndex = 1;
                        else if (step.Status == ProcessStep.StepStatus.Error)
                            lvItem.ImageIndex = 2;
                        else
                            lvItem.ImageIndex = -1;
                    }

                }
                // Processes pending window messages so the updated bar and rows can repaint.
                Application.DoEvents();

            }
            protected override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
            {
                // CancelWork set on the worker counts as an abort even when the result is not
                // marked cancelled, and so does a run that ended in an error.
                if (e.Cancelled || this.CancelWork || e.Error != null)
                {
                    ParentForm.DialogResult = DialogResult.Abort;
                }
                else
                {
                    ParentForm.DialogResult = DialogResult.OK;
                }
                ParentForm.Close();
            }
        }
        
        private WFSignAndSendProcessWorker Worker;

        /// <summary>
        /// The worker gets its back-reference to this form here, before the run can start, so
        /// progress and completion reach these controls.
        /// </summary>
        public SignAndSendStatusForm(WFSignAndSendProcessWorker worker) : base() {
            InitializeComponent();

            worker.ParentForm = this;
            Worker = worker;

            StopButton.Enabled = true;

            StatusListView.Items.Clear();
            StatusImageList.ImageSize = new System.Drawing.Size(16, 16);
            // The images are cleared and re-added in a fixed order, so indices 0, 1 and 2 match
            // the status mapping in OnProgressChanged.
            StatusImageList.Images.Clear();
            StatusImageList.Images.Add(Properties.Resources.wait_icon);
            StatusImageList.Images.Add(Properties.Resources.Ok_icon);
            StatusImageList.Images.Add(Properties.Resources.Actions_edit_delete_icon);

            // With the designer's list width of 431, the single column is 426 pixels wide.
            StatusColumnHeader.Width = StatusListView.Size.Width - 5;

            // Mono raises no Activated for a dialog without a window manager (e.g. under Xvfb);
            // Shown starts the run there, and the idle check keeps it from starting twice.
            Shown += OnFormActivate;
        }

        private void OnStopClick(object sender, System.EventArgs e)
        {
            // Cancellation is requested only while a run is busy and not yet cancelling, and the
            // button is then disabled so it cannot be pressed again.
            if(Worker!=null && Worker.IsBusy && !Worker.CancellationPending) {
                Worker.CancelAsync();
                StopButton.Enabled = false;
            }
        }

        private void OnFormActivate(object sender, System.EventArgs e)
        {
            // Lets the form finish painting before the run begins.
            Application.DoEvents();
            
            // A null Worker gives null rather than false here, so no run is started.
            if (Worker?.IsBusy==false) {
                Worker.RunWorkerAsync();
            }

        }
    }
}
