using System;

// A camera event (Canon sample's CameraEvent) that CameraProperties hands to its listeners: what happened
// and its parameter (a property id, a count, a percentage, an error code or a pointer to the data).
public sealed class ErrorReport
{
	// Several names stand for one kind (the callers' names for it).
	public enum MessageKind
	{
		PropertyChanged,
		PropertyDescChanged,
		DownloadStarted,
		DownloadComplete,
		Error,
		DeviceBusy,
		DownloadProgress,
		ShutDown,
		EvfDataChanged,
		AngleInfo,
		MouseCursor,
		FocusPointChanged,
		PropertyReset,
		CommandStarted,
		CapabilityValueChanged = PropertyChanged,
		ValueChanged = PropertyChanged,
		Notify = PropertyChanged,
		RequestProperty = PropertyChanged,
		CapabilityChanged = PropertyDescChanged,
		PropertyOptionsChanged = PropertyDescChanged,
		ItemsChanged = PropertyDescChanged,
		RequestPropertyDesc = PropertyDescChanged,
		SendMessageFailed = Error,
		BusyReply = DeviceBusy,
		FAILED = DownloadProgress,
		DONE = DownloadComplete,
		CameraPositionChanged = AngleInfo,
		SessionClosed = ShutDown
	}

	private readonly MessageKind kind;

	private readonly IntPtr parameter;

	public ErrorReport(MessageKind kind, IntPtr parameter)
	{
		this.kind = kind;
		this.parameter = parameter;
	}

	public MessageKind Kind
	{
		get
		{
			return this.kind;
		}
	}

	public IntPtr Parameter
	{
		get
		{
			return this.parameter;
		}
	}
}
