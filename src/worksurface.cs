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

public sealed partial class AppWindow : Form
{
    internal static void SetHandleRegistered(bool registered, MediaKind kind)
    {
        bool flag = registered;
        if (flag)
        {
            bool flag2 = !Editor.MainWindow.Items.Contains(kind);
            if (flag2)
            {
                Editor.MainWindow.Items.Add(kind);
            }
        }
        else
        {
            Editor.MainWindow.Items.Remove(kind);
        }
    }

    private static void ShowError(int code, ref AppWindow.ErrorContext context)
    {
        Dialogs2.ShowMessage(context.Arguments[1] + StringResolver.LookupString(1204579411) + ThemeManager.GetLocalizedString(code), false, false, false);
    }

    private sealed class LaunchState
    {
        public AppWindow Owner;

        public int StartIndex;

        public int EndIndex;

        // Worker thread of OnStartClick: the background video converted to StartIndex x EndIndex (its width and height,
        // fitted to the display) into the owner's file; OnTimerTick polls MediaConverter.ProgressPercent until 100
        public void Run()
        {
            try
            {
                new MediaConverter().PrepareTileLayout(BoothScreens.SourceVideoPath, this.Owner.savedPath, false, true, this.StartIndex, this.EndIndex, 0, 0, false, 0, BoothScreens.VideoQuality, 0);
            }
            catch (Exception ex)
            {
                BoothScreens.WriteLog(6, 2, ex.Message);
            }
            MediaConverter.ProgressPercent = 100;
        }
    }

    [StructLayout(LayoutKind.Auto)]
    private struct ErrorContext
    {
        public string[] Arguments;
    }
}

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

public static partial class ImageAnimator
{
    public static bool IsBusy;
    public static bool ReuseSourceFrames = true;
    public static bool AddReverseFrames = false;
    public static bool ReservedFlag = false;
    public static bool UseQuantize = false;
    public static bool RunInThread = true;
    public static int QualityPercent = 50;
    public static double FrameDelaySeconds = 0.4;
    public static List<string> FramePaths = new List<string>();

    private static void BuildWithHelper(string outputPath)
    {
        if (!File.Exists(BoothScreens.AppFolder + StringResolver.LookupString(1204611593)))
        {
            // No helper program beside this one: the same GIF is made here
            ImageAnimator.BuildFrames(outputPath);
            return;
        }
        BoothScreens.ReadImageSize(BoothScreens.ShotFiles[0]);
        string text = BoothScreens.TempFolder + StringResolver.LookupString(1204611642);
        string contents = outputPath + StringResolver.LookupString(1204576752) + ImageAnimator.AddReverseFrames.ToString() + StringResolver.LookupString(1204576752) + ImageAnimator.UseQuantize.ToString() + StringResolver.LookupString(1204576752) + ImageAnimator.QualityPercent.ToString() + StringResolver.LookupString(1204576752) + ImageAnimator.FrameDelaySeconds.ToString() + StringResolver.LookupString(1204576752) + BoothScreens.ImageWidth.ToString() + StringResolver.LookupString(1204576752) + BoothScreens.ImageHeight.ToString();
        for (int i = 0; i < BoothScreens.ShotCount; i++)
        {
            contents = contents + StringResolver.LookupString(1204576752) + BoothScreens.ShotFiles[i];
        }
        File.WriteAllText(text, contents);
        Process.Start(BoothScreens.AppFolder + StringResolver.LookupString(1204611593), "\"" + text + "\"").WaitForExit();
        Editor.MainWindow.LastFile = outputPath;
        ImageAnimator.IsBusy = false;
    }

    public static void StartBuild(string outputPath)
    {
        ImageAnimator.AnimationJobArgs job = new ImageAnimator.AnimationJobArgs();
        job.SourcePath = outputPath;
        bool flag = ImageAnimator.RunInThread;
        if (flag)
        {
            BoothScreens.commandHandler.LoadPage(StringResolver.LookupString(1204578074), false);
            ImageAnimator.IsBusy = true;
            Thread thread = new Thread(new ThreadStart(job.Run));
            thread.Start();
            do
            {
                BoothScreens.PumpMessages(0);
            }
            while (ImageAnimator.IsBusy);
        }
        else
        {
            ImageAnimator.BuildWithHelper(job.SourcePath);
        }
    }

    private static void BuildFrames(string outputPath)
    {
        ImageAnimator.FramePaths.Clear();
        BoothScreens.ReadImageSize(BoothScreens.ShotFiles[0]);
        int num = BoothScreens.ImageWidth;
        int num2 = BoothScreens.ImageHeight;
        bool flag = ImageAnimator.QualityPercent < 100;
        if (flag)
        {
            num = (int)((double)BoothScreens.ImageWidth * (double)ImageAnimator.QualityPercent / 100.0);
            num2 = (int)((double)BoothScreens.ImageHeight * (double)ImageAnimator.QualityPercent / 100.0);
        }
        bool flag2 = ImageAnimator.ReuseSourceFrames && ImageAnimator.QualityPercent < 100;
        if (flag2)
        {
            for (int i = 0; i < BoothScreens.ShotCount; i++)
            {
                string text = BoothScreens.TempFolder + StringResolver.LookupString(1204572646) + i.ToString() + StringResolver.LookupString(1204564247);
                BoothScreens.ScaleImageFile(BoothScreens.ShotFiles[i], text, num, num2, ImageFormat.Jpeg, false, 100L, false);
                ImageAnimator.FramePaths.Add(text);
            }
        }
        else
        {
            for (int j = 0; j < BoothScreens.ShotCount; j++)
            {
                bool flag3 = !ImageAnimator.ReuseSourceFrames;
                if (flag3)
                {
                    string text = BoothScreens.TempFolder + StringResolver.LookupString(1204572646) + j.ToString() + StringResolver.LookupString(1204564247);
                    BoothScreens.ScaleImageFile(BoothScreens.ShotFiles[j], text, num, num2, ImageFormat.Jpeg, false, 100L, false);
                    ImageAnimator.FramePaths.Add(text);
                }
                else
                {
                    ImageAnimator.FramePaths.Add(BoothScreens.ShotFiles[j]);
                }
            }
            bool flag4 = !ImageAnimator.ReuseSourceFrames;
            if (flag4)
            {
                string text = BoothScreens.TempFolder + StringResolver.LookupString(1204572646) + BoothScreens.ShotCount.ToString() + StringResolver.LookupString(1204564247);
                BoothScreens.ScaleImageFile(BoothScreens.ShotFiles[0], text, num, num2, ImageFormat.Jpeg, false, 100L, false);
                ImageAnimator.FramePaths.Add(text);
            }
        }
        bool flag5 = ImageAnimator.AddReverseFrames && BoothScreens.ShotCount > 2;
        if (flag5)
        {
            for (int k = BoothScreens.ShotCount - 2; k > 0; k--)
            {
                bool flag6 = !ImageAnimator.ReuseSourceFrames;
                if (flag6)
                {
                    string text = BoothScreens.TempFolder + StringResolver.LookupString(1204572646) + (2 * BoothScreens.ShotCount - 2 - k).ToString() + StringResolver.LookupString(1204564247);
                    BoothScreens.ScaleImageFile(BoothScreens.ShotFiles[k], text, num, num2, ImageFormat.Jpeg, false, 100L, false);
                    ImageAnimator.FramePaths.Add(text);
                }
                else
                {
                    ImageAnimator.FramePaths.Add(ImageAnimator.FramePaths[k]);
                }
            }
            bool flag7 = !ImageAnimator.ReuseSourceFrames;
            if (flag7)
            {
                string text = BoothScreens.TempFolder + StringResolver.LookupString(1204572646) + (BoothScreens.ShotCount * 2 - 2).ToString() + StringResolver.LookupString(1204564247);
                BoothScreens.ScaleImageFile(BoothScreens.ShotFiles[0], text, num, num2, ImageFormat.Jpeg, false, 100L, false);
                ImageAnimator.FramePaths.Add(text);
            }
        }
        bool flag8 = ImageAnimator.ReuseSourceFrames;
        if (flag8)
        {
            ImageAnimator.WriteAnimation(outputPath);
        }
        else
        {
            MediaConverter converter = new MediaConverter();
            converter.PrepareWithFrameRate(BoothScreens.TempFolder + StringResolver.LookupString(1204611608), outputPath, 1.0 / ImageAnimator.FrameDelaySeconds, false, 0, 0);
        }
        Editor.MainWindow.LastFile = outputPath;
        ImageAnimator.IsBusy = false;
    }

    public static void StartBuildThread(string outputPath)
    {
        ImageAnimator.BuildJobArgs job = new ImageAnimator.BuildJobArgs();
        job.SourcePath = outputPath;
        bool flag = ImageAnimator.RunInThread;
        if (flag)
        {
            BoothScreens.commandHandler.LoadPage(StringResolver.LookupString(1204578074), false);
            ImageAnimator.IsBusy = true;
            Thread thread = new Thread(new ThreadStart(job.Run));
            thread.Start();
            do
            {
                BoothScreens.PumpMessages(0);
            }
            while (ImageAnimator.IsBusy);
        }
        else
        {
            ImageAnimator.BuildFrames(job.SourcePath);
        }
    }

    public static void WriteAnimation(string outputPath)
    {
        if (ImageAnimator.UseFfmpegForGif)
        {
            ImageAnimator.WriteAnimationWithFfmpeg(outputPath);
            return;
        }
        ImageMagick.MagickImageCollection magickImageCollection = new ImageMagick.MagickImageCollection();
        try
        {
            for (int i = 0; i < ImageAnimator.FramePaths.Count; i++)
            {
                magickImageCollection.Add(ImageAnimator.FramePaths[i]);
                magickImageCollection[i].AnimationDelay = (uint)(ImageAnimator.FrameDelaySeconds * 120.0);
            }
            bool useQuantize = ImageAnimator.UseQuantize;
            if (useQuantize)
            {
                ImageMagick.QuantizeSettings settings = new ImageMagick.QuantizeSettings
                {
                    Colors = 256
                };
                magickImageCollection.Quantize(settings);
                magickImageCollection.Optimize();
            }
            magickImageCollection.Write(outputPath);
            BoothScreens.WaitUntilFileReadable(outputPath);
        }
        finally
        {
            magickImageCollection.Dispose();
        }
    }

    // Under Mono, Magick.NET's native library aborts the process when it loads after System.Drawing's libgdiplus
    // (each brings its own GLib), and Windows Forms loads libgdiplus first: there ffmpeg makes the GIF.
    private static readonly bool UseFfmpegForGif = Type.GetType("Mono.Runtime") != null;

    // The frames, numbered in their order, go to ffmpeg at one frame per FrameDelaySeconds
    private static void WriteAnimationWithFfmpeg(string outputPath)
    {
        string folder = BoothScreens.TempFolder + "gifframes" + Path.DirectorySeparatorChar;
        if (Directory.Exists(folder))
        {
            Directory.Delete(folder, true);
        }
        Directory.CreateDirectory(folder);
        for (int i = 0; i < ImageAnimator.FramePaths.Count; i++)
        {
            using (Image frame = Image.FromFile(ImageAnimator.FramePaths[i]))
            {
                frame.Save(folder + "frame" + i.ToString() + ".png", ImageFormat.Png);
            }
        }
        MediaConverter converter = new MediaConverter();
        converter.PrepareWithFrameRate(folder + "frame%d.png", outputPath, 1.0 / ImageAnimator.FrameDelaySeconds, false, 0, 0);
        BoothScreens.WaitUntilFileReadable(outputPath);
    }

    public static void SharpenImage(string sourcePath, string targetPath)
    {
        ImageMagick.MagickImage magickImage = new ImageMagick.MagickImage();
        magickImage.Read(sourcePath);
        magickImage.Sharpen(0.0, 2.0);
        magickImage.Write(targetPath);
    }

    public static void ApplyGamma(string sourcePath, string targetPath, float gamma)
    {
        Image image = Image.FromFile(sourcePath);
        ImageAttributes imageAttributes = new ImageAttributes();
        imageAttributes.SetGamma(gamma);
        Point[] destPara = new Point[]
        {
        new Point(0, 0),
        new Point(image.Width, 0),
        new Point(0, image.Height)
        };
        Rectangle srcRect = new Rectangle(0, 0, image.Width, image.Height);
        Bitmap bitmap = new Bitmap(image.Width, image.Height);
        Graphics graphics = Graphics.FromImage(bitmap);
        try
        {
            graphics.DrawImage(image, destPara, srcRect, GraphicsUnit.Pixel, imageAttributes);
        }
        finally
        {
            if (graphics != null)
            {
                graphics.Dispose();
            }
        }
        bitmap.Save(targetPath);
        bitmap.Dispose();
        imageAttributes.Dispose();
        image.Dispose();
    }

    private sealed partial class AnimationJobArgs
    {
        public string SourcePath;

        // The job's thread: StartBuild waits, pumping messages, until IsBusy goes false
        public void Run()
        {
            try
            {
                ImageAnimator.BuildWithHelper(this.SourcePath);
            }
            catch (Exception ex)
            {
                BoothScreens.WriteLog(6, 1, ex.Message);
            }
            finally
            {
                ImageAnimator.IsBusy = false;
            }
        }
    }

    private sealed partial class BuildJobArgs
    {
        public string SourcePath;

        // The job's thread: StartBuildThread waits, pumping messages, until IsBusy goes false
        public void Run()
        {
            try
            {
                ImageAnimator.BuildFrames(this.SourcePath);
            }
            catch (Exception ex)
            {
                BoothScreens.WriteLog(6, 1, ex.Message);
            }
            finally
            {
                ImageAnimator.IsBusy = false;
            }
        }
    }
}

public static class BuildInfo
{
    private static readonly string[] releaseHistory = new string[]
    {
    StringResolver.LookupString(1204640423),
    StringResolver.LookupString(1204640445),
    StringResolver.LookupString(1204640402),
    StringResolver.LookupString(1204640488),
    StringResolver.LookupString(1204640510),
    StringResolver.LookupString(1204640468),
    StringResolver.LookupString(1204640297),
    StringResolver.LookupString(1204640319),
    StringResolver.LookupString(1204640277),
    StringResolver.LookupString(1204640363),
    StringResolver.LookupString(1204640321),
    StringResolver.LookupString(1204640344),
    StringResolver.LookupString(1204640175),
    StringResolver.LookupString(1204640135),
    StringResolver.LookupString(1204640159),
    StringResolver.LookupString(1204640247),
    StringResolver.LookupString(1204640207),
    StringResolver.LookupString(1204640039),
    StringResolver.LookupString(1204640063),
    StringResolver.LookupString(1204640023),
    StringResolver.LookupString(1204640111),
    StringResolver.LookupString(1204640071),
    StringResolver.LookupString(1204640095),
    StringResolver.LookupString(1204639927),
    StringResolver.LookupString(1204639887),
    StringResolver.LookupString(1204639973),
    StringResolver.LookupString(1204639995),
    StringResolver.LookupString(1204639954),
    StringResolver.LookupString(1204639785),
    StringResolver.LookupString(1204639744),
    StringResolver.LookupString(1204639767),
    StringResolver.LookupString(1204639853),
    StringResolver.LookupString(1204639811),
    StringResolver.LookupString(1204639833),
    StringResolver.LookupString(1204641710),
    StringResolver.LookupString(1204641668),
    StringResolver.LookupString(1204641690),
    StringResolver.LookupString(1204641776),
    StringResolver.LookupString(1204641734),
    StringResolver.LookupString(1204641755),
    StringResolver.LookupString(1204641585),
    StringResolver.LookupString(1204641543)
    };

    public static DateTime GetBuildDate()
    {
        for (int i = 0; i < BuildInfo.releaseHistory.Length; i++)
        {
            string[] array = BuildInfo.releaseHistory[i].Split(new char[]
            {
            '.'
            });
            bool flag = BoothScreens.AssemblyVersion.Major == Convert.ToInt32(array[0]) && BoothScreens.AssemblyVersion.Minor == Convert.ToInt32(array[1]) && BoothScreens.AssemblyVersion.Build == Convert.ToInt32(array[2]);
            if (flag)
            {
                return new DateTime(Convert.ToInt32(array[5]), Convert.ToInt32(array[4]), Convert.ToInt32(array[3]));
            }
        }
        return DateTime.MinValue;
    }

    public static string GetLastReleaseVersion()
    {
        DateTime d = DateTime.MinValue;
        string result = string.Empty;
        for (int i = 0; i < BuildInfo.releaseHistory.Length; i++)
        {
            string[] array = BuildInfo.releaseHistory[i].Split(new char[]
            {
            '.'
            });
            DateTime d2 = new DateTime(Convert.ToInt32(array[5]), Convert.ToInt32(array[4]), Convert.ToInt32(array[3]));
            bool flag = d2 < LicenseManager.licenseExpires && d2 > d;
            if (flag)
            {
                d = d2;
                result = array[0] + StringResolver.LookupString(1204563786) + array[1] + StringResolver.LookupString(1204563786) + array[2];
            }
        }
        return result;
    }
}

internal sealed class ColorTableInitializer : CommandAction
{
    public ColorTableInitializer(ref CameraProperties camera) : base(ref camera) { }
    public override bool CanExecute()
    {
        NativeApi.SetPropertyData(this.context.Handle(), 16777216u, 344198641, 4, 16778261u);
        NativeApi.SetPropertyData(this.context.Handle(), 16777216u, 95646733, 4, 16778564u);
        NativeApi.SetPropertyData(this.context.Handle(), 16777216u, 397354417, 4, 16778274u);
        NativeApi.SetPropertyData(this.context.Handle(), 16777216u, 705434228, 4, 16778275u);
        NativeApi.SetPropertyData(this.context.Handle(), 16777216u, 1697663145, 4, 16778502u);
        NativeApi.SetPropertyData(this.context.Handle(), 16777216u, 551368201, 4, 16777732u);
        NativeApi.SetPropertyData(this.context.Handle(), 16777216u, 1367279965, 4, 16778296u);
        NativeApi.SetPropertyData(this.context.Handle(), 16777216u, 14759065, 4, 16778273u);
        NativeApi.SetPropertyData(this.context.Handle(), 16777216u, 1373447830, 4, 16777238u);
        NativeApi.SetPropertyData(this.context.Handle(), 16777216u, 16413175, 4, 16777239u);
        NativeApi.SetPropertyData(this.context.Handle(), 16777216u, 158860912, 4, 16777240u);
        NativeApi.CommitSettings(this.context.Handle());
        bool flag = false;
        uint num = 2u;
        bool flag2 = !CaptureSettings.ShowPreview;
        if (flag2)
        {
            num = 3u;
        }
        uint num2 = NativeApi.SetPropertyData(this.context.Handle(), 11u, 0, 4, num);
        bool flag3 = num2 == 0u;
        if (flag3)
        {
            num2 = NativeApi.SendStatusCommand(this.context.Handle(), 0u, 0);
        }
        bool flag4 = num2 == 0u;
        if (flag4)
        {
            flag = true;
        }
        bool flag5 = num2 == 0u;
        if (flag5)
        {
            NativeApi.NativeParams capacity;
            capacity.NumberOfFreeClusters = 2147483647;
            capacity.BytesPerSector = 4096;
            capacity.Reset = 1;
            num2 = NativeApi.SetCapacity(this.context.Handle(), capacity);
        }
        bool flag6 = flag;
        if (flag6)
        {
            num2 = NativeApi.SendStatusCommand(this.context.Handle(), 1u, 0);
        }
        bool flag7 = num2 > 0u;
        if (flag7)
        {
            this.context.Dispatch(new ErrorReport(ErrorReport.MessageKind.Error, (IntPtr)((long)((ulong)num2))));
        }
        return true;
    }
}
