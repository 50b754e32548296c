namespace Pr22.Task
{
    /// <summary>
    /// Handle to a device process by id; an id of 0 means there is nothing to control, and Stop and
    /// Wait do nothing for it.
    /// </summary>
    public class TaskControl
    {
        Prins.gxModule ApiHandle;
        
        int pid;

        /// <summary>
        /// Creates a TaskControl object addressing a currently
        /// running process.
        /// </summary>
        /// <param name="id">id of the running process</param>
        internal TaskControl(Prins.gxModule handle, int id)
        {
            ApiHandle = handle;
            pid = id;
        }

        /// <summary>
        /// Signals the task to stop it's execution.
        /// </summary>
        public TaskControl Stop()
        {
            if (pid == 0)
                return (this);

            Prins.cmPROCESS proc = new Prins.cmPROCESS();
            proc.ProcessId = pid;
            proc = (Prins.cmPROCESS)ApiHandle.Call(0x2008C006, proc);
            // The device may return a changed id, for example 0, which later calls then honour.
            pid = proc.ProcessId;
            return this;
        }

        /// <summary>
        /// Suspends the calling thread until the associated task has stopped.
        /// </summary>
        public void Wait()
        {
            if (pid == 0)
                return;

            Prins.cmPROCESS proc = new Prins.cmPROCESS();
            proc.ProcessId = pid;
            ApiHandle.Call(0x2008C007, proc);
            // After a successful wait the id is cleared, so a further Wait or Stop returns at
            // once.
            pid = 0;
        }

        /// <summary>
        /// Returns the task's state
        /// </summary>
        public int GetState()
        {
            // Unlike Stop and Wait, this queries the device even when the id is 0.
            Prins.cmPROCESS proc = new Prins.cmPROCESS();
            proc.ProcessId = pid;
            proc = (Prins.cmPROCESS)ApiHandle.Call(0x2008C005, proc);
            return proc.Status;
        }

    }
}
