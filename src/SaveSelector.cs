using System;

// MainForm's AF mode display (property 1028): shows the mode set on the camera body.
internal sealed class SaveSelector : LookupComboBox, IMessageHandler
{
	private delegate void ShowModeInvoker(uint mode);

	public SaveSelector()
	{
		ItemNames.Add(0u, "One-Shot AF");
		ItemNames.Add(1u, "AI Servo AF");
		ItemNames.Add(2u, "AI Focus AF");
		ItemNames.Add(3u, "Manual Focus");
		ItemNames.Add(uint.MaxValue, StringResolver.LookupString(1204566456));
	}

	public void HandleMessage(EventSource source, ErrorReport report)
	{
		if (report.Kind == ErrorReport.MessageKind.PropertyChanged && (int)report.Parameter == 1028)
		{
			ShowMode(((CameraProperties)source).Iso());
		}
	}

	private void ShowMode(uint mode)
	{
		if (InvokeRequired)
		{
			Invoke(new ShowModeInvoker(ShowMode), new object[] { mode });
			return;
		}
		Items.Clear();
		SelectItem(mode);
	}
}
