/*
 * Keeps a list of handlers, and on Raise wraps the command id and pointer in one Commands object
 * that is passed to each handler's Visit in subscription order.
 */
using System;
using System.Collections.Generic;

public sealed class EventDispatcher
{
	public EventDispatcher()
	{
	}

	public void Subscribe(ref BaseHandler handler)
	{
		this.handlers.Add(handler);
	}

	public void Unsubscribe(ref BaseHandler handler)
	{
		this.handlers.Remove(handler);
	}

	public void Raise(Commands.CommandId command, IntPtr param)
	{
		Commands commands = new Commands(command, param);
		int i = 0;
		// Count is read again on each pass, so a handler added during Raise is also visited.
		while (i < this.handlers.Count)
		{
			this.handlers[i].Visit(commands);
			i++;
		}
	}

	private readonly List<BaseHandler> handlers = new List<BaseHandler>();
}
