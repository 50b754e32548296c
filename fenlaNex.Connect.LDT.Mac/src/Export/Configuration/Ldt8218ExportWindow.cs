namespace fenlaNex.Connect.LDT.Mac.Export.Configuration
{
	using System;
	using System.Linq;
	using AppKit;
	using Foundation;
	using BL.Processing;

	/// <summary>
	/// The registered name ties this class to the window of the same name in the interface file.
	/// </summary>
	[Register("Ldt8218ExportWindow")]
	public class Ldt8218ExportWindow : NSWindow
	{
		#region Constructors

		// Called when created from unmanaged code
		public Ldt8218ExportWindow(IntPtr handle) : base(handle)
		{
		}
		
		// Called when created directly from a XIB file
		[Export("initWithCoder:")]
		public Ldt8218ExportWindow(NSCoder coder) : base(coder)
		{
		}

		#endregion

		public override void AwakeFromNib()
		{
			base.AwakeFromNib();
		}
	}
}
