/*
 * A combo box that lists camera codes by name and keeps them in step with the camera. The
 * constructor fills a fixed table of uint codes mapped to looked-up labels. SetHost must supply
 * the dispatcher before the user commits a choice, which is then raised as SetSelectedValue.
 * HandleMessage reacts only to property messages whose parameter is 16778275. On a description
 * change it reloads the item list, and on either kind it reselects the camera's current value.
 */
using System;

internal sealed class ListSelectionHandler : LookupComboBox, IMessageHandler
{
	private EventDispatcher dispatcher;

	private NativeApi.ItemList itemList;

	public ListSelectionHandler()
	{
		// Each code maps to a label fetched through StringResolver. The Add calls are not in
		// numeric order.
		base.ItemNames.Add(0x200, StringResolver.LookupString(1204551964));
		base.ItemNames.Add(528u, StringResolver.LookupString(1204552049));
		base.ItemNames.Add(560u, StringResolver.LookupString(1204552019));
		base.ItemNames.Add(0x310, StringResolver.LookupString(1204551861));
		base.ItemNames.Add(0x330, StringResolver.LookupString(1204551831));
		base.ItemNames.Add(1024u, StringResolver.LookupString(1204551929));
		base.ItemNames.Add(1040u, StringResolver.LookupString(1204551886));
		base.ItemNames.Add(1072u, StringResolver.LookupString(1204551728));
		base.ItemNames.Add(1280u, StringResolver.LookupString(1204551698));
		base.ItemNames.Add(1296u, StringResolver.LookupString(1204551783));
		base.ItemNames.Add(1328u, StringResolver.LookupString(1204551753));
		base.ItemNames.Add(1552u, StringResolver.LookupString(1204553643));
		base.ItemNames.Add(1584u, StringResolver.LookupString(1204553613));
		base.ItemNames.Add(1808u, StringResolver.LookupString(1204553711));
		base.ItemNames.Add(1840u, StringResolver.LookupString(1204553681));
		// Each code from 4624 to 5936, apart from 5169 and 5425, is 4096 above an earlier code and
		// reuses that code's label id, so the two show the same text. For example, 528 and 4624
		// both use 1204552049.
		base.ItemNames.Add(4624u, StringResolver.LookupString(1204552049));
		base.ItemNames.Add(4656u, StringResolver.LookupString(1204552019));
		base.ItemNames.Add(4880u, StringResolver.LookupString(1204551861));
		base.ItemNames.Add(4912u, StringResolver.LookupString(1204551831));
		base.ItemNames.Add(5136u, StringResolver.LookupString(1204551886));
		base.ItemNames.Add(5168u, StringResolver.LookupString(1204551728));
		base.ItemNames.Add(5169u, StringResolver.LookupString(1204553523));
		base.ItemNames.Add(5392u, StringResolver.LookupString(1204551783));
		base.ItemNames.Add(5424u, StringResolver.LookupString(1204551753));
		base.ItemNames.Add(5425u, StringResolver.LookupString(1204553490));
		base.ItemNames.Add(5648u, StringResolver.LookupString(1204553643));
		base.ItemNames.Add(5680u, StringResolver.LookupString(1204553613));
		base.ItemNames.Add(5904u, StringResolver.LookupString(1204553711));
		base.ItemNames.Add(5936u, StringResolver.LookupString(1204553681));
		base.ItemNames.Add(67072u, StringResolver.LookupString(1204553585));
		base.ItemNames.Add(67328u, StringResolver.LookupString(1204553541));
		base.ItemNames.Add(67600u, StringResolver.LookupString(1204553561));
		base.ItemNames.Add(67856u, StringResolver.LookupString(1204553402));
		base.ItemNames.Add(70704u, StringResolver.LookupString(1204553371));
		base.ItemNames.Add(70705u, StringResolver.LookupString(1204553468));
		base.ItemNames.Add(70960u, StringResolver.LookupString(1204553437));
		base.ItemNames.Add(70961u, StringResolver.LookupString(1204553278));
		base.ItemNames.Add(71184u, StringResolver.LookupString(1204553244));
		// 71216 reuses the label id of 70705, so both display the same text.
		base.ItemNames.Add(71216u, StringResolver.LookupString(1204553468));
		base.ItemNames.Add(71440u, StringResolver.LookupString(1204553341));
		base.ItemNames.Add(71472u, StringResolver.LookupString(1204553310));
		base.ItemNames.Add(71696u, StringResolver.LookupString(1204553151));
		base.ItemNames.Add(71728u, StringResolver.LookupString(1204553185));
		base.ItemNames.Add(71952u, StringResolver.LookupString(1204553155));
		base.ItemNames.Add(71984u, StringResolver.LookupString(1204552997));
		base.ItemNames.Add(132096u, StringResolver.LookupString(1204552967));
		base.ItemNames.Add(132352u, StringResolver.LookupString(1204552986));
		base.ItemNames.Add(197184u, StringResolver.LookupString(1204553069));
		base.ItemNames.Add(197440u, StringResolver.LookupString(1204553037));
		base.ItemNames.Add(197696u, StringResolver.LookupString(1204552877));
		base.ItemNames.Add(197952u, StringResolver.LookupString(1204552845));
		base.ItemNames.Add(332304u, StringResolver.LookupString(1204552941));
		base.ItemNames.Add(332336u, StringResolver.LookupString(1204552911));
		base.ItemNames.Add(332560u, StringResolver.LookupString(1204552753));
		base.ItemNames.Add(332592u, StringResolver.LookupString(1204552723));
		base.ItemNames.Add(332816u, StringResolver.LookupString(1204552821));
		base.ItemNames.Add(332848u, StringResolver.LookupString(1204552791));
		base.ItemNames.Add(333072u, StringResolver.LookupString(1204558777));
		base.ItemNames.Add(333104u, StringResolver.LookupString(1204558747));
		base.ItemNames.Add(201232u, StringResolver.LookupString(1204558845));
		base.ItemNames.Add(201264u, StringResolver.LookupString(1204558815));
		base.ItemNames.Add(201488u, StringResolver.LookupString(1204558593));
		base.ItemNames.Add(201520u, StringResolver.LookupString(1204558691));
		base.ItemNames.Add(201744u, StringResolver.LookupString(1204558661));
		base.ItemNames.Add(201776u, StringResolver.LookupString(1204558503));
		base.ItemNames.Add(202000u, StringResolver.LookupString(1204558473));
		base.ItemNames.Add(202032u, StringResolver.LookupString(1204558571));
		base.ItemNames.Add(202256u, StringResolver.LookupString(1204558541));
		base.ItemNames.Add(202288u, StringResolver.LookupString(1204558383));
		base.ItemNames.Add(202512u, StringResolver.LookupString(1204558353));
		base.ItemNames.Add(202544u, StringResolver.LookupString(1204558451));
		base.ItemNames.Add(333328u, StringResolver.LookupString(1204558421));
		base.ItemNames.Add(333360u, StringResolver.LookupString(1204558263));
		base.ItemNames.Add(333584u, StringResolver.LookupString(1204558233));
		base.ItemNames.Add(333616u, StringResolver.LookupString(1204558331));
		base.ItemNames.Add(668272u, StringResolver.LookupString(1204558301));
		base.ItemNames.Add(668528u, StringResolver.LookupString(1204558143));
		base.ItemNames.Add(668784u, StringResolver.LookupString(1204558177));
		base.ItemNames.Add(669040u, StringResolver.LookupString(1204558147));
		base.ItemNames.Add(669296u, StringResolver.LookupString(1204557989));
		base.ItemNames.Add(669552u, StringResolver.LookupString(1204557959));
		base.ItemNames.Add(134418960u, StringResolver.LookupString(1204558057));
		base.ItemNames.Add(134418992u, StringResolver.LookupString(1204558032));
		base.ItemNames.Add(134419216u, StringResolver.LookupString(1204557879));
		base.ItemNames.Add(134419248u, StringResolver.LookupString(1204557854));
		base.ItemNames.Add(134419472u, StringResolver.LookupString(1204557893));
		base.ItemNames.Add(134419504u, StringResolver.LookupString(1204559788));
		base.ItemNames.Add(134419728u, StringResolver.LookupString(1204559763));
		base.ItemNames.Add(134419760u, StringResolver.LookupString(1204559866));
		base.ItemNames.Add(134419984u, StringResolver.LookupString(1204559649));
		base.ItemNames.Add(134420016u, StringResolver.LookupString(1204559624));
		base.ItemNames.Add(134420240u, StringResolver.LookupString(1204559727));
		base.ItemNames.Add(134420272u, StringResolver.LookupString(1204559702));
		base.ItemNames.Add(6160u, StringResolver.LookupString(1204559549));
		base.ItemNames.Add(6416u, StringResolver.LookupString(1204559584));
		// The largest uint gets label id 1204566456, the same id StatusTextHandler uses for its
		// final fallback label.
		base.ItemNames.Add(uint.MaxValue, StringResolver.LookupString(1204566456));
	}

	/// <summary>
	/// Must be called before any selection is committed, since dispatcher stays null until then.
	/// </summary>
	public void SetHost(ref EventDispatcher host)
	{
		dispatcher = host;
	}

	protected override void OnSelectionChangeCommitted(EventArgs e)
	{
		if (base.SelectedItem != null)
		{
			// The combo's SelectedIndex indexes itemList.Values, so the displayed items must line
			// up with that list. itemList is only assigned by a PropertyDescChanged message.
			uint value = (uint)itemList.Values[base.SelectedIndex];
			// Going through long keeps the uint non-negative when it becomes a pointer-sized
			// value.
			dispatcher.Raise(Commands.CommandId.SetSelectedValue, (IntPtr)(long)value);
		}
	}

	public void HandleMessage(EventSource source, ErrorReport message)
	{
		// The source must be a CameraProperties; any other type throws InvalidCastException.
		CameraProperties camera = (CameraProperties)source;
		switch (message.Kind)
		{
		case ErrorReport.MessageKind.PropertyChanged:
		case ErrorReport.MessageKind.PropertyDescChanged:
		{
			// Messages about any other parameter are ignored.
			if (message.Parameter != (IntPtr)16778275)
			{
				break;
			}
			// The current value is read before the list is refreshed, so it can be reselected
			// after the refresh.
			uint value = camera.DeviceId();
			if (message.Kind == ErrorReport.MessageKind.PropertyDescChanged)
			{
				itemList = camera.Sensor();
				// When Sharpness() is 0, the count is forced to 0 before RefreshItems, so the
				// refresh gets an empty list.
				if (camera.Sharpness() == 0)
				{
					itemList.Count = 0;
				}
				RefreshItems(ref itemList);
			}
			// Runs for both message kinds, so a plain value change only moves the selection.
			SelectItem(value);
			break;
		}
		}
	}
}
