using System.Collections.Concurrent;

internal sealed class MessageQueueWorker
{
    private readonly ConcurrentQueue<CommandAction> queue = new ConcurrentQueue<CommandAction>();

    private bool running;

    private System.Threading.Tasks.Task worker;

    public MessageQueueWorker()
    {
    }

    public void Start()
    {
        running = true;
        worker = System.Threading.Tasks.Task.Run(new System.Action(ProcessQueue));
    }

    public void Stop()
    {
        running = false;
        if (worker == null)
        {
            return;
        }
        try
        {
            // Not forever: a command may be waiting for the thread that stops the queue.
            if (!worker.Wait(3000))
            {
                worker = null;
                return;
            }
        }
        catch (System.AggregateException)
        {
        }
        worker.Dispose();
        worker = null;
    }

    public void Enqueue(CommandAction x)
    {
        queue.Enqueue(x);
    }

    private void ProcessQueue()
    {
        while (running)
        {
            System.Threading.Thread.Sleep(1);
            if (queue.TryDequeue(out CommandAction action) && action != null && !action.CanExecute())
            {
                System.Threading.Thread.Sleep(500);
                queue.Enqueue(action);
            }
        }
    }
}
