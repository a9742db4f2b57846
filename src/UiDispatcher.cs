/*
 * Runs delegates on named WorkerThread instances. With a SynchronizationContext, posts first go
 * through the context and then to the main worker. Without one, posts go to a second worker.
 * Invoking, sending and scheduling always use the main worker, and Shutdown stops both.
 */
using System;
using System.Threading;

internal sealed class UiDispatcher : IDispatcher
{
	private readonly WorkerThread mainWorker;

	private readonly WorkerThread postWorker;

	private readonly SynchronizationContext context;

	internal UiDispatcher() : this(null)
	{
	}

	internal UiDispatcher(SynchronizationContext syncContext)
	{
		mainWorker = new WorkerThread(StringResolver.LookupString(1204579385));
		context = syncContext;
		if (context == null)
		{
			postWorker = new WorkerThread(StringResolver.LookupString(1204579356));
		}
	}

	/// <summary>
	/// Returns the main worker's ThreadId, whatever the method name suggests.
	/// </summary>
	internal int GetQueueCount()
	{
		return mainWorker.ThreadId();
	}

	public void Post(Action action)
	{
		if (context != null)
		{
			// The context callback does not run the action itself; it hands it to the main worker.
			context.Post(delegate(object _)
			{
				mainWorker.InvokeAsync(action, new object[0]);
			}, null);
			return;
		}
		postWorker.InvokeAsync(action, new object[0]);
	}

	public void PostWithArgs(Delegate target, object[] arguments)
	{
		if (context != null)
		{
			context.Post(delegate(object _)
			{
				mainWorker.InvokeAsync(target, arguments);
			}, null);
			return;
		}
		postWorker.InvokeAsync(target, arguments);
	}

	public object InvokeWithResult(Delegate target, object[] arguments)
	{
		return mainWorker.InvokeWithResult(target, arguments);
	}

	public object InvokeActionWithResult(Action action)
	{
		return this.InvokeWithResult(action, new object[0]);
	}

	/// <summary>
	/// Calls InvokeAsync, like the post methods.
	/// </summary>
	internal void Send(Delegate target, object[] arguments)
	{
		mainWorker.InvokeAsync(target, arguments);
	}

	internal void SendAction(Action action)
	{
		this.Send(action, new object[0]);
	}

	internal void Schedule(Delegate target, double delay)
	{
		mainWorker.InvokeScalar(target, delay);
	}

	public void ScheduleAction(Action action, double delay)
	{
		this.Schedule(action, delay);
	}

	public void Shutdown()
	{
		mainWorker.Shutdown();
		// postWorker exists only when no context was given.
		if (postWorker != null)
		{
			postWorker.Shutdown();
		}
	}
}
