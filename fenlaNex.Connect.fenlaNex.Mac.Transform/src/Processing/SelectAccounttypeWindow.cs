/*
 * Window subclass bound to its native class by name through Register. It has only the two
 * constructors the runtime uses, one to wrap an existing native handle and one to decode the
 * window from a nib.
 */
using System;
using Foundation;
using AppKit;
using CoreGraphics;

using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Ui;
using fenlaNex.Connect.fenlaNex.BL.Mac;
using fenlaNex.Connect.fenlaNex.BL.InsuranceData.Types;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;

namespace fenlaNex.Connect.fenlaNex.Mac.Transform.Processing
{
	[Register("SelectAccounttypeWindow")]
	public class SelectAccounttypeWindow : NSWindow
	{
		public SelectAccounttypeWindow (IntPtr handle) : base (handle)
		{
		}

		[Export("initWithCoder:")]
		public SelectAccounttypeWindow(NSCoder coder) : base(coder)
		{
		}
	}
}
