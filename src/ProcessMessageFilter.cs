/*
 * When context is locked, passes the context.Temperature() value to native call 265 and reports
 * the outcome as dispatched ErrorReports; unlocked contexts return true without the call.
 */
using System;

internal sealed class ProcessMessageFilter : CommandAction
{
    public ProcessMessageFilter(ref CameraProperties r) : base(ref r)
    {
    }

    public override bool CanExecute()
    {
        UInt32 fpn = context.Temperature();
        if (!context.IsLocked()) {
            return true;
        }

        UInt32 err = NativeApi.Call(context.Handle(), 265u, (int)fpn);
        if (fpn == 1u) {
            context.Dispatch(new ErrorReport(ErrorReport.MessageKind.CommandStarted, IntPtr.Zero));
        }

        if (err != 0)
        {
            // Only 129 blocks execution; any other nonzero code is reported and true is still
            // returned.
            if (err == 129u)
            {
                context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DeviceBusy, IntPtr.Zero));
                return false;
            }
            context.Dispatch(new ErrorReport(ErrorReport.MessageKind.Error, (IntPtr)err));
        }

        return true;
    }

}
