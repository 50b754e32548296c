/*
 * Turns requests that the embedded web view makes to the custom "fenlanex" scheme into window
 * actions rather than page loads. The dialog controller creates one handler and passes itself in,
 * so every action targets that window. Only URLs with host "main" act. "close" closes the window
 * with BACK, "session-expired" shows an error and then closes it with BACK, and any other first
 * segment shows an unknown-URL error. Unparseable URLs, other hosts and a bare "main" with no path
 * are only logged.
 */
namespace fenlaNex.Connect.fenlaNex.Mac.Transform.Processing
{
    using log4net;
    using Foundation;
    using global::fenlaNex.Connect.fenlaNex.BL.Transform.Forms;
    using System;
    using WebKit;

    public class FenlaNexUrlSchemeHandler : NSObject, IWKUrlSchemeHandler
    {
        public static string FenlaNexScheme = "fenlanex";

        private static readonly ILog Log = LogManager.GetLogger(typeof(FenlaNexUrlSchemeHandler));

        private TransformDialogWindowController windowController;

        public FenlaNexUrlSchemeHandler(TransformDialogWindowController windowController)
        {
            this.windowController = windowController;
        }

        public void StartUrlSchemeTask(WKWebView webView, IWKUrlSchemeTask urlSchemeTask)
        {
            var url = urlSchemeTask.Request.Url;
            Log.Debug($"fenlaNex scheme event: {url}");
            if (Uri.TryCreate(url.ToString(), UriKind.Absolute, out var uri))
            {
                if (uri.Host.Equals("main", StringComparison.OrdinalIgnoreCase)
                    && uri.Segments.Length >= 2
                    && uri.Segments[0].Equals("/", StringComparison.OrdinalIgnoreCase))
                {
                    switch (uri.Segments[1])
                    {
                        case "close/":
                        case "close":
                            windowController.Close(FormCloseType.BACK);
                            break;

                        case "session-expired/":
                        case "session-expired":
                            MessageDialogHandler.ShowErrorDialog("Ihre Sitzung ist abgelaufen.");
                            windowController.Close(FormCloseType.BACK);
                            break;

                        default:
                            MessageDialogHandler.ShowErrorDialog("Unbekannte interne Url: " + url);
                            break;
                    }
                }
            }
        }

        public void StopUrlSchemeTask(WKWebView webView, IWKUrlSchemeTask urlSchemeTask)
        {
            // Empty by design
        }
    }
}
