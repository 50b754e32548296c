/*
 * Immutable event data that pairs a new proxy type with its settings, both fixed once by the
 * constructor.
 */
using System;

namespace fenlaNex.Connect.App.Proxy
{
    public class ProxySettingsChangedEventArgs : EventArgs
    {
        public ProxyType NewProxyType { get; }
        public ProxySettings NewProxySettings { get; }

        /// <summary>
        /// Arguments are stored unchecked, so null settings reach handlers unchanged.
        /// </summary>
        public ProxySettingsChangedEventArgs(ProxyType newProxyType, ProxySettings newProxySettings)
        {
            NewProxyType = newProxyType;
            NewProxySettings = newProxySettings;
        }
    }
}
