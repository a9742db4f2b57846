using System;

internal sealed class ListSelectionBox : LookupComboBox, IMessageHandler
{
	private EventDispatcher dispatcher;

	private NativeApi.ItemList itemList;

	public ListSelectionBox()
	{
		ItemNames.Add(0u, "");
		ItemNames.Add(8u, StringResolver.LookupString(1204566479));
		ItemNames.Add(11u, StringResolver.LookupString(1204566489));
		ItemNames.Add(12u, StringResolver.LookupString(1204566307));
		ItemNames.Add(13u, StringResolver.LookupString(1204566307));
		ItemNames.Add(16u, StringResolver.LookupString(1204566317));
		ItemNames.Add(19u, StringResolver.LookupString(1204566327));
		ItemNames.Add(20u, StringResolver.LookupString(1204566273));
		ItemNames.Add(21u, StringResolver.LookupString(1204566273));
		ItemNames.Add(24u, StringResolver.LookupString(1204566283));
		ItemNames.Add(27u, StringResolver.LookupString(1204566293));
		ItemNames.Add(28u, StringResolver.LookupString(1204566303));
		ItemNames.Add(29u, StringResolver.LookupString(1204566303));
		ItemNames.Add(32u, StringResolver.LookupString(1204566377));
		ItemNames.Add(35u, StringResolver.LookupString(1204566387));
		ItemNames.Add(128u, StringResolver.LookupString(1204566397));
		ItemNames.Add(133u, StringResolver.LookupString(1204566343));
		ItemNames.Add(36u, StringResolver.LookupString(1204566353));
		ItemNames.Add(37u, StringResolver.LookupString(1204566353));
		ItemNames.Add(40u, StringResolver.LookupString(1204566363));
		ItemNames.Add(43u, StringResolver.LookupString(1204566181));
		ItemNames.Add(44u, StringResolver.LookupString(1204566181));
		ItemNames.Add(45u, StringResolver.LookupString(1204566191));
		ItemNames.Add(48u, StringResolver.LookupString(1204566201));
		ItemNames.Add(51u, StringResolver.LookupString(1204566147));
		ItemNames.Add(52u, StringResolver.LookupString(1204566157));
		ItemNames.Add(53u, StringResolver.LookupString(1204566167));
		ItemNames.Add(56u, StringResolver.LookupString(1204566241));
		ItemNames.Add(59u, StringResolver.LookupString(1204566251));
		ItemNames.Add(60u, StringResolver.LookupString(1204566261));
		ItemNames.Add(61u, StringResolver.LookupString(1204566271));
		ItemNames.Add(64u, StringResolver.LookupString(1204566216));
		ItemNames.Add(67u, StringResolver.LookupString(1204566225));
		ItemNames.Add(68u, StringResolver.LookupString(1204566225));
		ItemNames.Add(69u, StringResolver.LookupString(1204566234));
		ItemNames.Add(72u, StringResolver.LookupString(1204566051));
		ItemNames.Add(75u, StringResolver.LookupString(1204566060));
		ItemNames.Add(76u, StringResolver.LookupString(1204566069));
		ItemNames.Add(77u, StringResolver.LookupString(1204566078));
		ItemNames.Add(80u, StringResolver.LookupString(1204566023));
		ItemNames.Add(83u, StringResolver.LookupString(1204566032));
		ItemNames.Add(84u, StringResolver.LookupString(1204566041));
		ItemNames.Add(85u, StringResolver.LookupString(1204566114));
		ItemNames.Add(88u, StringResolver.LookupString(1204566123));
		ItemNames.Add(91u, StringResolver.LookupString(1204566132));
		ItemNames.Add(92u, StringResolver.LookupString(1204566141));
		ItemNames.Add(93u, StringResolver.LookupString(1204566086));
		ItemNames.Add(96u, StringResolver.LookupString(1204566095));
		ItemNames.Add(99u, StringResolver.LookupString(1204566104));
		ItemNames.Add(100u, StringResolver.LookupString(1204567969));
		ItemNames.Add(101u, StringResolver.LookupString(1204567978));
		ItemNames.Add(104u, StringResolver.LookupString(1204567987));
		ItemNames.Add(107u, StringResolver.LookupString(1204567996));
		ItemNames.Add(108u, StringResolver.LookupString(1204567941));
		ItemNames.Add(109u, StringResolver.LookupString(1204567950));
		ItemNames.Add(112u, StringResolver.LookupString(1204567959));
		ItemNames.Add(255u, StringResolver.LookupString(1204568032));
		ItemNames.Add(uint.MaxValue, StringResolver.LookupString(1204566456));
	}

	public void SetNotifier(ref EventDispatcher x)
	{
		dispatcher = x;
	}

	protected override void OnSelectionChangeCommitted(System.EventArgs x)
	{
		if (base.SelectedItem != null)
		{
			uint value = (uint)itemList.Values[base.SelectedIndex];
			dispatcher.Raise(Commands.CommandId.ItemSelected, (System.IntPtr)(long)value);
		}
	}

	public void HandleMessage(EventSource x, ErrorReport y)
	{
		CameraProperties camera = (CameraProperties)(object)x;
		if (y.Kind == ErrorReport.MessageKind.ValueChanged || y.Kind == ErrorReport.MessageKind.ItemsChanged)
		{
			if ((int)y.Parameter == 1029)
			{
				uint value = camera.ExposureCompensation();
				switch (y.Kind)
				{
				case ErrorReport.MessageKind.ValueChanged:
					SelectItem(value);
					break;
				case ErrorReport.MessageKind.ItemsChanged:
					itemList = camera.Movie();
					RefreshItems(ref itemList);
					SelectItem(value);
					break;
				}
			}
		}
	}
}
