/*
 * Hosts a browser control in a window with a status strip and turns the browser's events into
 * message boxes, popup windows, title and status updates and close requests. Closing is routed
 * through CloseReason. Except on Windows shutdown or an application exit call, FormClosing always
 * cancels the close, navigates the browser to about:blank and hides the form, so the same instance
 * can be shown again after a later NavigateTo. A timer enabled in the designer keeps pulling the
 * window to the front once per second until the form is activated or a tick limit is reached.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CefSharp;
using fenlaNex.Core;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.fenlaNex.BL.Transform.Forms;
using fenlaNex.Connect.fenlaNex.Transform.Processing.Browser.Control;
using Point = System.Drawing.Point;

namespace fenlaNex.Connect.fenlaNex.Transform.Processing
{
    /// <summary>Form window for a fenlaNex Transform</summary>
    public partial class TransformForm : Form
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so every handler below works on the
        /// same browser instance.
        /// </summary>
        private BrowserControl browser = null;

        /// <summary>
        /// Single popup window shared by all popups; it is recreated only after it has been
        /// disposed.
        /// </summary>
        private Form popupForm = null;

        /// <summary>Create a new TransformForm</summary>
        /// <param name="uri">Address to open initially in the form.</param>
        public TransformForm(Uri uri, IPluginInvoker pluginInvoker)
        {
            if (uri == null)
                throw new ArgumentNullException(nameof(uri));
            if (pluginInvoker == null)
                throw new ArgumentNullException(nameof(pluginInvoker));

            // Standard Eigenschaften
            CloseReason = FormCloseType.AskAndHide;


            // Must run before the browser is added, because the status strip has to exist for the
            // docking order set at the end of the constructor.
            InitializeComponent();

            // Uses the entry assembly's file icon, not one stored in the form's resources.
            Icon = Icon.ExtractAssociatedIcon(Assembly.GetEntryAssembly().Location);

            // Browser instanziieren
            browser = new BrowserControl(uri, pluginInvoker)
            {
                Dock = DockStyle.Fill
            };

            // Logic zum Browser erzeugen

            this.browser.AddressChanged += (_, newAddress) => this.CurrentAddress = newAddress;

            // Handles internal commands of the form host "main", such as a URL whose path is
            // "/close/": Segments is then ["/", "close/"], and Segments[1] picks the action. Each
            // command is matched with and without a trailing slash. URLs that are not absolute or
            // use another host are ignored.
            this.browser.FenlaNexSchemeCalled += (_, e) =>
            {
                if (Uri.TryCreate(e.Request.Url, UriKind.Absolute, out Uri data))
                {
                    if (data.Host.Equals("main", StringComparison.OrdinalIgnoreCase)
                        && data.Segments.Length >= 2
                        && data.Segments[0].Equals("/", StringComparison.OrdinalIgnoreCase))
                    {
                        switch (data.Segments[1])
                        {
                            case "close/":
                            case "close":
                                e.Continue = false;
                                // BeginInvoke delays the close until the browser callback has
                                // returned, instead of closing from inside it.
                                BeginInvoke(new MethodInvoker(() => Close(FormCloseType.ForceClose)));
                                break;
                            case "session-expired/":
                            case "session-expired":
                                e.Continue = false; // cancel loading page
                                MessageBox.Show("Ihre Sitzung ist abgelaufen.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                BeginInvoke(new MethodInvoker(() => Close(FormCloseType.ForceClose)));
                                break;
                            default:
                                // Unknown commands only show a message; Continue is left
                                // unchanged.
                                MessageBox.Show("Unknown internal url: " + e.Request.Url);
                                break;
                        }
                    }
                }
            };

            // Reports the close request as handled and closes without asking; FormClosing then
            // hides the form.
            this.browser.Close += (_, e) =>
            {
                e.Result = true;
                this.Close(FormCloseType.ForceClose);
            };

            this.browser.TextChanged += delegate { Text = this.browser.Text; };

            // Success is true only when the user answers Yes.
            this.browser.Confirm += (_, e) => e.Success = MessageBox
                .Show(e.Message, "Frage", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            this.browser.Alert += (_, e) =>
            {
                MessageBox.Show(e.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Success = true;
            };

            this.browser.BeforePopup += (_, e) =>
            {
                // Invoke runs synchronously on the UI thread, so the popup window and its handle
                // exist before SetAsChild is called below.
                this.Invoke(new MethodInvoker(() =>
                {
                    // Treats a disposed popup like a missing one, so a new Form is built in the
                    // next statement.
                    if (popupForm?.IsDisposed ?? true) popupForm = null;

                    popupForm = popupForm ?? new Form
                    {
                        Width = 800,
                        Height = 600,
                        Left = 10,
                        Top = 10,
                        MaximizeBox = false,
                        FormBorderStyle = FormBorderStyle.FixedDialog,
                    };

                    // The popup is owned by the first form in Application.OpenForms, which is not
                    // necessarily this form.
                    Application.OpenForms[0].AddOwnedForm(popupForm);
                    popupForm.Show();
                    e.WindowInfo.SetAsChild(popupForm.Handle);
                }));

                e.NoJavascriptAccess = false;
                e.NewBrowser = null;
                e.Result = false;
            };

            this.browser.LoadError += BrowserTab_LoadError;
            this.browser.LoadingStateChanged += BrowserTab_LoadingStateChanged;

            // Browser-Control in Formular einfügen
            this.Controls.Add(browser);
            browser.BringToFront();
        }

        /// <summary>Wechsle zu einem Formular und gebe einen CloseType an.</summary>
        /// <param name="uri">Neue uri</param>
        /// <param name="closeType">Schließverhalten</param>
        /// <exception cref="ArgumentNullException">uri ist NULL.</exception>
        public void NavigateTo(Uri uri, FormCloseType closeType)
        {
            if (uri == null)
                throw new ArgumentNullException(nameof(uri));
			
            Debug.WriteLine("Clear cookies for " + CurrentAddress);
            // Clears the cookies of the page being left before navigating; a null CurrentAddress
            // is passed as an empty string.
            Cef.GetGlobalCookieManager().DeleteCookiesAsync(CurrentAddress ?? "", "");
			
            // Browser navigiert zu neuer URI
            Debug.WriteLine("Navigate to " + uri.ToString());
            this.browser.NavigateTo(uri);

            // Set after navigating. Because FormClosing calls this with ForceClose, a reused form
            // closes without asking unless a caller passes another closeType here.
            this.CloseReason = closeType;
        }

        private void TransformForm_Shown(object sender, EventArgs e)
        {
            NativeMethods.SetForegroundWindow(this.Handle);
        }

        private void BrowserTab_LoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {
            // The marquee bar is visible only while a page is loading.
            toolStripProgressBar1.Visible = e.IsLoading;
            toolStripStatusLabel1.Text = e.IsLoading ? "Lade..." : "Bereit.";
        }

        private void BrowserTab_LoadError(object sender, LoadErrorEventArgs e)
        {
            Debug.WriteLine(e.ErrorCode + " " + (e.ErrorText ?? "(null)") + " " + e.FailedUrl);
            // Aborted loads are only logged; every other error code is also shown to the user.
            if (e.ErrorCode == CefErrorCode.Aborted)
                return;

            MessageBox.Show(e.ErrorCode + ": " + e.ErrorText + " " + (e.FailedUrl != null ? "@ " + e.FailedUrl : ""), null, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>Grund des Schließens.</summary>
        public FormCloseType CloseReason { get; set; }

        /// <summary>Aktuell anzeigte URL.</summary>
        public string CurrentAddress { get; private set; }

        /// <summary>
        /// On Windows shutdown or an application exit call, the form is hidden and the close is not
        /// cancelled, so the form really closes. In every other case the close is cancelled and the
        /// form at most hides.
        /// </summary>
        private void TransformForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Hide the form on Windows Shutdown/Close
            if (e.CloseReason == System.Windows.Forms.CloseReason.WindowsShutDown || e.CloseReason == System.Windows.Forms.CloseReason.ApplicationExitCall)
            {
                CloseReason = FormCloseType.ForceClose;
                this.Hide();
                return;
            }

            switch (CloseReason)
            {
                case FormCloseType.AskAndHide:
                    // The default button is No (Button2), so pressing Enter keeps the window open.
                    if (MessageBox.Show("Ihr Auftrag wird nicht gespeichert. Sind Sie sich sicher, dass Sie dieses Fenster schließen möchten?", "fenlaNex", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // das Hide wird aufgerufen um das Formular später wieder zu verwenden.
                        NavigateTo(new Uri("about:blank"), FormCloseType.ForceClose);
                        // NavigateTo has just set CloseReason to ForceClose, so the next close of
                        // this instance will not ask.
                        e.Cancel = true;
                        this.Hide();
                    }
                    else
                    {
                        // Abbruch des Schließvorganges
                        e.Cancel = true;
                    }
                    break;

                case FormCloseType.ForceClose:
                    // Ohne Nachfrage beim Nutzer schließen
                    NavigateTo(new Uri("about:blank"), FormCloseType.ForceClose);
                    e.Cancel = true;
                    this.Hide();
                    break;

                default:
                    // Any FormCloseType other than AskAndHide and ForceClose throws.
                    throw new NotImplementedException("FormCloseType " + CloseReason + " not implemented.");
            }
        }

        /// <summary>
        /// Fordert das asynchrone Schließen des Transform's an.
        /// Es ergibt sich die Besonderheit, dass ein Transform bereits "geschlossen" wurde, wenn das "Close"-Kommando gegeben wird.
        /// Dies ist dahingehend vorteilhaft, dass alle in "FormClosing" ausgelösten Vorgänge ungehindert fortfahren können.
        /// Durch die vorherige Überprüfung des Schließgrundes (es würden auch programmatische Gegebenheiten gelten) ist
        /// sichergestellt, dass wenn der Anwender einen Transform schließen will, er dies entweder muss, oder sich explizit dagegen entscheidet.
        /// </summary>
        /// <param name="closeType">Grund des Schließens</param>
        public void Close(FormCloseType closeType)
        {
            // The reason must be set before base.Close, because base.Close raises FormClosing,
            // which reads it.
            this.CloseReason = closeType;
            base.Close();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Tag counts the ticks. It goes null→0→1…→5, so there are six activation attempts, one
            // per second, and the seventh tick disables the timer.
            if (timer1.Tag == null || (int)timer1.Tag < 5)
            {
                this.Activate();
                this.BringToFront();
                this.Focus();
                timer1.Tag = timer1.Tag == null ? 0 : (int)timer1.Tag + 1;
            }
            else
            {
                timer1.Enabled = false;
            }
        }

        /// <summary>
        /// When the form is activated, the bring-to-front ticks are no longer needed.
        /// </summary>
        private void TransformForm_Activated(object sender, EventArgs e) => timer1.Enabled = false;

        private void showSourceToolStripMenuItem_Click(object sender, EventArgs e) => browser.ShowSourceCode();
        private void showDeveloperToolsToolStripMenuItem_Click(object sender, EventArgs e) => browser.ShowDeveloperTools();
        /// <summary>
        /// Double-clicking the status text shows or hides the developer menu, which the designer
        /// hides at start.
        /// </summary>
        private void toolStripStatusLabel1_DoubleClick(object sender, EventArgs e) => developerDropDown.Visible = !developerDropDown.Visible;

    }
}
