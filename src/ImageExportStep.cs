using System.Collections.Generic;

internal sealed class ImageExportStep : CommandAction
{
    private static ModuleLocator.HandleBuffer buffer;

    private nint targetHandle;
    private static int downloadIndex = 0;
    private static int itemCount = 0;
    private static List<nint> items = new List<nint>();

    public ImageExportStep(ref CameraProperties x, ref nint y)
        : base(ref x)
    {
        targetHandle = y;
    }

    public override bool CanExecute()
    {
        nint handle = context.Handle();
        nint directory = System.IntPtr.Zero;
        ModuleLocator locator = new ModuleLocator(ref context, ref targetHandle);
        if (downloadIndex == 0)
        {
            int count;
            locator.LocateModule(handle, ref directory, out count);
            buffer = new ModuleLocator.HandleBuffer(count) { Handle = directory };
            if (locator.CollectModules(ref directory, ref count, ref itemCount, ref buffer, ref items) != 0u)
            {
                return false;
            }
            context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DownloadStarted, (System.IntPtr)itemCount));
        }

        if (DownloadItems(handle) != 0)
        {
            return false;
        }
        return true;
    }

    private uint DownloadItems(nint handle)
    {
        nint item;
        NativeApi.ModuleInfo info = default(NativeApi.ModuleInfo);
        info.FileName = string.Empty;
        info.Size = 0ul;
        for (int i = 0; i < items.Count; i++)
        {
            item = items[downloadIndex];
            uint result = NativeApi.GetDirectoryItemInfo(item, out info);
            if (result != 0)
            {
                return result;
            }

            nint stream;
            result = NativeApi.CreateFileStream(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures) + StringResolver.LookupString(1204564239) + info.FileName, NativeApi.AccessMode.CreateAlways, NativeApi.OpenOptions.ReadWrite, out stream);
            if (result != 0)
            {
                return result;
            }

            result = NativeApi.Download(item, info.Size, stream);
            if (result != 0)
            {
                return result;
            }

            result = NativeApi.DownloadComplete(item);
            if (result != 0)
            {
                return result;
            }

            NativeApi.Release(item);
            NativeApi.Release(stream);
            downloadIndex++;
            if (context.JobState == CameraProperties.CameraState.ShuttingDown)
            {
                context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DownloadComplete, (System.IntPtr)i));
                downloadIndex = 0;
                items.Clear();
            }
            else
            {
                context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DownloadProgress, (System.IntPtr)downloadIndex));
            }
        }

        context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DownloadComplete, handle));
        downloadIndex = 0;
        items.Clear();
        return 0u;
    }
}
