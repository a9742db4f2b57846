using System;

// Click white balance in live view. Step 1 (MainForm's option button) turns the live-view cursor into a
// cross; step 2 (the picture box, after a click on the live view) sends the click point to the camera, which
// measures the white there and reports it (KeyedComboBox then makes it the manual white balance), and the
// cursor comes back.
internal sealed class AuxiliaryCommand : CommandAction
{
	private readonly uint step;

	public AuxiliaryCommand(ref CameraProperties camera, uint step) : base(ref camera)
	{
		this.step = step;
	}

	public override bool CanExecute()
	{
		if (step == 1u)
		{
			if (context.IsLocked())
			{
				context.Dispatch(new ErrorReport(ErrorReport.MessageKind.MouseCursor, (IntPtr)1));
			}
			return true;
		}
		uint result = NativeApi.SendCommand(context.Handle(), 260u, context.GetFocusPosition());
		context.Dispatch(new ErrorReport(ErrorReport.MessageKind.MouseCursor, IntPtr.Zero));
		if (result != 0u)
		{
			if (result == 129u)
			{
				context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DeviceBusy, IntPtr.Zero));
				return true;
			}
			context.Dispatch(new ErrorReport(ErrorReport.MessageKind.Error, (IntPtr)(long)result));
		}
		return true;
	}
}
