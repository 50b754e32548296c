/*
 * A do-nothing export plugin: it reports an empty vendor, the name "(kein)" and Capabilities None,
 * and HandleTransformData discards whatever it is given. Its configuration and menu members throw
 * NotSupportedException, which agrees with neither the Configurable nor the CustomMenuItems bit
 * being set. Start ignores the invoker and, like Shutdown, only changes IsRunning.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace fenlaNex.Connect.Core.Export
{
    /// <summary>
    /// The MEF Export attribute publishes this class under the IExportPlugin contract, so a
    /// composition container can supply it wherever that interface is imported.
    /// </summary>
    [Export(typeof(IExportPlugin))]
    public class DefaultExportPlugin : IExportPlugin
    {
        #region IPluginCommon Members

        public string Vendor => string.Empty;
        public string Name => "(kein)";
        public bool IsRunning { get; private set; }
        public PluginCapabilityMask Capabilities => PluginCapabilityMask.None;

        #region IPluginConfiguration Members

        // Default Plugin unterstützt kein Konfigurations-Interface
        public bool ShowConfigureDialog() => throw new NotSupportedException();

        public void SetConfiguration(IDictionary<string, string> configuration) => throw new NotSupportedException();

        public IDictionary<string, string> GetConfiguration() => throw new NotSupportedException();

        #endregion

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true); GC.SuppressFinalize(this);
        }

        #endregion

        #region IPluginCustomMenuItems Members

        // Default Plugin unterstützt kein configCustomMenuItems Interface
        public IEnumerable<PluginMenuItem> GetMenuItems() => throw new NotSupportedException();

        #endregion

        #region IPluginStartShutdown Members

        public void Start(IPluginInvoker invoker) => IsRunning = true;

        public void Shutdown() => IsRunning = false;

        #endregion

        #endregion // IPluginCommon Members

        #region IExportPlugin Members

        // Default Plugin unterstützt kein Export
        public void HandleTransformData(params Transform.TransformData[] data)
        {
        }

        #endregion
    }
}
