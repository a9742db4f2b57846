using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;

/// <summary>
/// Process all callbacks on a single thread.
/// </summary>
///
sealed partial class DelegateWorkQueue {
    private readonly Queue<AsyncInvoker> pending;
    /// <summary>
    /// Initialized false
    /// </summary>
    private bool stopping;
    /// <summary>
    /// Initialized false
    /// </summary>
    private readonly AutoResetEvent itemAvailable;
    /// <summary>
    /// Initialized to blank list
    /// </summary>
    private readonly List<AutoResetEvent> waitingEvents;
    /// <summary>
    /// Initialized to blank list
    /// </summary>
    private readonly List<System.Timers.Timer> timers;
    private Exception firstError;
    internal DelegateWorkQueue() {
        pending = new Queue<AsyncInvoker>();
        stopping = false;
        itemAvailable = new AutoResetEvent(false);
        waitingEvents = new List<AutoResetEvent>();
        timers = new List<System.Timers.Timer>();
        firstError = null;
    }
    public void ScheduleTimer(Delegate callback, double interval) {
        DelegateWorkQueue.TimerState state = new DelegateWorkQueue.TimerState();
        state.Owner = this;
        state.Callback = callback;
        System.Timers.Timer timer_m = new System.Timers.Timer(interval);
        timer_m.AutoReset = true;
        timer_m.Elapsed += new ElapsedEventHandler(state.OnElapsed);

        //Lock the timer list and register the timer so it can be stopped later.
        lock (timers) {
            timers.Add(timer_m);
        }
        timer_m.Start();
    }
    public void Post(Delegate method, object[] args) {
        AsyncInvoker item_m = new AsyncInvoker(method, args);
        Enqueue(item_m);
    }
    public object PostAndWait(Delegate method, object[] args) {
        AutoResetEvent evt_m = new AutoResetEvent(false);
        //Lock allowwaitingevents collection and add the event to it
        lock (waitingEvents) {
            waitingEvents.Add(evt_m);
        }
        var item_m = new AsyncInvoker(method, args, evt_m);
        Enqueue(item_m);
        //WAIT
        evt_m.WaitOne();
        //Dispatch has been completed - remove event from list.
        //Lock allowwaitingevents collection and remove the event from it
        lock (waitingEvents) {
            waitingEvents.Remove(evt_m);
        }
        if (item_m.GetError() != null) //Error
        {
            WebcamPreview.NotifyStatus(item_m.GetError().Message, 1);
        }
        return item_m.GetResult();
    }
    internal Exception GetError() {
        return firstError;
    }
    private void Enqueue(AsyncInvoker item_in) {
        //event and call back (by dispatcher) will happen in separate thread...
        lock (pending) {
            pending.Enqueue(item_in);
        }
        itemAvailable.Set();
    }
    public void RunLoop() {
        while (!stopping) {
            AsyncInvoker item_m = null;
            lock (pending) {
                if (pending.Count > 0)
                    item_m = pending.Dequeue();
            }
            if (item_m != null) {
                item_m.Run();
                if (item_m.GetError() != null && !item_m.IsAsync() && firstError == null) {
                    Interlocked.Exchange(ref firstError, item_m.GetError());
                }
            }
            else {
                itemAvailable.WaitOne();
            }
        }
    }
    public void Stop() {
        // Set stopping to true - event waiting is going to stop
        stopping = true;

        lock (timers) {
            foreach (var timer_m in timers) {
                timer_m.Stop();
            }
        }

        //Set any waiting 'AutoResetEvent's - we need to let ALL of them exit.
        lock (waitingEvents) {
            foreach (var evt_m in waitingEvents) {
                evt_m.Set();
            }
        }
        //Set the call-back dispatcher event
        itemAvailable.Set();
    }
    private sealed partial class TimerState {
        public DelegateWorkQueue Owner;
        public Delegate Callback;
        public TimerState() {
        }
        // Each tick posts the timer's callback to the owning queue's thread.
        public void OnElapsed(object sender, ElapsedEventArgs e) {
            if (!Owner.stopping)
                Owner.Post(Callback, null);
        }
    }
}
