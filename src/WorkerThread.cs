using System;
using System.Threading;

/// <summary>
/// Runs posted delegates on a single dedicated thread created by this class.
/// </summary>
internal sealed class WorkerThread
{
    readonly Thread thread;

    DelegateWorkQueue queue = new DelegateWorkQueue();

    internal WorkerThread(string name) {

        // Background thread, so it does not keep the process alive at exit.
        thread = new Thread(new ParameterizedThreadStart(ThreadMain)) { Name = name, IsBackground = true };
        // The queue is passed as the start argument, so RunLoop keeps it after Shutdown clears the
        // field.
        thread.Start(queue);
    }

    internal int ThreadId()
    {
        return thread.ManagedThreadId;
    }

    private void ThreadMain(object _)
    {
        ((DelegateWorkQueue)_).RunLoop();
    }

    /// <summary>
    /// Tells the worker thread to shut down.
    /// </summary>
    internal void Shutdown()
    {
        // Stop comes before Join, which waits for RunLoop to return. Afterwards queue is null, and
        // any Invoke call throws NullReferenceException.
        queue.Stop();
        queue = null;
        thread.Join();
    }

    // Report a pending error of the queue, if there is one.
    private void CheckError() {
        // A pending error is only reported; the caller's delegate is still posted.
        if (queue.GetError() != null) {
            WebcamPreview.NotifyStatus(queue.GetError().Message, 1);
        }
    }

    internal object InvokeWithResult(Delegate d, object[] p)
    {
        CheckError();
        return queue.PostAndWait(d, p);
    }

    /// <summary>
    /// Posts the delegate with the parameters; does not wait for it to return.
    /// </summary>
    internal void InvokeAsync(Delegate d, object[] p) {
        CheckError();
        queue.Post(d, p);
    }

    /// <summary>
    /// Posts the delegate with 1 param (a double). Does not wait for it to return.
    /// </summary>
    internal void InvokeScalar(Delegate d, double p)
    {
        CheckError();
        queue.ScheduleTimer(d, p);
    }
}
