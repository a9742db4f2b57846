using System;

// MainForm's exposure compensation combo (property 1031).
internal sealed class BrightnessSelector : LookupComboBox, IMessageHandler
{
	private EventDispatcher dispatcher;

	private NativeApi.ItemList items;

	public BrightnessSelector()
	{
		ItemNames.Add(0x18u, "+3");
		ItemNames.Add(0x15u, "+2 2/3");
		ItemNames.Add(0x13u, "+2 1/3");
		ItemNames.Add(0x10u, "+2");
		ItemNames.Add(0x0Du, "+1 2/3");
		ItemNames.Add(0x0Bu, "+1 1/3");
		ItemNames.Add(0x08u, "+1");
		ItemNames.Add(0x05u, "+2/3");
		ItemNames.Add(0x03u, "+1/3");
		ItemNames.Add(0x00u, "0");
		ItemNames.Add(0xFDu, "-1/3");
		ItemNames.Add(0xFBu, "-2/3");
		ItemNames.Add(0xF8u, "-1");
		ItemNames.Add(0xF5u, "-1 1/3");
		ItemNames.Add(0xF3u, "-1 2/3");
		ItemNames.Add(0xF0u, "-2");
		ItemNames.Add(0xEDu, "-2 1/3");
		ItemNames.Add(0xEBu, "-2 2/3");
		ItemNames.Add(0xE8u, "-3");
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
			dispatcher.Raise(Commands.CommandId.SetExposureCompensation, (IntPtr)(long)value);
		}
	}

	public void HandleMessage(EventSource source, ErrorReport report)
	{
		CameraProperties camera = (CameraProperties)source;
		if (report.Kind == ErrorReport.MessageKind.PropertyChanged || report.Kind == ErrorReport.MessageKind.PropertyDescChanged)
		{
			if ((int)report.Parameter != 1031)
			{
				return;
			}
			uint value = camera.WhiteBalance();
			switch (report.Kind)
			{
			case ErrorReport.MessageKind.PropertyChanged:
				SelectItem(value);
				break;
			case ErrorReport.MessageKind.PropertyDescChanged:
				items = camera.Viewer();
				RefreshItems(ref items);
				SelectItem(value);
				break;
			}
		}
	}
}
