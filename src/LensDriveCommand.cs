using System;

// Drive the lens focus in live view (Canon sample's DriveLensCommand): near 1-3 or far 1-3 (0x8000 + step).
internal sealed class LensDriveCommand : CommandAction
{
	private readonly uint parameter;

	public LensDriveCommand(ref CameraProperties camera, uint parameter) : base(ref camera)
	{
		this.parameter = parameter;
	}

	public override bool CanExecute()
	{
		uint result = NativeApi.SendCommand(context.Handle(), 259u, (int)parameter);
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
