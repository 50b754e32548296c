/*
 * Runs a WinForms message loop on a background STA thread and passes calls to it. The constructor
 * blocks until a Control has its handle on that thread; Invoke then marshals each function or
 * action onto the thread and waits for it to finish.
 */
using System;
using System.Threading;
using System.Windows.Forms;

/// <summary>A WinForms thread standing in for the host's main thread (linked into the test projects).</summary>
public class UiThread
{
    private readonly Control control;

    public UiThread()
    {
        var ready = new ManualResetEventSlim();
        Control created = null;
        var thread = new Thread(() =>
        {
            created = new Control();
            created.CreateControl();
            ready.Set();
            Application.Run();
        }) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        ready.Wait();
        control = created;
    }

    public T Invoke<T>(Func<T> function) => (T)control.Invoke(function);

    public void Invoke(Action action) => control.Invoke(action);
}
