/*
 * Label that, on a Notify report with parameter 1034, casts the source to CameraProperties and
 * shows its Zoom value through SetTextSafe.
 */
using System;

internal sealed class MessageHandler : ThreadSafeLabel, IMessageHandler
{
	public MessageHandler()
	{
	}

	public void HandleMessage(EventSource source, ErrorReport report)
	{
		if (report.Kind == ErrorReport.MessageKind.Notify && (int)report.Parameter == 1034 && report.Kind == ErrorReport.MessageKind.Notify)
		{
			string text = ((CameraProperties)(object)source).Zoom().ToString();
			this.SetTextSafe(text);
		}
	}
}
