using System;

// Switch the camera between still (264) and movie (263) shooting; the camera then reports its fixed-movie
// property, which MainForm shows on its still/movie radio buttons.
internal sealed class OutputDeviceCommand : CommandAction
{
	private readonly uint command;

	public OutputDeviceCommand(ref CameraProperties camera, uint command) : base(ref camera)
	{
		this.command = command;
	}

	public override bool CanExecute()
	{
		uint result = NativeApi.SendCommand(context.Handle(), command, 0);
		if (result != 0u)
		{
			if (result == 129u)
			{
				context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DeviceBusy, IntPtr.Zero));
				return false;
			}
			context.Dispatch(new ErrorReport(ErrorReport.MessageKind.Error, (IntPtr)(long)result));
		}
		return true;
	}
}
