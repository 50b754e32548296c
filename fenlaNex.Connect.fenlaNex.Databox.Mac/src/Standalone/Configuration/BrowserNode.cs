/*
 * Defines the tree nodes the configuration browser shows and the cell that draws them. Each node
 * holds its child array and takes its title from its settings object.
 */
using System;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.fenlaNex.Databox.Mac.Standalone.Configuration
{
	public abstract class BrowserBaseNode : NSObject
	{
        public BrowserBaseNode[] Children { get; set; } = new BrowserBaseNode[0];
        public virtual string Title { get; } = "";

        /// <summary>
        /// The lifted comparison is false for a null array as well as an empty one.
        /// </summary>
        public bool HasChildren => Children?.Length > 0;

        public BrowserBaseNode() : base() { }

		public BrowserBaseNode(IntPtr handle) : base(handle) { }
	}

    [Register("BrowserNode")]
    public class BrowserNode : NSBrowserCell
	{
		private static readonly NSImage EmptyImage = new NSImage();

		[Export("init")]
		public BrowserNode() { }

		public BrowserNode(IntPtr handle) : base(handle) { }

		public override NSObject ObjectValue
		{
			get { return base.ObjectValue; }
			set
			{
				// Only a two-element array, such as the title-and-image pair from BrowserDelegate,
				// is unpacked; any other value goes to the base setter. Every unpacked row is
				// marked as a leaf.
				if (value is NSArray arr && arr.Count == 2)
				{
					StringValue = arr.GetItem<NSString>(0) ?? "";
					Image = arr.GetItem<NSImage>(1) ?? EmptyImage;
					Leaf = true;
				}
				else
					base.ObjectValue = value;
			}
		}

	}

	public class RootNode : BrowserBaseNode
	{
		public override string Title => null;
	}

	public class ServerNode : BrowserBaseNode
	{
		public BL.Standalone.Configuration.DataBoxServer Settings { get; set; }

		public override string Title => Settings?.Name ?? "";

		public string ErrorMessage { get; set; }
	}

	public class DataBoxNode : BrowserBaseNode
	{
		public BL.Standalone.Configuration.DataBoxInformation Information { get; set; }

		public BL.Standalone.Configuration.DataBoxServer Server { get; set; }

		public override string Title => Information?.Name ?? "";
	}
}
