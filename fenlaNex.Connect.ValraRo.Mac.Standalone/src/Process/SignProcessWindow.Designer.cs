#pragma warning disable 1591

namespace fenlaNex.Connect.ValraRo.Mac.Standalone.Process
{
	partial class SignProcessWindow
	{
		void ReleaseDesignerOutlets ()
		{
		}
	}
}
#pragma warning restore 1591
