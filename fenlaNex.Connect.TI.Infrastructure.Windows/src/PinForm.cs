/*
 * Shows a PIN's status and remaining tries as text the caller sets through Status and TriesLeft,
 * and turns clicks on the verify, change and unblock buttons into the PinVerify, PinChange and
 * UnblockPin events, leaving the PIN work itself to subscribers. The constructor picks card-PIN or
 * signature-PIN mode, and only card-PIN mode shows the verify button. The OK button closes the
 * dialog with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace fenlaNex.Connect.TI.Infrastructure.Windows.Forms
{
    public partial class PinForm : Form
    {
        public const string PIN_CH = "PIN.CH";
        public const string PIN_QES = "PIN.QES";

        public string Status
        {
            get { return lblPinStatus.Text; }
            set { lblPinStatus.Text = value; }
        }

        public string TriesLeft
        {
            get { return lblPinTriesLeft.Text; }
            set { lblPinTriesLeft.Text = value; }
        }

        public event EventHandler PinVerify;
        public event EventHandler PinChange;
        public event EventHandler UnblockPin;

        /// <summary>
        /// An empty title keeps the designer's caption; only a non-empty one replaces the window
        /// text.
        /// </summary>
        public PinForm(bool isCardPin, string title = "")
        {
            InitializeComponent();

            if (title.Length > 0)
            {
                this.Text = title;
            }

            if (isCardPin)
            {
                lblPinType.Text = "Karten-PIN";
                btnPinVerify.Visible = true;
            }
            else
            {
                lblPinType.Text = "Signatur-PIN";
                btnPinVerify.Visible = false;
            }
        }

        private void OnPinVerifyButtonClicked(object sender, EventArgs e)
        {
            // Each event is raised only when a subscriber is attached, so a click with none does
            // nothing.
            PinVerify?.Invoke(this, EventArgs.Empty);
        }

        private void OnPinChangeButtonClicked(object sender, EventArgs e)
        {
            PinChange?.Invoke(this, EventArgs.Empty);
        }

        private void OnUnblockPinButtonClicked(object sender, EventArgs e)
        {
            UnblockPin?.Invoke(this, EventArgs.Empty);
        }
    }
}
