using System;
using System.Runtime.InteropServices;

// The camera's event handlers (Canon sample's CameraEventListener), registered by ControlPanelForm for the
// property, object and state events; the context is a GCHandle of the camera's CommandDispatcher. A changed
// property or option list is read again, a picture the camera hands to the host is downloaded, and a camera
// that shuts down closes the session.
public static class HookDispatcher
{
	public static uint HandlePropertyEvent(uint inEvent, uint inPropertyID, uint inParam, IntPtr inContext)
	{
		CommandDispatcher dispatcher = HookDispatcher.GetDispatcher(inContext);
		if (dispatcher == null)
		{
			return 0u;
		}
		switch (inEvent)
		{
		case 257u:
			dispatcher.Visit(new Commands(Commands.CommandId.GetProperty, (IntPtr)(long)inPropertyID));
			break;
		case 258u:
			dispatcher.Visit(new Commands(Commands.CommandId.GetPropertyDesc, (IntPtr)(long)inPropertyID));
			break;
		}
		return 0u;
	}

	public static uint HandleObjectEvent(uint inEvent, IntPtr inRef, IntPtr inContext)
	{
		CommandDispatcher dispatcher = HookDispatcher.GetDispatcher(inContext);
		if (inEvent == 520u && dispatcher != null)
		{
			dispatcher.Visit(new Commands(Commands.CommandId.Download, inRef));
		}
		else if (inRef != IntPtr.Zero)
		{
			NativeApi.Release(inRef);
		}
		return 0u;
	}

	public static uint HandleStateEvent(uint inEvent, uint inEventData, IntPtr inContext)
	{
		CommandDispatcher dispatcher = HookDispatcher.GetDispatcher(inContext);
		if (inEvent == 769u && dispatcher != null)
		{
			dispatcher.Visit(new Commands(Commands.CommandId.Close, IntPtr.Zero));
		}
		return 0u;
	}

	private static CommandDispatcher GetDispatcher(IntPtr context)
	{
		if (context == IntPtr.Zero)
		{
			return null;
		}
		try
		{
			return GCHandle.FromIntPtr(context).Target as CommandDispatcher;
		}
		catch (InvalidOperationException)
		{
			return null;
		}
	}
}
