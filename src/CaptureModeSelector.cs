/*
 * A combo box that keeps a capture-mode list in step with camera capability messages and sends the
 * chosen value back through a host dispatcher. SetHost must be called before a selection is
 * committed.
 */
using System;

internal sealed class CaptureModeSelector : LookupComboBox, IMessageHandler
{
	private EventDispatcher host;
	private NativeApi.ItemList items;
	public CaptureModeSelector ()
	{
		this.ItemNames.Add (0U, StringResolver.LookupString (1204568032));
		this.ItemNames.Add (1U, StringResolver.LookupString (1204565157));
		this.ItemNames.Add (2U, StringResolver.LookupString (1204565166));
		this.ItemNames.Add (3U, StringResolver.LookupString (1204565121));
	}
	public void SetHost (ref EventDispatcher dispatcher)
	{
		this.host=dispatcher;
	}
	protected override void OnSelectionChangeCommitted (EventArgs e)
	{
		if (this.SelectedItem != null) {
			// The selected index picks the raw value from the last list received, and that value
			// is what the command carries.
			uint key=(uint) this.items.Values [this.SelectedIndex];
			this.host.Raise (Commands.CommandId.SetCaptureMode, new IntPtr ((long)key));
		}
	}
	public void HandleMessage (EventSource source, ErrorReport message)
	{
		CameraProperties properties=(CameraProperties)(object) source;
		// Only value or capability changes for parameter 1537 get past this check. A value change
		// just reselects; a capability change first reloads the list.
		if (message.Kind != ErrorReport.MessageKind.CapabilityValueChanged && message.Kind != ErrorReport.MessageKind.CapabilityChanged || (int)message.Parameter != 1537)
			return;
		uint value=properties.Tone ();
		switch (message.Kind) {
			case ErrorReport.MessageKind.CapabilityValueChanged:
				this.SelectItem (value);
				break;
			case ErrorReport.MessageKind.CapabilityChanged:
				this.items=properties.Remote ();
				this.RefreshItems (ref this.items);
				this.SelectItem (value);
				break;
		}
	}
}
