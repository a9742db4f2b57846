using System;

// Start live view (Canon sample's StartEvfCommand): live-view mode on, then the PC added to the live-view
// output devices (Evf_OutputDevice bit 2). The picture box starts downloading frames when the camera
// reports the output device changed.
internal sealed class DepPolicyHook : CommandAction
{
	public DepPolicyHook(ref CameraProperties camera) : base(ref camera)
	{
	}

	public override bool CanExecute()
	{
		uint device = context.FocusMode();
		if (device != uint.MaxValue && (device & 2u) != 0u)
		{
			return true;
		}
		uint result = 0u;
		if (context.Focus() != 1u)
		{
			result = NativeApi.SetPropertyData(context.Handle(), 1281u, 0, 4, 1u);
		}
		if (result == 0u)
		{
			if (device == uint.MaxValue)
			{
				result = NativeApi.GetPropertyData(context.Handle(), 1280u, 0, out device);
			}
			if (result == 0u)
			{
				result = NativeApi.SetPropertyData(context.Handle(), 1280u, 0, 4, device | 2u);
			}
		}
		if (result != 0u)
		{
			if (result == 41218u)
			{
				return false;
			}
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
