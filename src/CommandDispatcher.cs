public sealed class CommandDispatcher : BaseHandler
{
    private CameraProperties camera;

    private readonly MessageQueueWorker queue = new MessageQueueWorker();

    public CommandDispatcher(ref CameraProperties x)
    {
        camera = x;
    }

    public void ResetActions()
    {
        queue.Start();
        queue.Enqueue(new ColorTableInitializer(ref camera));
        queue.Enqueue(new ResolveCommand(ref camera, 2u));
    }

    public CameraProperties GetContext()
    {
        return camera;
    }

    public override void Visit(Commands command)
    {
        Commands.CommandId id = command.Id;
        uint value;
        NativeApi.EdsPoint point;
        switch (id)
        {
            default:
                return;
            case Commands.CommandId.GetProperty:
                value = (uint)(int)command.Parameter;
                queue.Enqueue(new ResolveCommand(ref camera, value));
                return;
            case Commands.CommandId.GetPropertyDesc:
                value = (uint)(int)command.Parameter;
                queue.Enqueue(new RunStepAction(ref camera, value));
                return;
            case Commands.CommandId.TakePicture:
                queue.Enqueue(new StatusCheck(ref camera));
                return;
            case Commands.CommandId.PressCompletely:
                queue.Enqueue(new CheckStepAction(ref camera, 3u));
                return;
            case Commands.CommandId.PressHalfway:
                queue.Enqueue(new CheckStepAction(ref camera, 1u));
                return;
            case Commands.CommandId.PressOff:
                queue.Enqueue(new CheckStepAction(ref camera, 0u));
                return;
            case Commands.CommandId.StartLiveView:
                camera.IsLocked(true);
                queue.Enqueue(new DepPolicyHook(ref camera));
                return;
            case Commands.CommandId.EndLiveView:
                camera.IsLocked(false);
                queue.Enqueue(new StatusReporter(ref camera, 0u));
                queue.Enqueue(new ShareAccessRetry(ref camera));
                return;
            case Commands.CommandId.DownloadLiveView:
                queue.Enqueue(new LiveViewStarter(ref camera));
                return;
            case Commands.CommandId.SetAfMode:
                value = (uint)(int)command.Parameter;
                queue.Enqueue(new NativeCallOperation(ref camera, 1028u, value));
                return;
            case Commands.CommandId.SetAeModeSelect:
                value = (uint)(int)command.Parameter;
                queue.Enqueue(new NativeCallOperation(ref camera, 1078u, value));
                return;
            case Commands.CommandId.SetAv:
                value = (uint)(int)command.Parameter;
                queue.Enqueue(new NativeCallOperation(ref camera, 1029u, value));
                return;
            case Commands.CommandId.SetTv:
                value = (uint)(int)command.Parameter;
                queue.Enqueue(new NativeCallOperation(ref camera, 1030u, value));
                return;
            case Commands.CommandId.SetIso:
                value = (uint)(int)command.Parameter;
                queue.Enqueue(new NativeCallOperation(ref camera, 1026u, value));
                return;
            case Commands.CommandId.SetMeteringMode:
                value = (uint)(int)command.Parameter;
                queue.Enqueue(new NativeCallOperation(ref camera, 1027u, value));
                return;
            case Commands.CommandId.SetDriveMode:
                value = (uint)(int)command.Parameter;
                queue.Enqueue(new NativeCallOperation(ref camera, 1025u, value));
                return;
            case Commands.CommandId.SetWhiteBalance:
                value = (uint)(int)command.Parameter;
                queue.Enqueue(new NativeCallOperation(ref camera, 262u, value));
                return;
            case Commands.CommandId.SetExposureCompensation:
                value = (uint)(int)command.Parameter;
                queue.Enqueue(new NativeCallOperation(ref camera, 1031u, value));
                return;
            case Commands.CommandId.SetImageQuality:
                value = (uint)(int)command.Parameter;
                queue.Enqueue(new NativeCallOperation(ref camera, 256u, value));
                return;
            case Commands.CommandId.SetLiveViewAfMode:
                queue.Enqueue(new StatusReporter(ref camera, 0u));
                value = (uint)(int)command.Parameter;
                queue.Enqueue(new NativeCallOperation(ref camera, 1294u, value));
                return;
            case Commands.CommandId.SetZoom:
                value = (uint)(int)command.Parameter;
                queue.Enqueue(new NativeCallOperation(ref camera, 1536u, value));
                return;
            case Commands.CommandId.SetFlash:
                value = (uint)(int)command.Parameter;
                queue.Enqueue(new NativeCallOperation(ref camera, 1537u, value));
                return;
            case Commands.CommandId.SetMovieQuality:
                value = (uint)(int)command.Parameter;
                queue.Enqueue(new NativeCallOperation(ref camera, 16778275u, value));
                return;
            case Commands.CommandId.AuxiliaryOne:
                queue.Enqueue(new AuxiliaryCommand(ref camera, 1u));
                return;
            case Commands.CommandId.AuxiliaryTwo:
                queue.Enqueue(new AuxiliaryCommand(ref camera, 2u));
                return;
            case Commands.CommandId.FocusNear1:
                queue.Enqueue(new LensDriveCommand(ref camera, 1u));
                return;
            case Commands.CommandId.FocusNear2:
                queue.Enqueue(new LensDriveCommand(ref camera, 2u));
                return;
            case Commands.CommandId.FocusNear3:
                queue.Enqueue(new LensDriveCommand(ref camera, 3u));
                return;
            case Commands.CommandId.FocusFar1:
                queue.Enqueue(new LensDriveCommand(ref camera, 32769u));
                return;
            case Commands.CommandId.FocusFar2:
                queue.Enqueue(new LensDriveCommand(ref camera, 32770u));
                return;
            case Commands.CommandId.FocusFar3:
                queue.Enqueue(new LensDriveCommand(ref camera, 32771u));
                return;
            case Commands.CommandId.Download:
                {
                    nint handle = command.Parameter;
                    queue.Enqueue(new ProcessHandleGuard(ref camera, ref handle));
                    return;
                }
            case Commands.CommandId.Shutdown:
                queue.Enqueue(new ValueSendHandler(ref camera));
                queue.Stop();
                return;
            case Commands.CommandId.Close:
                queue.Stop();
                camera.Dispatch(new ErrorReport(ErrorReport.MessageKind.SessionClosed, System.IntPtr.Zero));
                return;
            case Commands.CommandId.ActivateLiveView:
                if (camera.IsLocked())
                {
                    queue.Enqueue(new StatusReporter(ref camera, 1u));
                }
                return;
            case Commands.CommandId.DeactivateLiveView:
                queue.Enqueue(new StatusReporter(ref camera, 0u));
                return;
            case Commands.CommandId.ZoomFit:
                queue.Enqueue(new NativeCallOperation(ref camera, 1287u, 1));
                return;
            case Commands.CommandId.ZoomIn:
                queue.Enqueue(new NativeCallOperation(ref camera, 1287u, 5));
                return;
            case Commands.CommandId.MoveUp:
            case Commands.CommandId.MoveDown:
                point = camera.Position();
                if (id == Commands.CommandId.MoveUp)
                {
                    point.y -= 128;
                    if (point.y < 0)
                    {
                        point.y = 0;
                    }
                }
                if (id == Commands.CommandId.MoveDown)
                {
                    point.y += 128;
                }
                queue.Enqueue(new NativeCallOperation(ref camera, 1288u, point));
                return;
            case Commands.CommandId.MoveLeft:
            case Commands.CommandId.MoveRight:
                point = camera.Position();
                if (id == Commands.CommandId.MoveLeft)
                {
                    point.x -= 128;
                    if (point.x < 0)
                    {
                        point.x = 0;
                    }
                }
                if (id == Commands.CommandId.MoveRight)
                {
                    point.x += 128;
                }
                queue.Enqueue(new NativeCallOperation(ref camera, 1288u, point));
                return;
            case Commands.CommandId.UiUnlock:
                queue.Enqueue(new ProcessStateCheck(ref camera, 1u));
                return;
            case Commands.CommandId.UiLock:
                queue.Enqueue(new ProcessStateCheck(ref camera, 0u));
                return;
            case Commands.CommandId.OutputOn:
                queue.Enqueue(new OutputDeviceCommand(ref camera, 264u));
                return;
            case Commands.CommandId.OutputOff:
                queue.Enqueue(new OutputDeviceCommand(ref camera, 263u));
                return;
            case Commands.CommandId.RecordStart:
                queue.Enqueue(new FlagUpdateCommand(ref camera, 4u));
                return;
            case Commands.CommandId.RecordStop:
                queue.Enqueue(new FlagUpdateCommand(ref camera, 0u));
                queue.Enqueue(new OutputDeviceCommand(ref camera, 264u));
                return;
            case Commands.CommandId.ToggleOn:
                queue.Enqueue(new DeferredToggle(ref camera, 1u));
                return;
            case Commands.CommandId.ToggleOff:
                queue.Enqueue(new DeferredToggle(ref camera, 0u));
                return;
            case Commands.CommandId.ToggleState:
                if (camera.IsLocked())
                {
                    if (camera.Temperature() == 0u)
                    {
                        camera.Temperature(1u);
                    }
                    else
                    {
                        camera.Temperature(0u);
                    }
                }
                queue.Enqueue(new ProcessMessageFilter(ref camera));
                return;
            case Commands.CommandId.Idle:
                return;
        }
    }

    public void QueueSaveHandle(nint x)
    {
        queue.Enqueue(new ImageExportStep(ref camera, ref x));
    }

    public void QueueOpenHandle(nint x)
    {
        queue.Enqueue(new OpenHandleStep(ref camera, ref x));
    }

    public void QueueCloseHandle(nint x)
    {
        queue.Enqueue(new CloseHandleStep(ref camera, ref x));
    }
}
