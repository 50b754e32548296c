// Stand-in for the Passport Reader SDK's Pr22.Util.Variant, the wrapper of the GX runtime's data trees (see
// Prins.cs). A variant is a node with an id, a value, children (found by id) and list items (found by index).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Pr22.Exceptions;
using Pr22.Prins;

namespace Pr22.Util
{
    public class Variant : IDisposable
    {
        public enum ListT { List = 1, Array = 2 }

        internal VariantNode Node;

        public Variant() : this(new VariantNode(0, null))
        {
        }

        public Variant(gxVARIANT variant)
        {
            Node = VariantNode.Resolve(variant._variant) ?? throw new EntryNotFound("[pr22] (variant)");
        }

        /// <summary>An independent copy of the other variant's tree.</summary>
        public Variant(Variant other) : this(other.Node.Copy())
        {
        }

        /// <summary>
        /// The list type is ignored here: the node takes items whatever type is asked, where the
        /// runtime creates a list or an array variant.
        /// </summary>
        public Variant(int id, ListT type) : this(new VariantNode(id, null))
        {
        }

        public Variant(int id, string value) : this(new VariantNode(id, value))
        {
        }

        internal Variant(VariantNode node)
        {
            Node = node;
        }

        /// <summary>The handle that goes into a call's parameter block.</summary>
        public gxVARIANT _variant => new gxVARIANT { _variant = Node.Handle() };

        public Variant Ref() => new Variant(Node);

        public void Leave() => Node.Release();

        public void Dispose() => Leave();

        public int NChildren => Node.Children.Count;

        public int NItems => Node.Items.Count;

        public Variant this[int index] => index >= 0 && index < NItems ? new Variant(Node.Items[index]) : throw new DataOutOfRange("[pr22] (index)");

        public Variant member(int id) => GetChild(id, 0);

        public Variant GetChild(int id, int ix)
        {
            var child = Node.Children.Where(c => c.Id == id).Skip(ix).FirstOrDefault();
            return child != null ? new Variant(child) : throw new EntryNotFound("[pr22] (id " + id + ")");
        }

        public Variant GetChildByIndex(int index) => index >= 0 && index < NChildren ? new Variant(Node.Children[index]) : throw new DataOutOfRange("[pr22] (index)");

        public Variant GetListItem(VariantPos pos)
        {
            var item = (pos.flags & 2) != 0 ? Node.Items.Skip(pos.ix).FirstOrDefault() : Node.Items.Where(i => i.Id == pos.id).Skip(pos.ix).FirstOrDefault();
            return item != null ? new Variant(item) : throw new EntryNotFound("[pr22] (item)");
        }

        /// <summary>Path segments: "L" (the list itself), "V=x" (the first item whose value is x), "C=id" (a child).</summary>
        public Variant GetItemByPath(string path)
        {
            var current = this;
            foreach (var segment in path.Split('/'))
            {
                if (segment.StartsWith("V="))
                {
                    var item = current.Node.Items.FirstOrDefault(i => Convert.ToString(i.Value) == segment.Substring(2));
                    current = item != null ? new Variant(item) : throw new EntryNotFound("[pr22] (" + path + ")");
                }
                else if (segment.StartsWith("C="))
                {
                    current = current.member(int.Parse(segment.Substring(2)));
                }
                else if (segment != "L")
                {
                    throw new InvalidParameter("[pr22] (" + path + ")");
                }
            }
            return current;
        }

        public void AddListItem(Variant item) => Node.Items.Add(item.Node);

        public Variant List
        {
            get => this;
            set => Node = value.Node;
        }

        public static Variant operator +(Variant list, Variant item)
        {
            list.AddListItem(item);
            return list;
        }

        public int ToInt() => Convert.ToInt32(Node.Value);

        public override string ToString() => Node.Value is byte[] bytes ? Encoding.UTF8.GetString(bytes) : Convert.ToString(Node.Value);

        public string ToStringEx() => ToString();

        public int[] ToIntArray() => Node.Value as int[] ?? Node.Items.Select(i => Convert.ToInt32(i.Value)).ToArray();

        public byte[] ToByteArray() => Node.Value as byte[] ?? Encoding.UTF8.GetBytes(ToString());

        public Frame ToFrame() => Node.Value is Frame frame ? frame : throw new InvalidParameter("[pr22] (frame)");
    }

    /// <summary>A node of a runtime data tree; Handle registers it so that a call can name it by a pointer.</summary>
    internal class VariantNode
    {
        private static readonly Dictionary<long, VariantNode> Handles = new Dictionary<long, VariantNode>();
        private static long nextHandle = 1;
        private long handle;

        public readonly int Id;
        public readonly object Value;
        public readonly List<VariantNode> Children = new List<VariantNode>();
        public readonly List<VariantNode> Items = new List<VariantNode>();

        public VariantNode(int id, object value)
        {
            Id = id;
            Value = value;
        }

        public VariantNode Copy()
        {
            var copy = new VariantNode(Id, Value);
            copy.Children.AddRange(Children.Select(c => c.Copy()));
            copy.Items.AddRange(Items.Select(i => i.Copy()));
            return copy;
        }

        public IntPtr Handle()
        {
            lock (Handles)
            {
                if (handle == 0)
                {
                    handle = nextHandle++;
                    Handles[handle] = this;
                }
                return new IntPtr(handle);
            }
        }

        public void Release()
        {
            lock (Handles)
            {
                Handles.Remove(handle);
                handle = 0;
            }
        }

        public static VariantNode Resolve(IntPtr handle)
        {
            lock (Handles)
            {
                return Handles.TryGetValue(handle.ToInt64(), out var node) ? node : null;
            }
        }
    }

    public enum VariantId { Version = -803209203 }

    public enum HWType { Unknown = 0, ContactReader = 1, RFIDReader = 2, MagneticReader = 3 }

    public enum PresenceState { Empty = 0, Moving = 1, NoMove = 2, Present = 3 }

    public struct Frame
    {
        public int x1, y1, x2, y2, x3, y3, x4, y4;
    }
}
