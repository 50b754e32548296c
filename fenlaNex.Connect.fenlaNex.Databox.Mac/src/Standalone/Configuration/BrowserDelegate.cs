/*
 * Supplies an NSBrowser with its columns from a tree of BrowserBaseNode objects under a single
 * RootNode. The browser asks for the root item, then for child counts, children by index and leaf
 * status. It finally asks for each item's display value, built as a two-element array of title and
 * status image that BrowserNode's ObjectValue setter unpacks.
 */
using System;
using System.Diagnostics;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.fenlaNex.Databox.Mac.Standalone.Configuration
{
	public class BrowserDelegate : NSBrowserDelegate
	{
		public RootNode RootNode { get; } = new RootNode();

		public override NSObject RootItemForBrowser(NSBrowser browser)
		{
			return RootNode;
		}

		public override nint CountChildren(NSBrowser browser, NSObject item)
		{
			Debug.Assert(item is BrowserBaseNode);

			return ((BrowserBaseNode)item).Children?.Length ?? 0;
		}

		public override NSObject GetChild(NSBrowser browser, nint index, NSObject item)
		{
			Debug.Assert(item == null || item is BrowserBaseNode, $"item {item} is null or not of type Node");

			// A null item stands for the root, so the first column is filled from RootNode's
			// children.
			BrowserBaseNode node = (BrowserBaseNode)(item ?? RootNode);

			// An index past the end, or a null Children array, yields null instead of throwing.
			return index < node.Children?.Length ? node.Children[index] : null;
		}

		public override bool IsLeafItem(NSBrowser browser, NSObject item)
		{
			Debug.Assert(item is BrowserBaseNode);

			// A node counts as a leaf when its Children array is null or empty.
			return item == null || !((BrowserBaseNode)item).HasChildren;
		}

		public override NSObject ObjectValueForItem(NSBrowser browser, NSObject item)
		{
			Debug.Assert(item is BrowserBaseNode);

			BrowserBaseNode node = (BrowserBaseNode)item;

			NSImage image = GetImageForNode(node);

			NSArray items = NSArray.FromObjects(new NSString(node.Title), image);

			return items;
		}

		protected virtual NSImage GetImageForNode(BrowserBaseNode node)
		{
			Debug.Assert(node != null);

			var serverNode = node as ServerNode;
			var databoxNode = node as DataBoxNode;

			// A server's error message outranks its enabled flag, so a failing but enabled server
			// shows as unavailable.
			if(serverNode != null)
			{
				if (!string.IsNullOrWhiteSpace(serverNode.ErrorMessage))
					return NSImage.ImageNamed(NSImageName.StatusUnavailable);
				else if (serverNode.Settings.DataBoxEnabled)
					return NSImage.ImageNamed(NSImageName.StatusAvailable);
				else
					return NSImage.ImageNamed(NSImageName.StatusNone);
			}
			else if(databoxNode != null)
			{
				if (databoxNode.Information.Settings.Active)
					return NSImage.ImageNamed(NSImageName.StatusAvailable);
				else
					return NSImage.ImageNamed(NSImageName.StatusNone);
			}
			else
			{
				Debug.Fail("GetImageForNode mit ungültigem Node!?");
				return new NSImage();
			}
		}
	}
}
