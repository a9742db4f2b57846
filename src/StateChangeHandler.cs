/*
 * Drives the inherited progress value from reports: FAILED sets it to the report's parameter; DONE
 * flags a snapshot and zeroes it.
 */
using System;

internal sealed class StateChangeHandler : ThreadSafeProgressBar, IMessageHandler
{
	public StateChangeHandler()
	{
	}

	public void HandleMessage(EventSource x, ErrorReport y)
	{
		if (y.Kind == ErrorReport.MessageKind.FAILED)
		{
			uint x2 = (uint)(int)y.Parameter;
			this.UpdateValue(x2);
			return;
		}
		if (y.Kind != ErrorReport.MessageKind.DONE)
		{
			return;
		}
		CaptureSettings.SnapshotTaken = true;
		this.UpdateValue(0U);
	}
}
