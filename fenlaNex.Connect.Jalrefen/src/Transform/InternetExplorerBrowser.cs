/*
 * Opens a URL in Internet Explorer and, on request, reuses an open IE tab whose URL has the same
 * Customer and Username query values. HandleUrl tries OpenUrlInSameTab only when same-tab opening
 * is asked for, and falls back to the base browser launch when that returns false.
 * OpenUrlInSameTab walks the shell windows and compares each IE window's URL with the target
 * through CustomerAndUsernameEqual, which parses queries with GetUrlQueryParts. It then navigates
 * the matching tab, or opens a new tab in the first IE window, and brings that window to the
 * front.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace fenlaNex.Connect.Jalrefen.Transform
{
    public class InternetExplorerBrowser : Browser
    {
        private const string CustomerKey = "Customer";
        private const string UsernameKey = "Username";

        public InternetExplorerBrowser(string key, string name, string exePath) : base(key, name, exePath, true)
        {

        }

        /// <summary>
        /// When openInSameTab is false, no IE window is searched. When the search finds no IE
        /// window at all, it returns false and the base launch runs.
        /// </summary>
        public override void HandleUrl(string url, bool openInSameTab = false )
        {
            if (!(openInSameTab && OpenUrlInSameTab(url)))
                base.HandleUrl(url, openInSameTab);
        }


        private bool OpenUrlInSameTab(string url)
        {
            bool foundTab = false;
            string tabUrlOpened = "";

            SHDocVw.InternetExplorer tabFound = null;                   // the tab with the same customer and user we have found
            SHDocVw.ShellWindows iExplorerWindows = new SHDocVw.ShellWindows();

            foreach (SHDocVw.InternetExplorer ie in iExplorerWindows)
            {
                if (Path.GetFileNameWithoutExtension(ie.FullName).ToLower() != "iexplore")
                    continue;

                // The first IE window seen stays the target until a matching tab replaces it, so
                // an unmatched URL lands in that window.
                if (!foundTab)
                {
                    tabFound = ie;
                }

                // If url is not absolute, no window can match, so the first IE window gets it in a
                // new tab.
                if (!Uri.TryCreate(ie.LocationURL, UriKind.Absolute, out Uri uri1) ||
                     !Uri.TryCreate(url, UriKind.Absolute, out Uri uri2))
                    continue;

                if (CustomerAndUsernameEqual(uri1, uri2))
                {
                    // This is the tab's URL before navigation, and it is what ActivateByTabsUrl
                    // receives below, not the new url.
                    tabUrlOpened = ie.LocationURL;
                    tabFound = ie;
                    foundTab = true;
                    break;
                }
            }

            // No iexplore window is open, so HandleUrl falls back to launching the browser.
            if (tabFound == null)
                return false;


            if (tabFound != null && !foundTab)
            {    // the first URL
                // Open it in new TAB

                object flags = BrowserNavConstants.NavOpenInNewTab;
                tabFound.Navigate2(url, ref flags, Type.Missing, Type.Missing, Type.Missing);
            }
            else
            {
                // next URLs
                tabFound.Navigate2(url, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                TabActivator tabActivator = new TabActivator(new IntPtr(tabFound.HWND));
                tabActivator.ActivateByTabsUrl(tabUrlOpened);
            }


            tabFound.Visible = true;
            // A zero handle is not passed to ForceWindowToForeground.
            if (tabFound.HWND > 0)
                ForceWindowToForeground(new IntPtr(tabFound.HWND));

            return true;
        }



        /// <summary>
        /// Example: "?Customer=7&amp;Username=a&amp;Customer=9&amp;x" gives Customer=7 and
        /// Username=a. Parts without '=' are dropped, a repeated key keeps its first value, and
        /// "a=b=c" yields b. Keys are case-sensitive, and values stay escaped as in Uri.Query.
        /// </summary>
        private static Dictionary<string, string> GetUrlQueryParts(Uri uri)
        {
            string query = uri.Query;
            if (query.StartsWith("?", StringComparison.OrdinalIgnoreCase))
                query = query.Substring(1);

            return query.Split('&').Select(q => q.Split('='))
                .Where(p => p.Length > 1)
                .GroupBy(p => p[0])
                .ToDictionary(k => k.Key, v => v.First()[1]);
        }

        /// <summary>
        /// True only when both URLs carry both keys and both values match by ordinal comparison. A
        /// URL that lacks either key never matches.
        /// </summary>
        private static bool CustomerAndUsernameEqual(Uri uri1, Uri uri2)
        {
            var uri1QueryParts = GetUrlQueryParts(uri1);
            if (uri1QueryParts.ContainsKey(CustomerKey) && uri1QueryParts.ContainsKey(UsernameKey))

            {
                var uri2QueryParts = GetUrlQueryParts(uri2);
                if (uri2QueryParts.ContainsKey(CustomerKey) && uri2QueryParts.ContainsKey(UsernameKey))
                {
                    return uri1QueryParts[CustomerKey] == uri2QueryParts[CustomerKey] && uri1QueryParts[UsernameKey] == uri2QueryParts[UsernameKey];
                }
            }

            return false;
        }
    }
}
