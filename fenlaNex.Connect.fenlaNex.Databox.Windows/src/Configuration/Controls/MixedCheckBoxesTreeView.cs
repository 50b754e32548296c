using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace fenlaNex.Connect.fenlaNex.Databox.Windows.Standalone.Configuration.Controls
{
    /// <summary>
    /// TreeView whose check boxes belong to the child nodes only; the root nodes carry none. On
    /// Windows the check box of a root node is removed when the node is inserted; under Mono (no
    /// native tree control) it stays visible, but the user cannot change it on either.
    /// </summary>
    public class MixedCheckBoxesTreeView : TreeView
    {
        private const int TVIF_STATE = 0x8;
        private const int TVIS_STATEIMAGEMASK = 0xF000;
        private const int TVM_INSERTITEMW = 0x1100 + 50;
        private const int TVM_SETITEMW = 0x1100 + 63;
        private static readonly IntPtr TVI_ROOT = new IntPtr(-0x10000);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct TVITEM
        {
            public int mask;
            public IntPtr hItem;
            public int state;
            public int stateMask;
            public IntPtr pszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref TVITEM lParam);

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            // Only clicks and keys are refused; the program may still set the state.
            if (e.Node.Level == 0 && e.Action != TreeViewAction.Unknown)
            {
                e.Cancel = true;
            }
            base.OnBeforeCheck(e);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // The first field of TVINSERTSTRUCT is the parent; m.Result is the new item.
            if (m.Msg == TVM_INSERTITEMW && m.Result != IntPtr.Zero)
            {
                IntPtr parent = Marshal.ReadIntPtr(m.LParam);
                if (parent == IntPtr.Zero || parent == TVI_ROOT)
                {
                    TVITEM item = new TVITEM { mask = TVIF_STATE, hItem = m.Result, stateMask = TVIS_STATEIMAGEMASK };
                    SendMessage(Handle, TVM_SETITEMW, IntPtr.Zero, ref item);
                }
            }
        }
    }
}
