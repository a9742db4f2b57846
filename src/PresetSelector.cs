/*
 * A combo box that keeps a preset list in step with camera capability messages and sends the
 * chosen value as a metering-mode command through a host dispatcher. SetHost must be called before
 * a selection is committed.
 */
using System;

internal sealed class PresetSelector : LookupComboBox, IMessageHandler
{
	private EventDispatcher host;
	private NativeApi.ItemList items;
	public PresetSelector ()
	{
		this.ItemNames.Add (1U, StringResolver.LookupString (1204552185));
		this.ItemNames.Add (3U, StringResolver.LookupString (1204552141));
		this.ItemNames.Add (4U, StringResolver.LookupString (1204551975));
		this.ItemNames.Add (5U, StringResolver.LookupString (1204551998));
		// uint.MaxValue is a key like the others and maps to its own display string.
		this.ItemNames.Add (uint.MaxValue, StringResolver.LookupString (1204566456));
	}
	public void SetHost (ref EventDispatcher dispatcher)
	{
		this.host=dispatcher;
	}
	protected override void OnSelectionChangeCommitted (EventArgs e)
	{
		if (this.SelectedItem != null) {
			// The selected index picks the raw value from the last list received, and that value
			// is sent.
			uint key=(uint) this.items.Values [this.SelectedIndex];
			this.host.Raise (Commands.CommandId.SetMeteringMode, new IntPtr ((long)key));
		}
	}
	public void HandleMessage (EventSource source, ErrorReport message)
	{
		CameraProperties properties=(CameraProperties)(object) source;
		// Only value or capability changes for parameter 1027 get past this check. A capability
		// change reloads the list from Panel before reselecting.
		if (message.Kind != ErrorReport.MessageKind.CapabilityValueChanged && message.Kind != ErrorReport.MessageKind.CapabilityChanged || (int)message.Parameter != 1027)
			return;
		uint value=properties.ImageQuality ();
		switch (message.Kind) {
			case ErrorReport.MessageKind.CapabilityValueChanged:
				this.SelectItem (value);
				break;
			case ErrorReport.MessageKind.CapabilityChanged:
				this.items=properties.Panel ();
				this.RefreshItems (ref this.items);
				this.SelectItem (value);
				break;
		}
	}
}
