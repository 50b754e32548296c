// WARNING
//
// This file has been generated automatically by Visual Studio from the outlets and
// actions declared in your storyboard file.
// Manual changes to this file will not be maintained.
//
using Foundation;
using System.CodeDom.Compiler;
using System.Linq;
using AppKit;

namespace fenlaNex.Connect.Core.Mac.Forms.Proxy
{
	[Register ("ProxyCredentialWindow")]
	partial class ProxyCredentialWindow
	{
		void ReleaseDesignerOutlets ()
		{
		}
	}
}
