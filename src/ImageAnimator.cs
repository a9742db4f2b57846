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
        if (ImageAnimator.RunInThread)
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
        if (ImageAnimator.QualityPercent < 100)
        {
            num = (int)((double)BoothScreens.ImageWidth * (double)ImageAnimator.QualityPercent / 100.0);
            num2 = (int)((double)BoothScreens.ImageHeight * (double)ImageAnimator.QualityPercent / 100.0);
        }
        if (ImageAnimator.ReuseSourceFrames && ImageAnimator.QualityPercent < 100)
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
                if (!ImageAnimator.ReuseSourceFrames)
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
            if (!ImageAnimator.ReuseSourceFrames)
            {
                string text = BoothScreens.TempFolder + StringResolver.LookupString(1204572646) + BoothScreens.ShotCount.ToString() + StringResolver.LookupString(1204564247);
                BoothScreens.ScaleImageFile(BoothScreens.ShotFiles[0], text, num, num2, ImageFormat.Jpeg, false, 100L, false);
                ImageAnimator.FramePaths.Add(text);
            }
        }
        if (ImageAnimator.AddReverseFrames && BoothScreens.ShotCount > 2)
        {
            for (int k = BoothScreens.ShotCount - 2; k > 0; k--)
            {
                if (!ImageAnimator.ReuseSourceFrames)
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
            if (!ImageAnimator.ReuseSourceFrames)
            {
                string text = BoothScreens.TempFolder + StringResolver.LookupString(1204572646) + (BoothScreens.ShotCount * 2 - 2).ToString() + StringResolver.LookupString(1204564247);
                BoothScreens.ScaleImageFile(BoothScreens.ShotFiles[0], text, num, num2, ImageFormat.Jpeg, false, 100L, false);
                ImageAnimator.FramePaths.Add(text);
            }
        }
        if (ImageAnimator.ReuseSourceFrames)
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
        if (ImageAnimator.RunInThread)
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
            if (ImageAnimator.UseQuantize)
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
