using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The Canon chain ControlPanelForm → CameraControlForm → MainForm on the simulated EDSDK camera (stubs/Edsdk).
// One class: the windows and the SDK are static, so these run one after another.
public class CanonCameraTests
{
    [Fact]
    public void ControlPanelOpensOnTheSimulatedCamera()
    {
        OpenControlPanel();
        try
        {
            Assert.True(ControlPanelForm.HasInstance());
            Assert.True(ControlPanelForm.IsOpened);
            Assert.NotNull(ControlPanelForm.Instance.Window.LiveView);
            Assert.Equal("Canon EOS Simulator", ProductName());
        }
        finally
        {
            CloseControlPanel();
        }
    }

    [Fact]
    public void TakePictureReachesTheBooth()
    {
        string folder = Path.Combine(Path.GetTempPath(), "canon-test-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(folder);
        string baseDirectory = CaptureSettings.BaseDirectory;
        OpenControlPanel();
        try
        {
            CaptureSettings.BaseDirectory = folder;
            CaptureSettings.IsRecording = false;
            CaptureSettings.SnapshotTaken = false;
            Assert.True(ControlPanelForm.TryThirdAction());
            Pump(() => CaptureSettings.SnapshotTaken, 20000);
            Assert.True(CaptureSettings.SnapshotTaken);
            string[] pictures = Directory.GetFiles(folder, "*.JPG");
            Assert.Single(pictures);
            using (Image picture = Image.FromFile(pictures[0]))
            {
                Assert.True(picture.Width > 0 && picture.Height > 0);
            }
        }
        finally
        {
            CloseControlPanel();
            CaptureSettings.BaseDirectory = baseDirectory;
            Directory.Delete(folder, true);
        }
    }

    // A Canon event (CameraType 1) starts the Canon live view where the booth starts the capture
    [Fact]
    public void CanonEventStartsTheCanonLiveView()
    {
        OpenControlPanel();
        try
        {
            CaptureSettings.StartCapture(true);
            Pump(ControlPanelForm.IsConnected, 10000);
            Assert.True(ControlPanelForm.IsConnected());
        }
        finally
        {
            CloseControlPanel();
        }
    }

    [Fact]
    public void IsoComboChangeReachesTheCamera()
    {
        OpenControlPanel();
        try
        {
            SourceSelector iso = Find<SourceSelector>(ControlPanelForm.Instance.Window.LiveView);
            Pump(() => iso.Items.Count > 2, 10000);
            Assert.True(iso.Items.Count > 2);
            NativeApi.ItemList options;
            Assert.Equal(0u, NativeApi.GetPropertyDesc(Camera(), 1026u, out options));
            iso.SelectedIndex = 2;
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(iso, new object[] { EventArgs.Empty });
            uint value = 0u;
            Pump(() => NativeApi.GetPropertyData(Camera(), 1026u, 0, out value) == 0u && value == (uint)options.Values[2], 10000);
            Assert.Equal((uint)options.Values[2], value);
        }
        finally
        {
            CloseControlPanel();
        }
    }

    private static void OpenControlPanel()
    {
        BoothScreens.CameraType = 1;
        ControlPanelForm.OpenForm();
        Assert.True(ControlPanelForm.IsOpened, "EDSDK stand-in did not start");
        Pump(ControlPanelForm.HasInstance, 20000);
        Assert.True(ControlPanelForm.HasInstance(), "camera windows did not open");
        Pump(() => false, 500);
    }

    private static void CloseControlPanel()
    {
        Pump(() => false, 300);
        ControlPanelForm.CloseForm();
        Pump(() => !ControlPanelForm.IsOpened, 10000);
    }

    private static IntPtr Camera()
    {
        IntPtr list;
        IntPtr camera;
        NativeApi.EdsGetCameraList(out list);
        NativeApi.GetChildAtIndex(list, 0, out camera);
        return camera;
    }

    private static string ProductName()
    {
        string name;
        NativeApi.GetPropertyData(Camera(), 2u, 0, out name);
        return name;
    }

    private static T Find<T>(Control parent) where T : Control
    {
        foreach (Control child in parent.Controls)
        {
            T found = child as T ?? Find<T>(child);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    private static void Pump(Func<bool> done, int milliseconds)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < milliseconds)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }
}
