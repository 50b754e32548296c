/*
 * Hosts the order form in a window whose tab view holds a WKWebView in its first tab; a second tab
 * is created on demand for content opened as a new window. AwakeFromNib loads the embedded script,
 * builds the shared web view configuration with the fenlanex scheme handler, and installs the
 * close, will-close and resize handlers. WindowDidLoad then builds a hidden find overlay and a
 * key-down monitor that shows it. Callers load pages through NavigateTo, which clears matching
 * cookies, drops the second tab and loads the URI. WebViewDelegate and FenlaNexUrlSchemeHandler
 * report back through the status, title, tab and Close methods.
 */
namespace fenlaNex.Connect.fenlaNex.Mac.Transform.Processing
{
    using AppKit;
    using CoreGraphics;
    using Foundation;
    using global::fenlaNex.Connect.fenlaNex.BL.Mac;
    using global::fenlaNex.Connect.fenlaNex.BL.Transform.Forms;
    using System;
    using System.Linq;
    using System.Reflection;
    using WebKit;

    [Register("TransformDialogWindowController")]
    public class TransformDialogWindowController : NSWindowController
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(TransformDialogWindowController));

        /// <summary>
        /// click on Ok Button of strucutred transform OrderView.
        /// </summary>
        public bool OKClicked = false;

        public EventHandler LocationChanged;

        public EventHandler SizeChanged;

        public event EventHandler OnLoadDone;

        public event EventHandler OnClose;

        /// <summary>
        /// Read by WindowShouldClose and overwritten by NavigateTo and Close. It starts as CANCEL,
        /// so a plain click on the close button asks the user for confirmation.
        /// </summary>
        public FormCloseType CloseReason = FormCloseType.CANCEL;

        public global::fenlaNex.Connect.Core.IPluginInvoker Invoker { get; set; }

        /// <summary>
        /// Target of the next RequestUrl call, and the host that ClearCookies matches records
        /// against.
        /// </summary>
        public Uri DestinationUri { get; set; }

        private WKWebView wkWebView;

        /// <summary>
        /// Stays empty if the embedded resource cannot be read. Each WebViewDelegate receives the
        /// string that is current when the delegate is constructed.
        /// </summary>
        private string manipulateJs = string.Empty;

        /// <summary>
        /// Window height minus tab view height at creation, kept so that ResizeWebView preserves
        /// the space around the tab view.
        /// </summary>
        private nfloat heightOffset;

        private bool isControlKeyDown = false;

        private NSView webSearchOverlay;

        private NSTextField webSearchTextField;

        /// <summary>
        /// Shared by the main web view and every second-tab web view, so all of them use the same
        /// scheme handler, preferences and content controller.
        /// </summary>
        private WKWebViewConfiguration globalWebViewConfiguration;

        /// <summary>
        /// Token returned by AddLocalMonitorForEventsMatchingMask. Null means no monitor is
        /// installed, which ShowWindow checks to reinstall one after WillClose removed it.
        /// </summary>
        private NSObject keyEventMonitor;

        public TransformDialogWindowController(IntPtr handle)
            : base(handle)
        {
        }

        [Export("initWithCoder:")]
        public TransformDialogWindowController(NSCoder coder)
            : base(coder)
        {
        }

        /// <summary>
        /// Loads the nib named TransformDialogWindow.
        /// </summary>
        public TransformDialogWindowController()
            : base("TransformDialogWindow")
        {
        }

        [Outlet]
        private NSTextField lbl_statusLabel { get; set; }

        [Outlet]
        private NSTabView tab_view { get; set; }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            // The script must be loaded before InitWebView, because the first WebViewDelegate
            // receives the string at construction and never sees later changes.
            LoadManipulateJs();
            InitWebView();

            this.Window.WindowShouldClose = (sender) =>
            {
                switch (this.CloseReason)
                {
                    // Case order matters. The first CANCEL case shows the question and wins if the
                    // user answers yes; a no falls through to the next CANCEL case, which vetoes
                    // the close.
                    case FormCloseType.CANCEL when MessageDialogHandler.ShowAskAndHideDialog("Ihr Auftrag wird nicht gespeichert. Sind Sie sich sicher, dass Sie dieses Fenster schließen möchten?"):
                        // NavigateTo also sets CloseReason to BACK, so a further close attempt
                        // does not ask again. Because about:blank has no host, its cookie clearing
                        // removes nothing.
                        this.NavigateTo(new Uri("about:blank"), FormCloseType.BACK);
                        return true;

                    case FormCloseType.CANCEL:
                        return false;

                    case FormCloseType.BACK:
                        this.NavigateTo(new Uri("about:blank"), FormCloseType.BACK);
                        return true;

                    default:
                        // Any other FormCloseType throws from inside the close callback.
                        throw new NotImplementedException($"FormCloseType {this.CloseReason} not implemented.");
                }
            };
            this.Window.WillClose += (sender, e) =>
            {
                // Removing the monitor and setting it to null lets ShowWindow add a fresh one if
                // this controller's window is shown again.
                if (this.keyEventMonitor != null)
                {
                    NSEvent.RemoveMonitor(this.keyEventMonitor);
                    this.keyEventMonitor = null;
                }

                this.OnClose?.Invoke(sender, e);
            };
            this.Window.DidResize += (sender, e) =>
            {
                this.ResizeWebView();
            };
        }

        public override void WindowDidLoad()
        {
            // OnLoadDone is raised before the base call and before the overlay and key monitor
            // exist.
            this.OnLoadDone?.Invoke(this, EventArgs.Empty);
            base.WindowDidLoad();

            // The overlay reads wkWebView's width, which exists only after AwakeFromNib, so the
            // overlay is built here.
            this.CreateWebSearchOverlay();
            // Search keyevent
            this.keyEventMonitor = NSEvent.AddLocalMonitorForEventsMatchingMask(NSEventMask.KeyDown, KeyEventMonitor);
        }

        public override void ShowWindow(NSObject sender)
        {
            base.ShowWindow(sender);
            // Needs the overlay, so no monitor is added before WindowDidLoad has built it; after a
            // close, this restores the monitor that WillClose removed.
            if (this.keyEventMonitor == null && this.webSearchOverlay != null)
            {
                this.keyEventMonitor = NSEvent.AddLocalMonitorForEventsMatchingMask(NSEventMask.KeyDown, KeyEventMonitor);
            }
        }

        private void CreateWebSearchOverlay()
        {
            // Pinned near the right edge. With a 1000-point-wide web view, the 230-wide box starts
            // at x 760 and leaves 10 points on the right. MinXMargin lets the left margin stretch,
            // so the box stays at the right on resize.
            this.webSearchOverlay = new NSView(new CGRect(this.wkWebView.Frame.Size.Width - 240, 3, 230, 45));
            this.webSearchOverlay.DrawPageBorder(new CGSize(5, 5));
            this.webSearchOverlay.WantsLayer = true;
            this.webSearchOverlay.Layer.BackgroundColor = NSColor.LightGray.CGColor;
            this.webSearchOverlay.Layer.BorderColor = NSColor.Gray.CGColor;
            this.webSearchOverlay.Layer.BorderWidth = 1;
            this.webSearchOverlay.Layer.CornerRadius = 5;
            this.webSearchOverlay.AutoresizesSubviews = true;
            this.webSearchOverlay.AutoresizingMask = NSViewResizingMask.MinXMargin | NSViewResizingMask.MaxYMargin;

            this.webSearchTextField = new NSTextField(new CGRect(10, 10, 160, 25));
            this.webSearchTextField.PlaceholderAttributedString = new NSAttributedString("Seite durchsuchen ...", null, NSColor.White);
            this.webSearchTextField.WantsLayer = true;
            this.webSearchTextField.Layer.BorderColor = NSColor.Gray.CGColor;
            this.webSearchTextField.Layer.BorderWidth = 1;
            this.webSearchTextField.Layer.CornerRadius = 5;
            this.webSearchTextField.TextColor = NSColor.White;
            this.webSearchTextField.BackgroundColor = NSColor.LightGray;
            // Starts hidden and is not yet in any view; KeyEventMonitor adds it to the web view
            // when it is shown.
            this.webSearchOverlay.Hidden = true;

            NSButton btnSearch = new NSButton();
            btnSearch.Enabled = true;
            btnSearch.Bordered = false;
            btnSearch.Image = NSImage.ImageNamed(NSImageName.RevealFreestandingTemplate);
            btnSearch.ImagePosition = NSCellImagePosition.ImageOnly;
            btnSearch.Frame = new CGRect(180, 10, 25, 25);
            btnSearch.ImageScaling = NSImageScale.ProportionallyUpOrDown;
            btnSearch.Activated += (sender, _) => { this.btn_webSearchClicked(sender as NSButton); };

            NSButton closeButton = new NSButton();
            closeButton.Enabled = true;
            closeButton.Bordered = false;
            closeButton.Image = NSImage.ImageNamed(NSImageName.StopProgressFreestandingTemplate);
            closeButton.ImagePosition = NSCellImagePosition.ImageOnly;
            closeButton.Frame = new CGRect(205, 20, 25, 25);
            closeButton.Activated += (sender, _) => { this.closeWebSearchOverlayClicked(sender as NSButton); };

            this.webSearchOverlay.AddSubview(this.webSearchTextField);
            this.webSearchOverlay.AddSubview(btnSearch);
            this.webSearchOverlay.AddSubview(closeButton);
        }

        /// <summary>
        /// Throws on null. Otherwise it stores the target, removes cookies for its host, resets the
        /// tabs, starts the load and finally records how the next close should behave.
        /// </summary>
        public void NavigateTo(Uri uri, FormCloseType closeType)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }

            Log.Debug("Navigate to " + uri.ToString());
            this.DestinationUri = uri;
            this.ClearCookies();
            this.RequestUrl();
            this.CloseReason = closeType;
        }

        public void Close(FormCloseType closeType)
        {
            this.CloseReason = closeType;
            // Sets the reason before closing so that WindowShouldClose sees it; with CANCEL the
            // user can still veto the close.
            this.Window.Close();
        }

        public void StateMessageLoading()
        {
            this.lbl_statusLabel.StringValue = "lade...";
            // The tab label shows a waiting text until the page title arrives through
            // AdjustTitleText.
            this.AdjustTitleText("Bitte warten...");
        }

        public void StateMessageFinishedLoading()
        {
            this.lbl_statusLabel.StringValue = "bereit.";
        }

        public void AdjustTitleText(string text)
        {
            // Labels the selected tab, which after ShowInSecondTab is the second one.
            var tabItem = this.tab_view.Selected;
            tabItem.Label = text ?? string.Empty;
        }

        /// <summary>
        /// Reuses an existing second tab by replacing its view, or adds a new tab. The new web view
        /// gets its own delegates but the shared configuration, and the tab is selected before the
        /// request loads.
        /// </summary>
        public void ShowInSecondTab(NSMutableUrlRequest request)
        {
            var frame = this.tab_view.Frame;
            var newWebView = new WKWebView(frame, this.globalWebViewConfiguration)
            {
                NavigationDelegate = new WebViewDelegate(this, this.manipulateJs),
                UIDelegate = new WebViewUiDelegate()
            };

            NSTabViewItem tabViewItem;
            if (this.tab_view.Items.Length > 1)
            {
                tabViewItem = this.tab_view.Items[1];
                tabViewItem.View = newWebView;
            }
            else
            {
                tabViewItem = new NSTabViewItem
                {
                    View = newWebView
                };
                this.tab_view.Add(tabViewItem);
            }

            this.tab_view.Select(tabViewItem);
            newWebView.LoadRequest(request);
        }

        /// <summary>
        /// Close Searchoverlay.
        /// </summary>
        /// <param name="sender"></param>
        private void closeWebSearchOverlayClicked(NSObject sender)
        {
            this.webSearchOverlay.Hidden = true;
        }

        /// <summary>
        /// Load js injection file for webview.
        /// </summary>
        private void LoadManipulateJs()
        {
            try
            {
                var currentAssembly = typeof(TransformDialogWindowController).Assembly;
                // If the resource is missing, the stream is null and the StreamReader constructor
                // throws. The catch then leaves manipulateJs empty, which turns off form
                // manipulation in WebViewDelegate.
                var stream = currentAssembly.GetManifestResourceStream("fenlaNex.Connect.fenlaNex.Mac.Resources.manipulate.js");

                using (var streamReader = new System.IO.StreamReader(stream))
                {
                    this.manipulateJs = streamReader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error loading js file embedded web view!", ex);
            }
        }

        /// <summary>
        /// Initial web view creation.
        /// </summary>
        private void InitWebView()
        {
            this.lbl_statusLabel.StringValue = string.Empty;
            var frame = this.tab_view.Frame;

            // Enables the developer extras preference through key-value coding for every web view
            // built from this configuration.
            var devToolEnabled = true;
            var contentController = new WKUserContentController();
            var schemeHandler = new FenlaNexUrlSchemeHandler(this);
            this.globalWebViewConfiguration = new WKWebViewConfiguration();
            // The scheme handler is registered before any web view is created from the
            // configuration.
            this.globalWebViewConfiguration.SetUrlSchemeHandler(schemeHandler, FenlaNexUrlSchemeHandler.FenlaNexScheme);
            this.globalWebViewConfiguration.Preferences.SetValueForKey(NSObject.FromObject(devToolEnabled), new NSString("developerExtrasEnabled"));
            this.globalWebViewConfiguration.Preferences.JavaScriptEnabled = true;
            // Lets scripts open windows. Such navigations arrive without a target frame, and
            // WebViewDelegate redirects them into the second tab.
            this.globalWebViewConfiguration.Preferences.JavaScriptCanOpenWindowsAutomatically = true;
            this.globalWebViewConfiguration.UserContentController = contentController;

            this.wkWebView = new WKWebView(frame, this.globalWebViewConfiguration)
            {
                NavigationDelegate = new WebViewDelegate(this, this.manipulateJs),
                UIDelegate = new WebViewUiDelegate(),
                AllowsBackForwardNavigationGestures = true
            };

            // Measured once, before any resize, from the window and tab view frames.
            this.heightOffset = this.Window.Frame.Height - frame.Height;

            var webTabViewItem = new NSTabViewItem()
            {
                View = this.wkWebView
            };

            this.tab_view.Add(webTabViewItem);
        }

        private void RequestUrl()
        {
            // Returns to the first tab and removes the second one, so each navigation leaves only
            // the main web view.
            if (this.tab_view.Items.Count() > 1)
            {
                this.tab_view.Select(this.tab_view.Items.First());
                this.tab_view.Remove(this.tab_view.Items[1]);
            }

            if (this.DestinationUri != null)
            {
                // A null DestinationUri skips loading but still removes the second tab.
                NSUrlRequest urlReq = new NSUrlRequest(this.DestinationUri);
                this.wkWebView.LoadRequest(urlReq);
            }
        }

        private void ResizeWebView()
        {
            CGSize newWebViewSize = this.Window.Frame.Size;
            newWebViewSize.Height -= this.heightOffset;
            // Example: a 1000x700 window with a heightOffset of 60 gives a tab view of 1020x640.
            newWebViewSize.Width += 20;
            this.tab_view.SetFrameSize(newWebViewSize);
        }

        private void ClearCookies()
        {
            Log.Debug($"Clear cookies for {this.DestinationUri}");
            var dataTypes = new NSSet<NSString>(WKWebsiteDataType.Cookies);

            // Runs asynchronously, and the callback reads DestinationUri when it fires, not when
            // ClearCookies was called.
            WKWebsiteDataStore.DefaultDataStore.FetchDataRecordsOfTypes(dataTypes, records =>
            {
                for (nuint i = 0; i < records.Count; i++)
                {
                    var record = records.GetItem<WKWebsiteDataRecord>(i);
                    // Matches records whose display name is the destination host or a parent domain of it.
                    var host = this.DestinationUri.Host;
                    // Example: host shop.example.com removes records named shop.example.com or
                    // example.com, but not hop.example.com or other.com. An empty host, as with
                    // about:blank, matches nothing.
                    if (!string.IsNullOrEmpty(host) && (host == record.DisplayName || host.EndsWith("." + record.DisplayName)))
                    {
                        WKWebsiteDataStore.DefaultDataStore.RemoveDataOfTypes(record.DataTypes, new WKWebsiteDataRecord[] { record }, () =>
                        {
                            Log.Debug("deleted Cookie: " + record.DisplayName);
                        });
                    }
                }
            });
        }

        [Action("btn_webSearchClicked:")]
        private void btn_webSearchClicked(NSObject sender)
        {
            // Searches case-insensitively in the main web view only; the result callback ignores
            // the outcome.
            this.wkWebView.Find(this.webSearchTextField.StringValue, new WKFindConfiguration() { CaseSensitive = false }, findResult => { });
        }

        private void ReleaseDesignerOutlets()
        {
            if (this.lbl_statusLabel != null)
            {
                this.lbl_statusLabel.Dispose();
                this.lbl_statusLabel = null;
            }

            if (this.tab_view != null)
            {
                this.tab_view.Dispose();
                this.tab_view = null;
            }
        }

        /// <summary>
        /// Key Event monitor method.
        /// </summary>
        /// <param name="e">NSEvent</param>
        /// <returns>NSEvent</returns>
        private NSEvent KeyEventMonitor(NSEvent e)
        {
            // The modifier flags must equal one of three exact values and must not equal a fourth,
            // so any extra modifier bit makes the comparison fail.
            this.isControlKeyDown = ((long)e.ModifierFlags == 262144 || (long)e.ModifierFlags == 1048576 || (long)e.ModifierFlags == 262401) && (int)e.ModifierFlags != 1048840;
            if (this.isControlKeyDown && e.KeyCode == 3)
            {
                // Acts only while the overlay is hidden, so repeating the shortcut keeps the typed
                // text. Each time the overlay opens, the text is cleared and the overlay is
                // attached to the main web view.
                if (this.webSearchOverlay.Hidden)
                {
                    this.webSearchTextField.StringValue = "";
                    this.wkWebView.AddSubview(this.webSearchOverlay);
                    this.webSearchOverlay.Hidden = false;
                }
            }

            // Returns the event unchanged, so every key press still reaches the window, including
            // the shortcut itself.
            return e;
        }
    }
}
