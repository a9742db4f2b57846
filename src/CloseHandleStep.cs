using System;
using System.Collections.Generic;

// Delete every picture in a card's DCIM folders (Canon sample's DeleteAllFilesCommand), with the progress
// messages PropertiesDialog shows; stops when the dialog is cancelled.
internal sealed class CloseHandleStep : CommandAction
{
	private IntPtr volume;

	public CloseHandleStep(ref CameraProperties camera, ref IntPtr volume) : base(ref camera)
	{
		this.volume = volume;
	}

	public override bool CanExecute()
	{
		IntPtr directory = IntPtr.Zero;
		int folderCount;
		int total = 0;
		List<IntPtr> items = new List<IntPtr>();
		ModuleLocator locator = new ModuleLocator(ref context, ref volume);
		uint result = locator.LocateModule(context.Handle(), ref directory, out folderCount);
		if (result == 0u)
		{
			ModuleLocator.HandleBuffer buffer = new ModuleLocator.HandleBuffer(folderCount);
			buffer.Handle = directory;
			result = locator.CollectModules(ref directory, ref folderCount, ref total, ref buffer, ref items);
		}
		if (result == 0u)
		{
			context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DownloadStarted, (IntPtr)total));
			for (int i = 0; i < items.Count && result == 0u; i++)
			{
				if (context.JobState == CameraProperties.CameraState.ShuttingDown)
				{
					break;
				}
				result = NativeApi.DeleteItem(items[i]);
				NativeApi.Release(items[i]);
				context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DownloadProgress, (IntPtr)(i + 1)));
			}
		}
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
		context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DownloadComplete, volume));
		return true;
	}
}
