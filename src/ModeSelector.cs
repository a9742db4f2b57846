using System;

internal sealed class ModeSelector : LookupComboBox, IMessageHandler
{
	private EventDispatcher dispatcher;

	private NativeApi.ItemList items;

	public ModeSelector()
	{
		ItemNames.Add(0u, StringResolver.LookupString(1204564322));
		ItemNames.Add(1u, StringResolver.LookupString(1204564344));
		ItemNames.Add(4u, StringResolver.LookupString(1204564310));
		ItemNames.Add(5u, StringResolver.LookupString(1204564146));
		ItemNames.Add(6u, StringResolver.LookupString(1204564109));
		ItemNames.Add(7u, StringResolver.LookupString(1204564208));
		ItemNames.Add(16u, StringResolver.LookupString(1204564172));
		ItemNames.Add(17u, StringResolver.LookupString(1204564004));
		ItemNames.Add(18u, StringResolver.LookupString(1204564027));
		ItemNames.Add(19u, StringResolver.LookupString(1204563993));
		ItemNames.Add(20u, StringResolver.LookupString(1204564086));
		ItemNames.Add(21u, StringResolver.LookupString(1204564057));
		ItemNames.Add(22u, StringResolver.LookupString(1204565940));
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
			dispatcher.Raise(Commands.CommandId.SetMode, (IntPtr)(long)value);
		}
	}

	public void HandleMessage(EventSource source, ErrorReport report)
	{
		CameraProperties camera = (CameraProperties)source;
		if (report.Kind == ErrorReport.MessageKind.PropertyChanged || report.Kind == ErrorReport.MessageKind.PropertyDescChanged)
		{
			if ((int)report.Parameter != 1025)
			{
				return;
			}
			uint value = camera.Aperture();
			switch (report.Kind)
			{
			case ErrorReport.MessageKind.PropertyChanged:
				SelectItem(value);
				break;
			case ErrorReport.MessageKind.PropertyDescChanged:
				items = camera.Thumbnail();
				RefreshItems(ref items);
				SelectItem(value);
				break;
			}
		}
	}
}
