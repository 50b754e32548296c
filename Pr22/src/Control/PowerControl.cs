using Pr22.Prins;

namespace Pr22.Control
{
    /// <summary>
    /// Controls power settings.
    /// </summary>
    public class PowerControl
    {
        /// <summary>
        /// The handle is borrowed from its creator, which stays responsible for closing it.
        /// </summary>
        private gxModule ApiHandle;

        internal PowerControl(gxModule handle)
        {
            ApiHandle = handle;
        }

        /// <summary>
        /// Powers down the device.
        /// </summary>
        public void Suspend()
        {
            // The call takes no parameter block.
            ApiHandle.Call((int)Api.PrApiSuspend, null);
        }

        /// <summary>
        /// Powers up the device.
        /// </summary>
        public void WakeUp()
        {
            ApiHandle.Call((int)Api.PrApiWakeUp, null);
        }
    }
}
