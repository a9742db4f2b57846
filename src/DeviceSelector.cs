using System;

// MainForm's shooting mode combo (AE mode select, property 1078).
internal sealed class DeviceSelector : LookupComboBox, IMessageHandler
{
	private EventDispatcher dispatcher;

	private NativeApi.ItemList items;

	public DeviceSelector()
	{
		ItemNames.Add(0u, "P");
		ItemNames.Add(1u, "Tv");
		ItemNames.Add(2u, "Av");
		ItemNames.Add(3u, "M");
		ItemNames.Add(4u, "Bulb");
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
			dispatcher.Raise(Commands.CommandId.SetAeModeSelect, (IntPtr)(long)value);
		}
	}

	public void HandleMessage(EventSource source, ErrorReport report)
	{
		CameraProperties camera = (CameraProperties)source;
		if (report.Kind == ErrorReport.MessageKind.PropertyChanged || report.Kind == ErrorReport.MessageKind.PropertyDescChanged)
		{
			if ((int)report.Parameter != 1078)
			{
				return;
			}
			uint value = camera.Battery();
			switch (report.Kind)
			{
			case ErrorReport.MessageKind.PropertyChanged:
				SelectItem(value);
				break;
			case ErrorReport.MessageKind.PropertyDescChanged:
				items = camera.Picture();
				RefreshItems(ref items);
				SelectItem(value);
				break;
			}
		}
	}
}
