using System;

internal sealed class ProcessHandleGuard : CommandAction
{
    IntPtr directoryItem = IntPtr.Zero;

    public ProcessHandleGuard(ref CameraProperties camera, ref IntPtr item)
        : base(ref camera)
    {
        directoryItem = item;
    }

    ~ProcessHandleGuard()
    {
        if (directoryItem != IntPtr.Zero)
        {
            NativeApi.Release(directoryItem);
            directoryItem = IntPtr.Zero;
        }
    }

    public override bool CanExecute()
    {
        if (!context.CanDownloadImage())
        {
            return true;
        }

        uint x = 0;
        IntPtr stream = IntPtr.Zero;
        NativeApi.ModuleInfo info;

        x = NativeApi.GetItemInfo(directoryItem, out info);
        if (x == 0) context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DownloadStarted, stream));
        if (x == 0) x = NativeApi.CreateFileStream(CaptureSettings.BaseDirectory + info.FileName, NativeApi.AccessMode.CreateAlways, NativeApi.OpenOptions.ReadWrite, out stream);
        if (x == 0) x = NativeApi.SetProgressCallback(stream, new NativeApi.NativeCallback(OnProgress), NativeApi.CallbackFlags.Periodically, stream);
        if (x == 0) x = NativeApi.Download(directoryItem, info.Size, stream);

        if (x == 0)
        {
            x = NativeApi.DownloadComplete(directoryItem);
            if (info.FileName.ToLower().Contains(StringResolver.LookupString(1204564247)))
            {
                if (CaptureSettings.ShowPreview)
                    NativeApi.DeleteItem(directoryItem);
            }
            else if (CaptureSettings.ShowOverlay)
            {
                NativeApi.DeleteItem(directoryItem);
            }
        }
        if (directoryItem != IntPtr.Zero)
        {
            x = NativeApi.Release(directoryItem);
            directoryItem = IntPtr.Zero;
        }
        if (stream != IntPtr.Zero) { x = NativeApi.Release(stream); stream = IntPtr.Zero; }

        if (x == 0) context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DownloadComplete, stream));
        if (x != 0) context.Dispatch(new ErrorReport(ErrorReport.MessageKind.Error, (IntPtr)(long)x));

        return true;
    }

    uint OnProgress(uint percent, IntPtr userContext, ref bool cancel)
    {
        context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DownloadProgress, (IntPtr)(long)percent));

        return 0;
    }
} // end of class ProcessHandleGuard
