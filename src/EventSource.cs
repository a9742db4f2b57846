using System.Collections.Generic;

public abstract class EventSource
{
	private readonly List<IMessageHandler> listeners = new List<IMessageHandler>();

	protected EventSource()
	{
	}

	public void AddListener(ref IMessageHandler x)
	{
		listeners.Add(x);
	}

	public void RemoveListener(ref IMessageHandler x)
	{
		listeners.Remove(x);
	}

	public void Dispatch(ErrorReport x)
	{
		for (int i = 0; i < listeners.Count; i++)
		{
			listeners[i].HandleMessage(this, x);
		}
	}
}
