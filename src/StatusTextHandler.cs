/*
 * On a PropertyChanged message for parameter 16778261, shows one of seven looked-up labels picked
 * by the camera's Pressure().
 */
using System;

internal sealed class StatusTextHandler : ThreadSafeLabel, IMessageHandler
{
	public StatusTextHandler()
	{
	}

	public void HandleMessage(EventSource source, ErrorReport message)
	{
		if (message.Kind != ErrorReport.MessageKind.PropertyChanged)
		{
			return;
		}
		if (message.Parameter == (IntPtr)16778261 && message.Kind == ErrorReport.MessageKind.PropertyChanged)
		{
			CameraProperties camera = (CameraProperties)source;
			string[] labels = new string[7] { StringResolver.LookupString(1204556826), StringResolver.LookupString(1204556903), StringResolver.LookupString(1204556917), StringResolver.LookupString(1204556873), StringResolver.LookupString(1204556895), StringResolver.LookupString(1204579252), StringResolver.LookupString(1204566456) };
			// Pressure 3 shows labels[3]; any value of 7 or more shows the last label.
			if (labels.Length > camera.Pressure())
			{
				SetTextSafe(labels[camera.Pressure()]);
			}
			else
			{
				SetTextSafe(labels[labels.Length - 1]);
			}
		}
	}
}
