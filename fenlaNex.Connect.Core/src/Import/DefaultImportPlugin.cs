/*
 * A do-nothing import plugin with an empty vendor, the name "(kein)" and Capabilities None. It
 * never raises ImportDataReady, so subscribers receive no order data from it. Configuration and
 * menu members throw NotSupportedException, matching the missing Configurable and CustomMenuItems
 * bits, and Start and Shutdown only change IsRunning, ignoring the invoker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace fenlaNex.Connect.Core.Import
{
    /// <summary>
    /// The MEF Export attribute makes a composition container offer this class for the
    /// IImportPlugin contract.
    /// </summary>
    [Export(typeof(IImportPlugin))]
    public class DefaultImportPlugin : IImportPlugin
    {
        #region Events

        public event ImportDataReadyEvent ImportDataReady;

        #endregion

        #region IPluginCommon Members

        public string Vendor => string.Empty;
        public string Name => "(kein)";
        public bool IsRunning { get; private set; }
        public PluginCapabilityMask Capabilities => PluginCapabilityMask.None;

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true); GC.SuppressFinalize(this);
        }

        #region IPluginConfiguration Members

        // Default Plugin unterstützt kein Konfigurations-Interface
        public bool ShowConfigureDialog() => throw new NotSupportedException();

        public void SetConfiguration(IDictionary<string, string> configuration) => throw new NotSupportedException();

        public IDictionary<string, string> GetConfiguration() => throw new NotSupportedException();

        #endregion

        #region IPluginCustomMenuItems Members

        // Default Plugin unterstützt kein configCustomMenuItems Interface
        public IEnumerable<PluginMenuItem> GetMenuItems() => throw new NotSupportedException();

        #endregion

        #region IPluginStartShutdown Members

        /// <summary>
        /// Start may be called again after Shutdown; each call just sets the flag.
        /// </summary>
        public void Start(IPluginInvoker invoker) => IsRunning = true;

        public void Shutdown() => IsRunning = false;

        #endregion

        #endregion
    }
}
