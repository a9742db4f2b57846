using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;

public class NikonLiveViewTests
{
    // The Nikon path through WebcamPreview with the simulated camera of stubs/Nikon: live view gives
    // JPEG frames, a still and a movie land in CaptureSettings.BaseDirectory. The frames' next stop,
    // CaptureSettings.ProcessFrame, goes through DisplayTarget, which holds WPF types: under Mono it can't
    // load, so here the frame is checked as WebcamPreview's timer would hand it on.
    [Fact]
    public void SimulatedNikonGivesFramesAndStoresStillsAndMovies()
    {
        SynchronizationContext saved = SynchronizationContext.Current;
        string folder = Path.Combine(Path.GetTempPath(), "rightbooth-nikon-" + Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(folder);
        CaptureSettings.BaseDirectory = folder;
        BoothScreens.CameraType = 2;
        try
        {
            var models = new System.Windows.Forms.ComboBox();
            WebcamPreview.FillComboBox(models);
            // no message loop here: the wrapper's callbacks run on its own threads (a WinForms control installs its context)
            SynchronizationContext.SetSynchronizationContext(null);
            WebcamPreview.Connect((string)models.Items[0]);
            Assert.True(WaitFor(() => WebcamPreview.IsActive, 10000));

            WebcamPreview.Resume();
            Assert.True(WebcamPreview.IsRunning());
            var device = (CameraDevice)typeof(WebcamPreview).GetField("device", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            using (Image frame = Image.FromStream(new MemoryStream(device.GetFrame().TailBytes())))
                Assert.Equal(new Size(640, 424), frame.Size);

            CaptureSettings.SnapshotTaken = false;
            WebcamPreview.TriggerUpdate();
            Assert.True(WaitFor(() => CaptureSettings.SnapshotTaken, 10000));
            string still = Directory.GetFiles(folder).Single();
            using (Image photo = Image.FromFile(still))
                Assert.Equal(new Size(1500, 1000), photo.Size);

            CaptureSettings.SnapshotTaken = false;
            WebcamPreview.SuspendPreview();
            Thread.Sleep(1000);
            WebcamPreview.ResumePreview();
            Assert.True(WaitFor(() => CaptureSettings.SnapshotTaken, 60000));
            string movie = Directory.GetFiles(folder).Single(file => file != still);
            Assert.Equal("640x424", VideoJobTests.Run(VideoJobTests.Tool("ffprobe"), "-v error -select_streams v:0 -show_entries stream=width,height -of csv=s=x:p=0 \"" + movie + "\"").Trim());
        }
        finally
        {
            WebcamPreview.Reset();
            SynchronizationContext.SetSynchronizationContext(saved);
        }
        Directory.Delete(folder, true);
    }

    private static bool WaitFor(Func<bool> condition, int milliseconds)
    {
        DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
        while (!condition())
        {
            if (DateTime.Now > end)
                return false;
            Thread.Sleep(20);
        }
        return true;
    }
}
