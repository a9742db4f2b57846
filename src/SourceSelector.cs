using System;

// MainForm's ISO combo (property 1026); its names are CaptureSettings.KeyCodes' names, by which the booth sets the ISO.
internal sealed class SourceSelector : LookupComboBox, IMessageHandler
{
	private EventDispatcher dispatcher;

	private NativeApi.ItemList items;

	public SourceSelector()
	{
		ItemNames.Add(0u, StringResolver.LookupString(1204568032));
		ItemNames.Add(40u, StringResolver.LookupString(1204552602));
		ItemNames.Add(48u, StringResolver.LookupString(1204552674));
		ItemNames.Add(56u, StringResolver.LookupString(1204566032));
		ItemNames.Add(64u, StringResolver.LookupString(1204552683));
		ItemNames.Add(72u, StringResolver.LookupString(1204552692));
		ItemNames.Add(75u, StringResolver.LookupString(1204552702));
		ItemNames.Add(77u, StringResolver.LookupString(1204552648));
		ItemNames.Add(80u, StringResolver.LookupString(1204552658));
		ItemNames.Add(83u, StringResolver.LookupString(1204552668));
		ItemNames.Add(85u, StringResolver.LookupString(1204552486));
		ItemNames.Add(88u, StringResolver.LookupString(1204552496));
		ItemNames.Add(91u, StringResolver.LookupString(1204552506));
		ItemNames.Add(93u, StringResolver.LookupString(1204552452));
		ItemNames.Add(96u, StringResolver.LookupString(1204552462));
		ItemNames.Add(99u, StringResolver.LookupString(1204552472));
		ItemNames.Add(101u, StringResolver.LookupString(1204552547));
		ItemNames.Add(104u, StringResolver.LookupString(1204552558));
		ItemNames.Add(107u, StringResolver.LookupString(1204552569));
		ItemNames.Add(109u, StringResolver.LookupString(1204552516));
		ItemNames.Add(112u, StringResolver.LookupString(1204552527));
		ItemNames.Add(115u, StringResolver.LookupString(1204552538));
		ItemNames.Add(117u, StringResolver.LookupString(1204552357));
		ItemNames.Add(120u, StringResolver.LookupString(1204552368));
		ItemNames.Add(123u, StringResolver.LookupString(1204552379));
		ItemNames.Add(125u, StringResolver.LookupString(1204552326));
		ItemNames.Add(128u, StringResolver.LookupString(1204552338));
		ItemNames.Add(131u, StringResolver.LookupString(1204552350));
		ItemNames.Add(133u, StringResolver.LookupString(1204552426));
		ItemNames.Add(136u, StringResolver.LookupString(1204552438));
		ItemNames.Add(139u, StringResolver.LookupString(1204552386));
		ItemNames.Add(141u, StringResolver.LookupString(1204552398));
		ItemNames.Add(144u, StringResolver.LookupString(1204552410));
		ItemNames.Add(147u, StringResolver.LookupString(1204552230));
		ItemNames.Add(149u, StringResolver.LookupString(1204552242));
		ItemNames.Add(152u, StringResolver.LookupString(1204552254));
		ItemNames.Add(160u, StringResolver.LookupString(1204552203));
		ItemNames.Add(168u, StringResolver.LookupString(1204552216));
		ItemNames.Add(176u, StringResolver.LookupString(1204552293));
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
			dispatcher.Raise(Commands.CommandId.SetIso, (IntPtr)(long)value);
		}
	}

	public void HandleMessage(EventSource source, ErrorReport report)
	{
		CameraProperties camera = (CameraProperties)source;
		if (report.Kind == ErrorReport.MessageKind.PropertyChanged || report.Kind == ErrorReport.MessageKind.PropertyDescChanged)
		{
			if ((int)report.Parameter != 1026)
			{
				return;
			}
			uint value = camera.DriveMode();
			switch (report.Kind)
			{
			case ErrorReport.MessageKind.PropertyChanged:
				SelectItem(value);
				break;
			case ErrorReport.MessageKind.PropertyDescChanged:
				items = camera.Screen();
				RefreshItems(ref items);
				SelectItem(value);
				break;
			}
		}
	}
}
