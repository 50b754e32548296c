using Foundation;

namespace fenlaNex.Connect.Core.Mac.Forms
{
	partial class WaitFormController
	{
		[Outlet]
		AppKit.NSProgressIndicator _progressIndicator { get; set; }

		[Outlet]
		AppKit.NSTextField lbl_loadingDescription { get; set; }

		[Outlet]
		AppKit.NSTextField lbl_loadingTitle { get; set; }

		[Outlet]
		AppKit.NSProgressIndicator progressIndicator { get; set; }

		void ReleaseDesignerOutlets()
		{
			if (_progressIndicator != null)
			{
				_progressIndicator.Dispose();
				_progressIndicator = null;
			}

			if (lbl_loadingDescription != null)
			{
				lbl_loadingDescription.Dispose();
				lbl_loadingDescription = null;
			}

			if (lbl_loadingTitle != null)
			{
				lbl_loadingTitle.Dispose();
				lbl_loadingTitle = null;
			}

			if (progressIndicator != null)
			{
				progressIndicator.Dispose();
				progressIndicator = null;
			}
		}
	}
}
