using System;

// Take a picture (Canon sample's TakePictureCommand): press the shutter button completely, then release it.
// The picture reaches the host through the camera's object event (HookDispatcher → ProcessHandleGuard).
internal sealed class StatusCheck : CommandAction
{
	public StatusCheck(ref CameraProperties camera) : base(ref camera)
	{
	}

	public override bool CanExecute()
	{
		uint result = NativeApi.SendCommand(context.Handle(), 4u, 3);
		if (result == 0u)
		{
			result = NativeApi.SendCommand(context.Handle(), 4u, 0);
		}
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
