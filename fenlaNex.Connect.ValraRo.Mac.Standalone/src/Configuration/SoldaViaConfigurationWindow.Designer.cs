#pragma warning disable 1591

namespace fenlaNex.Connect.ValraRo.Mac.Standalone.Configuration
{
	partial class SoldaViaConfigurationWindow
	{
		void ReleaseDesignerOutlets ()
		{
		}
	}
}
#pragma warning restore 1591
