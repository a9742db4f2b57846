/*
 * Sends a stored command id and payload as a native window message to the camera context's handle,
 * then reports a busy or failed reply through the context's Dispatch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;

/*
 * Thread queue.
 */
sealed class NativeCallOperation : CommandAction {
    private readonly uint commandId;
    private readonly object payload;
    public NativeCallOperation(ref CameraProperties camera, uint id, object data) : base(ref camera) {
        commandId = id;
        payload = data;
    }
    public override bool CanExecute() {
        // Marshal.SizeOf needs a payload with a marshalable layout. A zero result means success,
        // and nothing is dispatched.
        uint n = NativeApi.SendMessage(context.Handle(), commandId, 0, System.Runtime.InteropServices.Marshal.SizeOf(payload), payload);
        if (n != 0) {
            if (n == 129) //BUSY - i.e. window received the msg but processed it and returned 129
            {
                context.Dispatch(new ErrorReport(ErrorReport.MessageKind.BusyReply, IntPtr.Zero));
            }
            else {
                context.Dispatch(new ErrorReport(ErrorReport.MessageKind.SendMessageFailed, (IntPtr)(long)n));
            }
        }
        // Failures are reported through Dispatch, not through this return value.
        return true;
    }
}
