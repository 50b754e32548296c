/*
 * Finds and selects a browser tab through the Windows accessibility API (oleacc).
 * ActivateByTabsUrl gets the window's IAccessible root, and FindTab walks the tree depth first.
 * The first page tab whose value or name contains the URL receives its default action.
 */
using System;
using Accessibility;

namespace fenlaNex.Connect.Jalrefen.Transform
{
    /// <summary>
    /// Selects a tab of an Internet Explorer window through the window's accessibility tree: the
    /// page tab whose name or value holds the URL gets its default action, which is "switch to".
    /// </summary>
    internal class TabActivator
    {
        private const uint ObjIdWindow = 0;
        private const int RoleSystemPageTab = 0x25;
        private static Guid IAccessibleGuid = new Guid("618736E0-3C3D-11CF-810C-00AA00389B71");

        private readonly IntPtr hwnd;

        public TabActivator(IntPtr hwnd)
        {
            this.hwnd = hwnd;
        }

        public void ActivateByTabsUrl(string url)
        {
            // A nonzero HRESULT means no accessible object was returned. Nothing happens then,
            // just as when no tab matches.
            if (NativeMethods.AccessibleObjectFromWindow(hwnd, ObjIdWindow, ref IAccessibleGuid, out var window) == 0)
            {
                // Child id 0 addresses the tab object itself.
                FindTab((IAccessible)window, url)?.accDoDefaultAction(0);
            }
        }

        private static IAccessible FindTab(IAccessible parent, string url)
        {
            // AccessibleChildren may return fewer children than accChildCount, so only the first
            // obtained entries are read.
            var children = new object[parent.accChildCount];
            NativeMethods.AccessibleChildren(parent, 0, children.Length, children, out var obtained);
            for (var i = 0; i < obtained; i++)
            {
                // Simple elements come back as child ids rather than objects and are skipped.
                if (!(children[i] is IAccessible child))
                {
                    continue;
                }
                if (child.get_accRole(0) is int role && role == RoleSystemPageTab
                    && ((child.get_accValue(0) as string)?.Contains(url) == true || (child.get_accName(0) as string)?.Contains(url) == true))
                {
                    return child;
                }
                var found = FindTab(child, url);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
