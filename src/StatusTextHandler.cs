using System;

internal sealed class StatusTextHandler : ThreadSafeLabel, IMessageHandler
{
	public StatusTextHandler()
	{
	}

	public void __n523b01e8d6fe0bcac957a357(EventSource source, ErrorReport message)
	{
		if (message.ioc != ErrorReport.MessageKind.PropertyChanged)
		{
			return;
		}
		if ((IntPtr)message.iod == (IntPtr)16778261 && message.ioc == ErrorReport.MessageKind.PropertyChanged)
		{
			CameraProperties camera = (CameraProperties)source;
			string[] labels = new string[7] { StringResolver.LookupString(1204556826), StringResolver.LookupString(1204556903), StringResolver.LookupString(1204556917), StringResolver.LookupString(1204556873), StringResolver.LookupString(1204556895), StringResolver.LookupString(1204579252), StringResolver.LookupString(1204566456) };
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
