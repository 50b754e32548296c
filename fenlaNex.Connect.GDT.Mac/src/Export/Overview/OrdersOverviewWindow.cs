/*
 * Managed NSWindow subclass registered for the orders overview nib; it adds no behaviour and is
 * created through the handle or coder constructors.
 */
using System;

using Foundation;
using AppKit;

namespace fenlaNex.Connect.GDT.Mac.Export.Overview
{
    [Register ("OrdersOverviewWindow")]
    public class OrdersOverviewWindow : NSWindow
    {
        public OrdersOverviewWindow (IntPtr handle) : base (handle)
        {
        }

        [Export ("initWithCoder:")]
        public OrdersOverviewWindow (NSCoder coder) : base (coder)
        {
        }

        public override void AwakeFromNib ()
        {
            base.AwakeFromNib ();
        }
    }
}
