using System;

internal sealed class StatusReporter : CommandAction
{
	private readonly uint parameter;

	public StatusReporter(ref CameraProperties camera, uint parameter)
		: base(ref camera)
	{
		this.parameter = parameter;
	}

	public override bool CanExecute()
	{
		uint result = NativeApi.SendCommand(context.Handle(), 258u, (int)parameter);
		if (result != 0)
		{
			if (result == 129)
			{
				context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DeviceBusy, IntPtr.Zero));
				return true;
			}
			context.Dispatch(new ErrorReport(ErrorReport.MessageKind.Error, (IntPtr)(long)result));
			return true;
		}
		return true;
	}
}
