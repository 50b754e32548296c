/*
 * Maps page JavaScript alert and confirm calls onto the application's message dialogs. Alerts show
 * an info dialog and then complete, and confirms pass the user's yes or no answer back to the
 * page.
 */
namespace fenlaNex.Connect.fenlaNex.Mac.Transform.Processing
{
    using Foundation;
    using System;
    using WebKit;

    public class WebViewUiDelegate : WKUIDelegate
    {
        public override void RunJavaScriptAlertPanel(WKWebView webView, string message, WKFrameInfo frame, Action completionHandler)
        {
            MessageDialogHandler.ShowInfoDialog(message);
            // The completion handler has to be called so that the page script waiting on the alert
            // can continue.
            completionHandler();
        }

        public override void RunJavaScriptConfirmPanel(WKWebView webView, string message, WKFrameInfo frame, Action<bool> completionHandler)
        {
            if (MessageDialogHandler.ShowAskAndHideDialog(message))
            {
                completionHandler(true);
            }
            else
            {
                completionHandler(false);
            }
        }
    }
}
