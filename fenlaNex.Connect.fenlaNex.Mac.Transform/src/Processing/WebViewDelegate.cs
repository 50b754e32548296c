/*
 * Navigation delegate shared by the main and second-tab web views; it reports loading state and
 * page titles back to the dialog controller. Navigations that would open a new window are
 * cancelled. Instead, the delegate serialises the page's #validate form with a jQuery-style call,
 * rebuilds the request with that body and shows it in the controller's second tab. After each
 * finished load it injects the embedded script and sets the tab title from the document title, or
 * to a PDF label for PDF documents.
 */
namespace fenlaNex.Connect.fenlaNex.Mac.Transform.Processing
{
    using Foundation;
    using WebKit;
    using System;

    public class WebViewDelegate : WKNavigationDelegate
    {
        private readonly TransformDialogWindowController windowController;

        private readonly string manipulateJs;

        public WebViewDelegate(TransformDialogWindowController windowController, string manipulateJs)
        {
            this.windowController = windowController;
            this.manipulateJs = manipulateJs;
        }

        public override void DecidePolicy(WKWebView webView, WKNavigationAction navigationAction, Action<WKNavigationActionPolicy> decisionHandler)
        {
            // A null TargetFrame marks a request for a new window, such as one made by
            // window.open.
            if (navigationAction.TargetFrame is null)
            {
                var javaScript = @"$('#validate').serialize()";
                webView.EvaluateJavaScript(javaScript, (NSObject result, NSError err) =>
                {
                    // If evaluation fails or yields null, no second tab is opened.
                    if (result != null)
                    {
                        string postBody1 = result.ToString();
                        // Replace renames every occurrence, so a body containing
                        // "BlankOrderAction" twice has both renamed.
                        if (postBody1.Contains("BlankOrderAction"))
                        {
                            postBody1 = postBody1.Replace("BlankOrderAction", "OrderAction");
                        }

                        // Keeps the original method, headers and URL, replaces the body with the
                        // serialised form and bypasses the local cache.
                        var req = navigationAction.Request;
                        var request = new NSMutableUrlRequest
                        {
                            HttpMethod = req.HttpMethod,
                            CachePolicy = NSUrlRequestCachePolicy.ReloadIgnoringLocalCacheData,
                            Headers = req.Headers,
                            Url = req.Url,
                            Body = NSData.FromString(postBody1)
                        };

                        // Overrides any copied Content-Length with the byte count of the new body.
                        request["Content-Length"] = request.Body.Length.ToString();

                        this.windowController.ShowInSecondTab(request);
                    }
                });
                // The decision is made synchronously, before the script result arrives, so the
                // new-window navigation is always cancelled.
                decisionHandler(WKNavigationActionPolicy.Cancel);
            }
            else
            {
                decisionHandler(WKNavigationActionPolicy.Allow);
            }
        }

        public override void DidStartProvisionalNavigation(WKWebView webView, WKNavigation navigation)
        {
            this.windowController.StateMessageLoading();
        }

        public override void DidFinishNavigation(WKWebView webView, WKNavigation navigation)
        {
            // Script injection is started before the title update, and neither waits for the
            // other's result.
            this.ManipulateForms(webView);
            this.UpdateNameAndStateForView(webView);
        }

        /// <summary>
        /// Manipulate webvie when page are finish loading.
        /// </summary>
        /// <param name="webView">WKWebView</param>
        private void ManipulateForms(WKWebView webView)
        {
            if (string.IsNullOrEmpty(this.manipulateJs))
            {
                return;
            }

            var javaScript = this.manipulateJs;
            webView.EvaluateJavaScript(javaScript, null);
        }

        /// <summary>
        /// Update the tab title.
        /// </summary>
        /// <param name="webView">WKWebView.</param>
        private void UpdateNameAndStateForView(WKWebView webView)
        {
            this.windowController.StateMessageFinishedLoading();

            var javaScriptTitle = "document.title";
            webView.EvaluateJavaScript(javaScriptTitle, (NSObject result, NSError err) =>
            {
                if (result != null)
                {
                    this.windowController.AdjustTitleText(result.ToString());
                }
            });

            var javaScriptContentType = "document.contentType";
            webView.EvaluateJavaScript(javaScriptContentType, (NSObject result, NSError err) =>
            {
                // For a PDF this sets the label "PDF-Anzeige". The title callback also runs, so
                // the label shown is whichever callback ran last.
                if (result != null && result.ToString().Equals("application/pdf"))
                {
                    this.windowController.AdjustTitleText("PDF-Anzeige");
                }
            });
        }
    }
}
