using System.Diagnostics;
using System.IO;
using Xunit;

public class VideoJobTests
{
    [Fact]
    public void TileLayoutJobGivesTheRequestedSize()
    {
        string folder = Path.Combine(Path.GetTempPath(), "rightbooth-video-" + Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        string input = Path.Combine(folder, "in.mp4");
        string output = Path.Combine(folder, "out.mp4");
        Run(Tool("ffmpeg"), "-y -nostdin -f lavfi -i testsrc=size=320x240:rate=25 -t 1 -pix_fmt yuv420p \"" + input + "\"");

        new MediaConverter().PrepareTileLayout(input, output, false, false, 160, 120, 0, 0, false, 0, 28, 0);

        Assert.True(MediaConverter.IsCompleted);
        Assert.Equal("160x120", Run(Tool("ffprobe"), "-v error -select_streams v:0 -show_entries stream=width,height -of csv=s=x:p=0 \"" + output + "\"").Trim());
        Directory.Delete(folder, true);
    }

    [Fact]
    public void FaceCascadeLoadsAndScansAFrame()
    {
        // As in the program, Windows Forms starts before OpenCV's native library loads: under Mono, Windows
        // Forms reads the desktop colours through GTK 2, which can't load once OpenCV has brought in GTK 3.
        new System.Windows.Forms.Control().Dispose();
        string folder = Path.GetDirectoryName(new System.Uri(typeof(VideoJobTests).Assembly.CodeBase).LocalPath);
        var classifier = new Emgu.CV.CascadeClassifier(Path.Combine(folder, "haarcascade_frontalface_default.xml"));
        using (var bitmap = new System.Drawing.Bitmap(320, 240))
        {
            var frame = new Emgu.CV.Image<Emgu.CV.Structure.Bgr, byte>(bitmap).Mat;
            var scaled = new Emgu.CV.Mat();
            Emgu.CV.CvInvoke.Resize(frame, scaled, new System.Drawing.Size(160, 120), interpolation: Emgu.CV.CvEnum.Inter.Linear);
            Emgu.CV.CvInvoke.CvtColor(scaled, scaled, Emgu.CV.CvEnum.ColorConversion.Bgr2Gray);
            Assert.Empty(classifier.DetectMultiScale(scaled, 1.15, 3));
        }
    }

    internal static string Tool(string name)
    {
        return File.Exists("/usr/bin/" + name) ? "/usr/bin/" + name : name;
    }

    internal static string Run(string tool, string arguments)
    {
        var info = new ProcessStartInfo(tool, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
        using (var process = Process.Start(info))
        {
            process.ErrorDataReceived += (sender, e) => { };
            process.BeginErrorReadLine();
            string text = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
            return text;
        }
    }
}
