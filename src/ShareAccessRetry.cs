using System.Threading;

internal sealed class ShareAccessRetry : CommandAction
{
    public ShareAccessRetry(ref CameraProperties x)
        : base(ref x)
    {
    }

    public override bool CanExecute()
    {
        uint num = 0u;
        uint num2 = context.FocusMode();
        if ((num2 & 2u) == 0)
        {
            return true;
        }

        int num3;
        int num4;
        NativeApi.NativeStatus dataType;
        if (context.MeteringMode() != 0)
        {
            NativeApi.GetPropertySize(context.Handle(), 1284u, 0, out dataType, out num3);
            num = NativeApi.SetPropertyData(context.Handle(), 1284u, 0, num3, 0u);
            if (num == 0)
            {
                Thread.Sleep(500);
            }
        }

        if (num == 0)
        {
            num2 &= 4294967293u;
            NativeApi.GetPropertySize(context.Handle(), 1280u, 0, out dataType, out num4);
            num = NativeApi.SetPropertyData(context.Handle(), 1280u, 0, num4, num2);
        }

        if (num != 0)
        {
            if (num == 41218)
            {
                return false;
            }

            if (num == 129)
            {
                context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DeviceBusy, System.IntPtr.Zero));
                return false;
            }

            context.Dispatch(new ErrorReport(ErrorReport.MessageKind.Error, (System.IntPtr)(long)num));
            return false;
        }

        context.Temperature(1u);
        context.Dispatch(new ErrorReport(ErrorReport.MessageKind.PropertyReset, System.IntPtr.Zero));
        return true;
    }
}
