using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Threading;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;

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
        bool flag = num > 0u;
        if (flag)
        {
            bool flag2 = num == 129u;
            if (flag2)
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
            bool flag2 = num == 0u;
            if (flag2)
            {
                num = this.FetchProperty(1025u);
            }
            bool flag3 = num == 0u;
            if (flag3)
            {
                num = this.FetchProperty(262u);
            }
            bool flag4 = num == 0u;
            if (flag4)
            {
                num = this.FetchProperty(1030u);
            }
            bool flag5 = num == 0u;
            if (flag5)
            {
                num = this.FetchProperty(1029u);
            }
            bool flag6 = num == 0u;
            if (flag6)
            {
                num = this.FetchProperty(1026u);
            }
            bool flag7 = num == 0u;
            if (flag7)
            {
                num = this.FetchProperty(1027u);
            }
            bool flag8 = num == 0u;
            if (flag8)
            {
                num = this.FetchProperty(1031u);
            }
            bool flag9 = num == 0u;
            if (flag9)
            {
                num = this.FetchProperty(256u);
            }
            bool flag10 = num == 0u;
            if (flag10)
            {
                num = this.FetchProperty(1034u);
            }
            bool flag11 = num == 0u;
            if (flag11)
            {
                num = this.FetchProperty(8u);
            }
            bool flag12 = num == 0u;
            if (flag12)
            {
                num = this.FetchProperty(16778261u);
            }
            bool flag13 = num == 0u;
            if (flag13)
            {
                num = this.FetchProperty(16778275u);
            }
            bool flag14 = num == 0u;
            if (flag14)
            {
                num = this.FetchProperty(16778502u);
            }
            bool flag15 = num == 0u;
            if (flag15)
            {
                num = this.FetchProperty(16778274u);
            }
            bool flag16 = num == 0u;
            if (flag16)
            {
                num = this.FetchProperty(16778296u);
            }
            bool flag17 = num == 0u;
            if (flag17)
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
            bool flag18 = num == 0u;
            if (flag18)
            {
                bool flag19 = dataType == NativeApi.NativeStatus.UInt32;
                if (flag19)
                {
                    uint b;
                    num = NativeApi.GetPropertyData(this.context.Handle(), id, 0, out b);
                    bool flag20 = num == 0u;
                    if (flag20)
                    {
                        this.context.ApplyPropertyValue(id, b);
                    }
                }
                else
                {
                    uint num3;
                    bool flag21 = dataType == NativeApi.NativeStatus.Int32;
                    if (flag21)
                    {
                        num = NativeApi.GetPropertyData(this.context.Handle(), id, 0, out num3);
                        bool flag22 = num == 0u;
                        if (flag22)
                        {
                            this.context.ApplyCodeValue(id, num3);
                        }
                    }
                    else
                    {
                        bool flag23 = dataType == NativeApi.NativeStatus.String;
                        if (flag23)
                        {
                            string text;
                            num = NativeApi.GetPropertyData(this.context.Handle(), id, 0, out text);
                            bool flag24 = num == 0u;
                            if (flag24)
                            {
                                this.context.ApplyStringProperty(id, text);
                            }
                        }
                        else
                        {
                            bool flag25 = dataType == NativeApi.NativeStatus.FocusInfo;
                            if (flag25)
                            {
                                NativeApi.EdsFocusInfo value;
                                num = NativeApi.GetPropertyData(this.context.Handle(), id, 0, out value);
                                bool flag26 = num == 0u;
                                if (flag26)
                                {
                                    this.context.ApplyFocusInfo(id, value);
                                }
                            }
                            else
                            {
                                bool flag27 = dataType == NativeApi.NativeStatus.ByteBlock;
                                if (flag27)
                                {
                                    byte[] array;
                                    num = NativeApi.GetPropertyData(this.context.Handle(), id, 0, out array);
                                    bool flag28 = num == 0u;
                                    if (flag28)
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
                bool flag29 = dataType == NativeApi.NativeStatus.FocusInfo || num == 80u;
                if (flag29)
                {
                    this.context.FocusInfo(default(NativeApi.EdsFocusInfo));
                    num = 0u;
                }
            }
            bool flag30 = num == 0u;
            if (flag30)
            {
                this.context.Dispatch(new ErrorReport(ErrorReport.MessageKind.PropertyChanged, (IntPtr)((long)((ulong)id))));
            }
            result = num;
        }
        return result;
    }
}
