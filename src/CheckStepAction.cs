/// <summary>
/// Sends command 4 with the stored parameter and returns true on every path. A nonzero status is
/// reported as DeviceBusy for 129, or as Error carrying the code otherwise. On success with
/// parameter 3 and Aperture neither 1 nor 4, it enables image download.
/// </summary>
internal sealed class CheckStepAction : CommandAction
{
	private readonly uint parameter;
    public CheckStepAction(ref CameraProperties camera, uint parameter) : base(ref camera)
	{
		this.parameter = parameter;
	}
	public override bool CanExecute()
	{
		uint num = NativeApi.SendCommand(context.Handle(), 4u, (int)parameter);
		if (num != 0u)
		{
			if (num == 129u)
			{
				context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DeviceBusy, global::System.IntPtr.Zero));
				return true;
			}
			context.Dispatch(new ErrorReport(ErrorReport.MessageKind.Error, (System.IntPtr)(long)((ulong)num)));
			return true;
		}
		else
		{
			if (parameter == 3u && context.Aperture() != 1u && context.Aperture() != 4u)
			{
				context.CanDownloadImage(true);
			}
			return true;
		}
	}
}
