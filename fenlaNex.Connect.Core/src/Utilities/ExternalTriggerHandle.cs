using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace fenlaNex.Connect.Core.Utilities
{
    /// <summary>
    /// The named auto-reset trigger that another program sets to start a plugin's job (a data box
    /// retrieval, a sign window). On Windows it is the event "Local\{name}". Mono keeps named
    /// events inside one process, so there the trigger is the file {name} in the temp folder:
    /// another program creates it (for example with touch) and a successful wait deletes it.
    /// </summary>
    public sealed class ExternalTriggerHandle : IDisposable
    {
        private readonly EventWaitHandle handle;
        private readonly string triggerFile;
        private readonly FileStream ownerLock;

        public ExternalTriggerHandle(string name, out bool created)
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                handle = new EventWaitHandle(false, EventResetMode.AutoReset, $"Local\\{name}", out created);
                return;
            }

            name = new string(name.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c).ToArray());
            triggerFile = Path.Combine(Path.GetTempPath(), name);
            try
            {
                // The lock file marks the trigger as watched, like an existing named event.
                ownerLock = new FileStream(triggerFile + ".lock", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                created = true;
            }
            catch (IOException)
            {
                created = false;
            }
        }

        public bool WaitOne(TimeSpan timeout)
        {
            if (handle != null)
            {
                return handle.WaitOne(timeout);
            }
            if (File.Exists(triggerFile))
            {
                File.Delete(triggerFile);
                return true;
            }
            Thread.Sleep(timeout);
            return false;
        }

        /// <summary>
        /// Drops a trigger that arrived while the window was being brought up.
        /// </summary>
        public void Reset()
        {
            if (handle != null)
            {
                handle.Reset();
            }
            else if (File.Exists(triggerFile))
            {
                File.Delete(triggerFile);
            }
        }

        public void Dispose()
        {
            handle?.Dispose();
            if (ownerLock != null)
            {
                ownerLock.Dispose();
                File.Delete(triggerFile + ".lock");
            }
        }
    }
}
