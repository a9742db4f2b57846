using System;

// Format a card (Canon sample's FormatVolumeCommand), shown by the PropertiesDialog progress dialog.
internal sealed class OpenHandleStep : CommandAction
{
	private readonly IntPtr volume;

	public OpenHandleStep(ref CameraProperties camera, ref IntPtr volume) : base(ref camera)
	{
		this.volume = volume;
	}

	public override bool CanExecute()
	{
		context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DownloadStarted, (IntPtr)1));
		uint result = NativeApi.FormatVolume(volume);
		if (result != 0u)
		{
			if (result == 129u)
			{
				context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DeviceBusy, IntPtr.Zero));
				return false;
			}
			context.Dispatch(new ErrorReport(ErrorReport.MessageKind.Error, (IntPtr)(long)result));
			return true;
		}
		context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DownloadProgress, (IntPtr)1));
		context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DownloadComplete, volume));
		return true;
	}
}
