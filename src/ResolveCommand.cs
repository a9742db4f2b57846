using System;

internal sealed class ResolveCommand : CommandAction
{
    private readonly uint propertyId;

    public ResolveCommand(ref CameraProperties camera, uint propertyId) : base(ref camera)
    {
        this.propertyId = propertyId;
    }

    public override bool CanExecute()
    {
        uint num = this.FetchProperty(this.propertyId);
        if (num > 0u)
        {
            if (num == 129u)
            {
                this.context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DeviceBusy, IntPtr.Zero));
                return false;
            }
            this.context.Dispatch(new ErrorReport(ErrorReport.MessageKind.Error, (IntPtr)((long)((ulong)num))));
        }
        return true;
    }

    private uint FetchProperty(uint id)
    {
        uint num = 0u;
        bool flag = (ulong)id == 65535uL;
        uint result;
        if (flag)
        {
            num = this.FetchProperty(1078u);
            if (num == 0u)
            {
                num = this.FetchProperty(1025u);
            }
            if (num == 0u)
            {
                num = this.FetchProperty(262u);
            }
            if (num == 0u)
            {
                num = this.FetchProperty(1030u);
            }
            if (num == 0u)
            {
                num = this.FetchProperty(1029u);
            }
            if (num == 0u)
            {
                num = this.FetchProperty(1026u);
            }
            if (num == 0u)
            {
                num = this.FetchProperty(1027u);
            }
            if (num == 0u)
            {
                num = this.FetchProperty(1031u);
            }
            if (num == 0u)
            {
                num = this.FetchProperty(256u);
            }
            if (num == 0u)
            {
                num = this.FetchProperty(1034u);
            }
            if (num == 0u)
            {
                num = this.FetchProperty(8u);
            }
            if (num == 0u)
            {
                num = this.FetchProperty(16778261u);
            }
            if (num == 0u)
            {
                num = this.FetchProperty(16778275u);
            }
            if (num == 0u)
            {
                num = this.FetchProperty(16778502u);
            }
            if (num == 0u)
            {
                num = this.FetchProperty(16778274u);
            }
            if (num == 0u)
            {
                num = this.FetchProperty(16778296u);
            }
            if (num == 0u)
            {
                num = this.FetchProperty(16778273u);
            }
            result = num;
        }
        else
        {
            NativeApi.NativeStatus dataType;
            int num2;
            num = NativeApi.GetPropertySize(this.context.Handle(), id, 0, out dataType, out num2);
            if (num == 0u)
            {
                if (dataType == NativeApi.NativeStatus.UInt32)
                {
                    uint b;
                    num = NativeApi.GetPropertyData(this.context.Handle(), id, 0, out b);
                    if (num == 0u)
                    {
                        this.context.ApplyPropertyValue(id, b);
                    }
                }
                else
                {
                    uint num3;
                    if (dataType == NativeApi.NativeStatus.Int32)
                    {
                        num = NativeApi.GetPropertyData(this.context.Handle(), id, 0, out num3);
                        if (num == 0u)
                        {
                            this.context.ApplyCodeValue(id, num3);
                        }
                    }
                    else
                    {
                        if (dataType == NativeApi.NativeStatus.String)
                        {
                            string text;
                            num = NativeApi.GetPropertyData(this.context.Handle(), id, 0, out text);
                            if (num == 0u)
                            {
                                this.context.ApplyStringProperty(id, text);
                            }
                        }
                        else
                        {
                            if (dataType == NativeApi.NativeStatus.FocusInfo)
                            {
                                NativeApi.EdsFocusInfo value;
                                num = NativeApi.GetPropertyData(this.context.Handle(), id, 0, out value);
                                if (num == 0u)
                                {
                                    this.context.ApplyFocusInfo(id, value);
                                }
                            }
                            else
                            {
                                if (dataType == NativeApi.NativeStatus.ByteBlock)
                                {
                                    byte[] array;
                                    num = NativeApi.GetPropertyData(this.context.Handle(), id, 0, out array);
                                    if (num == 0u)
                                    {
                                        this.context.ApplyByteProperty(id, array);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                if (dataType == NativeApi.NativeStatus.FocusInfo || num == 80u)
                {
                    this.context.FocusInfo(default(NativeApi.EdsFocusInfo));
                    num = 0u;
                }
            }
            if (num == 0u)
            {
                this.context.Dispatch(new ErrorReport(ErrorReport.MessageKind.PropertyChanged, (IntPtr)((long)((ulong)id))));
            }
            result = num;
        }
        return result;
    }
}
