/*
 * Decides whether a command may run. If the state query fails or reports 1, it allows the command
 * without further calls. Otherwise it runs command 271 with the stored parameter.
 */
using System;

internal sealed class ProcessStateCheck : CommandAction
{
    private readonly uint parameter;

    public ProcessStateCheck(ref CameraProperties camera, uint parameter)
        : base(ref camera)
    {
        this.parameter = parameter;
    }

    public override bool CanExecute()
    {
        uint state;

        uint error =
            NativeApi.Execute(context.Handle(), 1541u, 0, out state);
        if (error != 0 || state == 1)
        {
            return true;
        }

        error = NativeApi.Execute(context.Handle(), 271u, (int)parameter);
        if (error == 0)
        {
            return true;
        }
        if (error == 129u)
        {
            context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DeviceBusy, IntPtr.Zero));
            return false;
        }

        // Error 129 dispatches DeviceBusy and blocks the command, while any other nonzero error is
        // reported and the command is still allowed.
        context.Dispatch(new ErrorReport(ErrorReport.MessageKind.Error, (IntPtr)error));
        return true;
    }
}
