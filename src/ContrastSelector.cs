using System;

// MainForm's image quality combo (property 256).
internal sealed class ContrastSelector : LookupComboBox, IMessageHandler
{
	private EventDispatcher dispatcher;

	private NativeApi.ItemList items;

	public ContrastSelector()
	{
		ItemNames.Add(0x0013FF0Fu, "L Fine");
		ItemNames.Add(0x0012FF0Fu, "L Normal");
		ItemNames.Add(0x0113FF0Fu, "M Fine");
		ItemNames.Add(0x0112FF0Fu, "M Normal");
		ItemNames.Add(0x0E13FF0Fu, "S1 Fine");
		ItemNames.Add(0x0E12FF0Fu, "S1 Normal");
		ItemNames.Add(uint.MaxValue, StringResolver.LookupString(1204566456));
	}

	public void SetHost(ref EventDispatcher host)
	{
		dispatcher = host;
	}

	protected override void OnSelectionChangeCommitted(EventArgs e)
	{
		if (base.SelectedItem != null)
		{
			uint value = (uint)items.Values[base.SelectedIndex];
			dispatcher.Raise(Commands.CommandId.SetImageQuality, (IntPtr)(long)value);
		}
	}

	public void HandleMessage(EventSource source, ErrorReport report)
	{
		CameraProperties camera = (CameraProperties)source;
		if (report.Kind == ErrorReport.MessageKind.PropertyChanged || report.Kind == ErrorReport.MessageKind.PropertyDescChanged)
		{
			if ((int)report.Parameter != 256)
			{
				return;
			}
			uint value = camera.ColorTone();
			switch (report.Kind)
			{
			case ErrorReport.MessageKind.PropertyChanged:
				SelectItem(value);
				break;
			case ErrorReport.MessageKind.PropertyDescChanged:
				items = camera.Monitor();
				RefreshItems(ref items);
				SelectItem(value);
				break;
			}
		}
	}
}
