// Stand-in for CefSharp / CefSharp.WinForms (Chromium Embedded Framework for .NET), which is not served and
// would not run under Mono: the members the fenlaNex order dialog uses. ChromiumWebBrowser loads a page
// over HTTP (with a shared cookie store), shows its title, text and links, follows a clicked link, and
// asks its RequestHandler before every navigation, so that a link to another scheme (fenlanex://…) reaches
// the handler; a navigation the handler cancels ends in LoadError with CefErrorCode.Aborted, as in CEF.
// There is no JavaScript, so no script dialogs and no pop-ups.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CefSharp
{
    public interface IWebBrowser
    {
        string Address { get; }
        void Load(string url);
    }

    public interface IBrowser { }

    public interface IFrame { }

    public interface IRequest
    {
        string Url { get; }
    }

    public interface IWindowInfo
    {
        void SetAsChild(IntPtr parentHandle);
    }

    public interface IRequestHandler
    {
        /// <summary>Return true to cancel the navigation.</summary>
        bool OnBeforeBrowse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool userGesture, bool isRedirect);
    }

    public interface ICookieManager
    {
        /// <summary>Deletes the cookies of url (all cookies when url is empty) named name (all when empty).</summary>
        Task<int> DeleteCookiesAsync(string url = null, string name = null);
    }

    public enum CefErrorCode
    {
        None = 0,
        Failed = -2,
        Aborted = -3,
        ConnectionRefused = -102,
        NameNotResolved = -105,
        UnknownUrlScheme = -302
    }

    public class LoadingStateChangedEventArgs : EventArgs
    {
        public LoadingStateChangedEventArgs(IBrowser browser, bool canGoBack, bool canGoForward, bool isLoading)
        {
            Browser = browser;
            CanGoBack = canGoBack;
            CanGoForward = canGoForward;
            IsLoading = isLoading;
        }

        public IBrowser Browser { get; }
        public bool CanGoBack { get; }
        public bool CanGoForward { get; }
        public bool IsLoading { get; }
    }

    public class LoadErrorEventArgs : EventArgs
    {
        public LoadErrorEventArgs(IBrowser browser, IFrame frame, CefErrorCode errorCode, string errorText, string failedUrl)
        {
            Browser = browser;
            Frame = frame;
            ErrorCode = errorCode;
            ErrorText = errorText;
            FailedUrl = failedUrl;
        }

        public IBrowser Browser { get; }
        public IFrame Frame { get; }
        public CefErrorCode ErrorCode { get; }
        public string ErrorText { get; }
        public string FailedUrl { get; }
    }

    public class AddressChangedEventArgs : EventArgs
    {
        public AddressChangedEventArgs(IBrowser browser, string address)
        {
            Browser = browser;
            Address = address;
        }

        public IBrowser Browser { get; }
        public string Address { get; }
    }

    public class TitleChangedEventArgs : EventArgs
    {
        public TitleChangedEventArgs(string title)
        {
            Title = title;
        }

        public string Title { get; }
    }

    public static class Cef
    {
        private static readonly CookieManager GlobalCookieManager = new CookieManager();

        public static ICookieManager GetGlobalCookieManager() => GlobalCookieManager;

        internal static CookieContainer Cookies => GlobalCookieManager.Container;

        private class CookieManager : ICookieManager
        {
            public readonly CookieContainer Container = new CookieContainer();

            public Task<int> DeleteCookiesAsync(string url = null, string name = null)
            {
                int count = 0;
                lock (Container)
                {
                    // CookieContainer cannot list all domains, so without a url only the cookies of the
                    // pages visited in this process (kept in Visited) are found.
                    IEnumerable<Uri> uris = string.IsNullOrEmpty(url) ? Visited.ToList() : new[] { new Uri(url) };
                    foreach (Uri uri in uris)
                        foreach (Cookie cookie in Container.GetCookies(uri))
                            if (string.IsNullOrEmpty(name) || cookie.Name == name)
                            {
                                cookie.Expired = true;
                                count++;
                            }
                }
                return Task.FromResult(count);
            }
        }

        internal static readonly HashSet<Uri> Visited = new HashSet<Uri>();
    }

    namespace Handler
    {
        /// <summary>Base class for request handlers; override OnBeforeBrowse.</summary>
        public class RequestHandler : IRequestHandler
        {
            bool IRequestHandler.OnBeforeBrowse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool userGesture, bool isRedirect)
                => OnBeforeBrowse(chromiumWebBrowser, browser, frame, request, userGesture, isRedirect);

            protected virtual bool OnBeforeBrowse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool userGesture, bool isRedirect) => false;
        }
    }

    namespace WinForms
    {
        /// <summary>Shows a page as its title, text lines and links; a click on a link navigates.</summary>
        public class ChromiumWebBrowser : Control, IWebBrowser
        {
            private static readonly HttpClient Http = new HttpClient(new HttpClientHandler { CookieContainer = Cef.Cookies, UseCookies = true });

            private readonly FlowLayoutPanel page = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };

            private string source = "";

            public ChromiumWebBrowser(string address)
            {
                Controls.Add(page);
                if (!string.IsNullOrEmpty(address))
                    Load(address);
            }

            public string Address { get; private set; }

            public IRequestHandler RequestHandler { get; set; }

            public event EventHandler<AddressChangedEventArgs> AddressChanged;
            public event EventHandler<TitleChangedEventArgs> TitleChanged;
            public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;
            public event EventHandler<LoadErrorEventArgs> LoadError;

            /// <summary>The links of the page shown, in page order (what a click would follow).</summary>
            public IList<string> Links { get; } = new List<string>();

            public void Load(string url) => Navigate(url, false);

            private class Request : IRequest
            {
                public string Url { get; set; }
            }

            private async void Navigate(string url, bool userGesture)
            {
                Uri target = Address != null && Uri.TryCreate(new Uri(Address), url, out Uri resolved) ? resolved : new Uri(url);
                if (RequestHandler?.OnBeforeBrowse(this, null, null, new Request { Url = target.AbsoluteUri }, userGesture, false) == true)
                {
                    LoadError?.Invoke(this, new LoadErrorEventArgs(null, null, CefErrorCode.Aborted, "ERR_ABORTED", target.AbsoluteUri));
                    return;
                }
                if (target.AbsoluteUri == "about:blank")
                {
                    Show(target, "", "");
                    return;
                }
                if (target.Scheme != Uri.UriSchemeHttp && target.Scheme != Uri.UriSchemeHttps)
                {
                    LoadError?.Invoke(this, new LoadErrorEventArgs(null, null, CefErrorCode.UnknownUrlScheme, "ERR_UNKNOWN_URL_SCHEME", target.AbsoluteUri));
                    return;
                }
                LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(null, false, false, true));
                try
                {
                    // Continues on the UI thread (the WinForms synchronization context of the caller).
                    using (HttpResponseMessage response = await Http.GetAsync(target))
                    {
                        string html = await response.Content.ReadAsStringAsync();
                        lock (Cef.Cookies) Cef.Visited.Add(new Uri(target.GetLeftPart(UriPartial.Authority)));
                        Show(response.RequestMessage.RequestUri, html, Regex.Match(html, "<title>(.*?)</title>", RegexOptions.Singleline | RegexOptions.IgnoreCase).Groups[1].Value);
                    }
                }
                catch (Exception exception)
                {
                    LoadError?.Invoke(this, new LoadErrorEventArgs(null, null, exception is HttpRequestException ? CefErrorCode.ConnectionRefused : CefErrorCode.Failed, exception.GetBaseException().Message, target.AbsoluteUri));
                }
                LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(null, false, false, false));
            }

            private void Show(Uri address, string html, string title)
            {
                source = html;
                Address = address.AbsoluteUri;
                AddressChanged?.Invoke(this, new AddressChangedEventArgs(null, Address));
                TitleChanged?.Invoke(this, new TitleChangedEventArgs(WebUtility.HtmlDecode(title)));
                page.Controls.Clear();
                Links.Clear();
                string body = Regex.Replace(html, "<head.*?</head>|<script.*?</script>|<style.*?</style>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                // One line per block element; within a line, <a href> becomes a link area.
                foreach (string block in Regex.Split(body, "<(?:p|h[1-6]|div|li|br|tr)\\b[^>]*>", RegexOptions.IgnoreCase))
                {
                    var line = new LinkLabel { AutoSize = true, Margin = new Padding(6), MaximumSize = new Size(Math.Max(200, Width - 30), 0) };
                    string text = "";
                    foreach (Match part in Regex.Matches(block, "<a\\s[^>]*href=\"([^\"]*)\"[^>]*>(.*?)</a>|<[^>]*>|[^<]+", RegexOptions.Singleline | RegexOptions.IgnoreCase))
                    {
                        if (part.Groups[1].Success)
                        {
                            string linkText = WebUtility.HtmlDecode(Regex.Replace(part.Groups[2].Value, "<[^>]*>", ""));
                            string href = WebUtility.HtmlDecode(part.Groups[1].Value);
                            line.Links.Add(text.Length, linkText.Length, href);
                            Links.Add(href);
                            text += linkText;
                        }
                        else if (!part.Value.StartsWith("<"))
                            text += WebUtility.HtmlDecode(Regex.Replace(part.Value, "\\s+", " "));
                    }
                    if (text.Trim().Length == 0) continue;
                    line.Text = text;
                    line.LinkClicked += (_, e) => Navigate((string)e.Link.LinkData, true);
                    page.Controls.Add(line);
                }
            }

            /// <summary>Shows the HTML of the page in a window.</summary>
            public void ViewSource()
            {
                var window = new Form { Text = "Quelltext - " + Address, Width = 800, Height = 600 };
                window.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = source });
                window.Show();
            }

            /// <summary>The stand-in has no developer tools; it shows the address and the links of the page.</summary>
            public void ShowDevTools()
            {
                MessageBox.Show("Adresse: " + Address + Environment.NewLine + "Links:" + Environment.NewLine + string.Join(Environment.NewLine, Links), "Entwicklertools");
            }
        }
    }
}
