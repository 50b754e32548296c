using System;
using System.Collections.Generic;

namespace fenlaNex.Connect.Core
{
    /// <summary>
    /// A menu entry that a plugin offers to the host. A null entry in SubItems is a separator; an item
    /// without Action only opens its SubItems.
    /// </summary>
    public class PluginMenuItem
    {
        public PluginMenuItem(string text) : this(text, null)
        {
        }

        public PluginMenuItem(string text, Action action) : this(text, action, null)
        {
        }

        public PluginMenuItem(string text, Action action, Func<bool> isEnabled)
        {
            Text = text;
            Action = action;
            IsEnabled = isEnabled ?? (() => true);
        }

        public string Text { get; }

        public Action Action { get; }

        public Func<bool> IsEnabled { get; }

        public List<PluginMenuItem> SubItems { get; } = new List<PluginMenuItem>();
    }
}
