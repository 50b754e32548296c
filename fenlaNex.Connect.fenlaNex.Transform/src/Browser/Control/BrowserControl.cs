using System;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using fenlaNex.Connect.Core;

namespace fenlaNex.Connect.fenlaNex.Transform.Processing.Browser.Control
{
    /// <summary>Raised for a navigation to fenlanex://…; set Continue to let it go on.</summary>
    public class FenlaNexSchemeEventArgs : EventArgs
    {
        public FenlaNexSchemeEventArgs(IRequest request)
        {
            Request = request;
        }

        public IRequest Request { get; }

        public bool Continue { get; set; } = true;
    }

    /// <summary>The page asks to close its window; Result tells whether it was closed.</summary>
    public class CloseEventArgs : EventArgs
    {
        public bool Result { get; set; }
    }

    /// <summary>A script dialog (alert or confirm) of the page; Success is the user's answer.</summary>
    public class JsDialogEventArgs : EventArgs
    {
        public JsDialogEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; }

        public bool Success { get; set; }
    }

    /// <summary>The page opens a pop-up; Result true blocks it, else it opens in WindowInfo or NewBrowser.</summary>
    public class BeforePopupEventArgs : EventArgs
    {
        public BeforePopupEventArgs(string targetUrl, IWindowInfo windowInfo)
        {
            TargetUrl = targetUrl;
            WindowInfo = windowInfo;
        }

        public string TargetUrl { get; }

        public IWindowInfo WindowInfo { get; }

        public bool NoJavascriptAccess { get; set; }

        public IWebBrowser NewBrowser { get; set; }

        public bool Result { get; set; }
    }

    /// <summary>
    /// The embedded browser of the order dialog: a ChromiumWebBrowser whose navigations to the fenlanex
    /// scheme are handed to FenlaNexSchemeCalled instead of being loaded. Text follows the page title.
    /// </summary>
    public class BrowserControl : UserControl
    {
        public const string FenlaNexScheme = "fenlanex";

        private readonly ChromiumWebBrowser browser;

        public BrowserControl(Uri uri, IPluginInvoker pluginInvoker)
        {
            PluginInvoker = pluginInvoker;
            browser = new ChromiumWebBrowser(null) { Dock = DockStyle.Fill, RequestHandler = new SchemeRequestHandler(this) };
            browser.AddressChanged += (_, e) => AddressChanged?.Invoke(this, e.Address);
            browser.TitleChanged += (_, e) => Text = e.Title;
            browser.LoadError += (_, e) => LoadError?.Invoke(this, e);
            browser.LoadingStateChanged += (_, e) => LoadingStateChanged?.Invoke(this, e);
            Controls.Add(browser);
            browser.Load(uri.ToString());
        }

        protected IPluginInvoker PluginInvoker { get; }

        public event EventHandler<string> AddressChanged;
        public event EventHandler<FenlaNexSchemeEventArgs> FenlaNexSchemeCalled;
        public event EventHandler<CloseEventArgs> Close;
        public event EventHandler<JsDialogEventArgs> Confirm;
        public event EventHandler<JsDialogEventArgs> Alert;
        public event EventHandler<BeforePopupEventArgs> BeforePopup;
        public event EventHandler<LoadErrorEventArgs> LoadError;
        public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;

        /// <summary>The page's browser (for reading its address and links).</summary>
        public ChromiumWebBrowser Browser => browser;

        public void NavigateTo(Uri uri) => browser.Load(uri.ToString());

        public void ShowSourceCode() => browser.ViewSource();

        public void ShowDeveloperTools() => browser.ShowDevTools();

        private class SchemeRequestHandler : CefSharp.Handler.RequestHandler
        {
            private readonly BrowserControl owner;

            public SchemeRequestHandler(BrowserControl owner)
            {
                this.owner = owner;
            }

            /// <summary>Cancels a fenlanex navigation unless a handler lets it continue.</summary>
            protected override bool OnBeforeBrowse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool userGesture, bool isRedirect)
            {
                if (!request.Url.StartsWith(FenlaNexScheme + ":", StringComparison.OrdinalIgnoreCase))
                    return false;
                var args = new FenlaNexSchemeEventArgs(request);
                owner.FenlaNexSchemeCalled?.Invoke(owner, args);
                return !args.Continue;
            }
        }
    }
}
