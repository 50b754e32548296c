/*
 * Immutable event data that pairs the old proxy type with its settings, both fixed once by the
 * constructor.
 */
using System;

namespace fenlaNex.Connect.App.Proxy
{
    public class ProxySettingsChangingEventArgs : EventArgs
    {
        public ProxyType OldProxyType { get; }
        public ProxySettings OldProxySettings { get; }

        /// <summary>
        /// Arguments are stored unchecked, so null settings reach handlers unchanged.
        /// </summary>
        public ProxySettingsChangingEventArgs(ProxyType oldProxyType, ProxySettings oldProxySettings)
        {
            OldProxyType = oldProxyType;
            OldProxySettings = oldProxySettings;
        }
    }
}
