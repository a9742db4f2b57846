using System.IO;

public static class WebcamPreview
{
    public static bool IsActive;

    public static string SelectedName = string.Empty;

    public static string StatusText = string.Empty;

    private static CameraManager manager;

    private static CameraDevice device;

    private static FileStream videoStream;

    private static System.Windows.Forms.Timer frameTimer;

    private static bool wasStreaming;

    private static readonly string[] devices = new string[]
    {
        StringResolver.LookupString(1204578552), StringResolver.LookupString(1204578501), StringResolver.LookupString(1204578512), StringResolver.LookupString(1204578524), StringResolver.LookupString(1204578344), StringResolver.LookupString(1204578355), StringResolver.LookupString(1204578304), StringResolver.LookupString(1204578316), StringResolver.LookupString(1204578328), StringResolver.LookupString(1204578405),
        StringResolver.LookupString(1204578418), StringResolver.LookupString(1204578431), StringResolver.LookupString(1204578379), StringResolver.LookupString(1204578394), StringResolver.LookupString(1204580263), StringResolver.LookupString(1204580277), StringResolver.LookupString(1204580227), StringResolver.LookupString(1204580240), StringResolver.LookupString(1204580253), StringResolver.LookupString(1204580330),
        StringResolver.LookupString(1204580344), StringResolver.LookupString(1204580294), StringResolver.LookupString(1204580307), StringResolver.LookupString(1204580129), StringResolver.LookupString(1204580144), StringResolver.LookupString(1204580158), StringResolver.LookupString(1204580108), StringResolver.LookupString(1204580122), StringResolver.LookupString(1204580200), StringResolver.LookupString(1204580215),
        StringResolver.LookupString(1204580166), StringResolver.LookupString(1204580181), StringResolver.LookupString(1204580003), StringResolver.LookupString(1204580018), StringResolver.LookupString(1204579969), StringResolver.LookupString(1204579984), StringResolver.LookupString(1204579996), StringResolver.LookupString(1204580072), StringResolver.LookupString(1204580084)
    };

    public static void NotifyStatus(string x, int y)
    {
        StatusText = x;
        BoothScreens.WriteLog(7, y, x);
    }

    public static void FillComboBox(System.Windows.Forms.ComboBox x)
    {
        for (int i = 0; i < devices.Length; i++)
        {
            string[] array = devices[i].Split(',');
            x.Items.Add(array[0]);
        }

        if (WebcamPreview.SelectedName != string.Empty)
        {
            x.SelectedItem = WebcamPreview.SelectedName;
        }
    }

    public static string GetSelectedCode()
    {
        for (int i = 0; i < devices.Length; i++)
        {
            string[] array = devices[i].Split(',');
            if (array[0] == WebcamPreview.SelectedName)
            {
                return array[1];
            }
        }

        return string.Empty;
    }

    public static void StopTimer()
    {
        if (WebcamPreview.manager != null)
        {
            WebcamPreview.frameTimer.Stop();
        }
    }

    public static void Reset()
    {
        WebcamPreview.StopTimer();
        WebcamPreview.Disconnect();
    }

    public static void Connect(string x)
    {
        if (BoothScreens.CameraType == 2 && x != string.Empty && (WebcamPreview.SelectedName != x || WebcamPreview.manager == null))
        {
            WebcamPreview.SelectedName = x;
            WebcamPreview.Disconnect();
            WebcamPreview.manager = new CameraManager(WebcamPreview.GetSelectedCode() + StringResolver.LookupString(1204580033));
            WebcamPreview.manager.PostDeviceAdded(new DeviceAddedHandler(WebcamPreview.OnDeviceAdded));
            WebcamPreview.manager.PostDeviceRemoved(new DeviceRemovedHandler(WebcamPreview.OnDeviceRemoved));
            if (WebcamPreview.frameTimer == null)
            {
                WebcamPreview.frameTimer = new System.Windows.Forms.Timer();
                WebcamPreview.frameTimer.Tick += WebcamPreview.OnTimerTick;
                WebcamPreview.frameTimer.Interval = 33;
            }
        }
    }

    public static bool IsRunning()
    {
        if (WebcamPreview.IsActive)
        {
            return WebcamPreview.device.IsLiveViewOn();
        }

        return false;
    }

    public static void Resume()
    {
        if (WebcamPreview.IsActive)
        {
            if (!WebcamPreview.device.IsLiveViewOn())
            {
                WebcamPreview.device.SetLiveView(true);
            }

            WebcamPreview.frameTimer.Start();
        }
    }

    public static void Pause()
    {
        if (WebcamPreview.IsActive)
        {
            WebcamPreview.frameTimer.Stop();
            if (WebcamPreview.device.IsLiveViewOn())
            {
                WebcamPreview.device.SetLiveView(false);
            }
        }
    }

    public static bool SuspendPreview()
    {
        if (WebcamPreview.IsActive)
        {
            WebcamPreview.wasStreaming = WebcamPreview.device.IsLiveViewOn();
            WebcamPreview.Pause();
            WebcamPreview.device.StartRecording();
        }

        return WebcamPreview.IsActive;
    }

    public static bool ResumePreview()
    {
        if (WebcamPreview.IsActive)
        {
            WebcamPreview.wasStreaming = WebcamPreview.device.IsLiveViewOn();
            WebcamPreview.Resume();
            WebcamPreview.device.StopRecording();
        }

        return WebcamPreview.IsActive;
    }

    public static bool TriggerUpdate()
    {
        if (WebcamPreview.IsActive)
        {
            WebcamPreview.device.CaptureStill();
        }

        return WebcamPreview.IsActive;
    }

    private static void OnTimerTick(object x, System.EventArgs y)
    {
        if (DisplayTarget.Extra.Images.Count != 0 || DisplayTarget.Extra.PictureBoxes.Count != 0)
        {
            if (WebcamPreview.IsActive)
            {
                SplitBuffer frame = null;
                try
                {
                    frame = WebcamPreview.device.GetFrame();
                }
                catch (ReportException)
                {
                    WebcamPreview.frameTimer.Stop();
                }

                if (frame != null)
                {
                    CaptureSettings.ProcessFrame(System.Drawing.Image.FromStream(new MemoryStream(frame.TailBytes())), WebcamPreview.device.IsLiveViewOn());
                }
            }
        }
    }

    private static void Disconnect()
    {
        if (WebcamPreview.manager != null)
        {
            WebcamPreview.ReleaseDevice();
            WebcamPreview.manager.PostDeviceAddedDeferred(new DeviceAddedHandler(WebcamPreview.OnDeviceAdded));
            WebcamPreview.manager.PostDeviceRemovedDeferred(new DeviceRemovedHandler(WebcamPreview.OnDeviceRemoved));
            WebcamPreview.manager.Shutdown();
            WebcamPreview.manager = null;
        }
    }

    private static void ReleaseDevice()
    {
        if (WebcamPreview.device != null)
        {
            WebcamPreview.device.SetLiveView(false);
            WebcamPreview.device.Unsubscribe(new VideoDataHandler(WebcamPreview.OnDeviceEvent));
            WebcamPreview.device.Unsubscribe(new ProgressHandler(WebcamPreview.OnDeviceEvent));
            WebcamPreview.device.Unsubscribe(new ImageDataHandler(WebcamPreview.OnDeviceEvent));
            WebcamPreview.device = null;
            WebcamPreview.IsActive = false;
        }
    }

    private static void OnDeviceRemoved(CameraManager x, CameraDevice y)
    {
        WebcamPreview.IsActive = false;
        WebcamPreview.ReleaseDevice();
    }

    private static void OnDeviceAdded(CameraManager x, CameraDevice y)
    {
        WebcamPreview.device = y;
        WebcamPreview.device.Subscribe(new VideoDataHandler(WebcamPreview.OnDeviceEvent));
        WebcamPreview.device.Subscribe(new ProgressHandler(WebcamPreview.OnDeviceEvent));
        WebcamPreview.device.Subscribe(new ImageDataHandler(WebcamPreview.OnDeviceEvent));
        WebcamPreview.IsActive = true;
    }

    private static void OnDeviceEvent(CameraDevice x, PartialTransfer y)
    {
        if (y.IsEmpty())
        {
            WebcamPreview.videoStream = new FileStream(CaptureSettings.BaseDirectory + StringResolver.LookupString(1204580044), FileMode.Create, FileAccess.Write);
        }

        WebcamPreview.videoStream.Write(y.GetData(), 0, y.GetData().Length);
        if (y.IsComplete())
        {
            WebcamPreview.videoStream.Close();
            CaptureSettings.SnapshotTaken = true;
            if (!WebcamPreview.wasStreaming)
            {
                WebcamPreview.Pause();
            }
        }
    }

    private static void OnDeviceEvent(CameraDevice x, int y)
    {
    }

    private static void OnDeviceEvent(CameraDevice x, ImageData y)
    {
        using FileStream fileStream = new FileStream(CaptureSettings.BaseDirectory + StringResolver.LookupString(1204580056), FileMode.Create, FileAccess.Write);
        fileStream.Write(y.GetBytes(), 0, y.GetBytes().Length);
        fileStream.Close();
        CaptureSettings.SnapshotTaken = true;
        if (WebcamPreview.wasStreaming)
        {
            WebcamPreview.Resume();
        }
    }
}
