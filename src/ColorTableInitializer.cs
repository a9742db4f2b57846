using System;

internal sealed class ColorTableInitializer : CommandAction
{
    public ColorTableInitializer(ref CameraProperties camera) : base(ref camera) { }
    public override bool CanExecute()
    {
        NativeApi.SetPropertyData(this.context.Handle(), 16777216u, 344198641, 4, 16778261u);
        NativeApi.SetPropertyData(this.context.Handle(), 16777216u, 95646733, 4, 16778564u);
        NativeApi.SetPropertyData(this.context.Handle(), 16777216u, 397354417, 4, 16778274u);
        NativeApi.SetPropertyData(this.context.Handle(), 16777216u, 705434228, 4, 16778275u);
        NativeApi.SetPropertyData(this.context.Handle(), 16777216u, 1697663145, 4, 16778502u);
        NativeApi.SetPropertyData(this.context.Handle(), 16777216u, 551368201, 4, 16777732u);
        NativeApi.SetPropertyData(this.context.Handle(), 16777216u, 1367279965, 4, 16778296u);
        NativeApi.SetPropertyData(this.context.Handle(), 16777216u, 14759065, 4, 16778273u);
        NativeApi.SetPropertyData(this.context.Handle(), 16777216u, 1373447830, 4, 16777238u);
        NativeApi.SetPropertyData(this.context.Handle(), 16777216u, 16413175, 4, 16777239u);
        NativeApi.SetPropertyData(this.context.Handle(), 16777216u, 158860912, 4, 16777240u);
        NativeApi.CommitSettings(this.context.Handle());
        bool flag = false;
        uint num = 2u;
        if (!CaptureSettings.ShowPreview)
        {
            num = 3u;
        }
        uint num2 = NativeApi.SetPropertyData(this.context.Handle(), 11u, 0, 4, num);
        if (num2 == 0u)
        {
            num2 = NativeApi.SendStatusCommand(this.context.Handle(), 0u, 0);
        }
        if (num2 == 0u)
        {
            flag = true;
        }
        if (num2 == 0u)
        {
            NativeApi.NativeParams capacity;
            capacity.NumberOfFreeClusters = 2147483647;
            capacity.BytesPerSector = 4096;
            capacity.Reset = 1;
            num2 = NativeApi.SetCapacity(this.context.Handle(), capacity);
        }
        if (flag)
        {
            num2 = NativeApi.SendStatusCommand(this.context.Handle(), 1u, 0);
        }
        if (num2 > 0u)
        {
            this.context.Dispatch(new ErrorReport(ErrorReport.MessageKind.Error, (IntPtr)((long)((ulong)num2))));
        }
        return true;
    }
}
