using System;

public static partial class FaceDetector
{
    public static bool IsReady = false;

    private static System.Drawing.Rectangle[] faces = new System.Drawing.Rectangle[0];
    private static int frameWidth, frameHeight, scaledWidth, scaledHeight;
    private static double scaleFactor;
    private static uint frameBytes;
    private static bool resetPending = false;
    public static int FaceCount = 0;
    private static readonly System.Collections.Generic.List<FaceRegion> regions = new System.Collections.Generic.List<FaceRegion>();
    private static int frameCounter = 0;
    public static System.Collections.Generic.List<OverlayEntry> Overlays = new System.Collections.Generic.List<OverlayEntry>();
    public static Emgu.CV.Mat CurrentFrame;
    private static Emgu.CV.CascadeClassifier classifier = null;

    [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "RtlMoveMemory")]
    private static extern void CopyMemory(IntPtr destination, IntPtr source, uint length);

    public sealed class OverlayEntry
    {
        public System.Drawing.Bitmap Image;
        public int Order;
        public double WidthScale, HeightOffset;
        public string FilePath = string.Empty, Key = string.Empty;
    }

    public sealed partial class FaceRegion
    {
        public System.Drawing.Rectangle Region;
        public bool IsActive;
        private int missCount;
        private readonly System.Drawing.Rectangle[] history = new System.Drawing.Rectangle[1];

        public FaceRegion(System.Drawing.Rectangle region)
        {
            for (int index = 0; index < 1; index++)
            {
                history[index] = new System.Drawing.Rectangle();
                history[index] = region;
            }

            Region = region;
            IsActive = true;
        }

        // Tracking: matches this pass's detections to the regions of the last passes, so that regions[i]
        // follows faces[i]. A detection takes the nearest unmatched region whose centre lies within the
        // face's size; a region missed more than MaxMisses passes in a row is dropped.
        public static void UpdateRegions(System.Collections.Generic.List<FaceRegion> regions, System.Drawing.Rectangle[] faces)
        {
            const int MaxMisses = 5;
            System.Collections.Generic.List<FaceRegion> unmatched = new System.Collections.Generic.List<FaceRegion>(regions);
            System.Collections.Generic.List<FaceRegion> tracked = new System.Collections.Generic.List<FaceRegion>();
            foreach (System.Drawing.Rectangle face in faces)
            {
                FaceRegion nearest = null;
                double nearestDistance = double.MaxValue;
                foreach (FaceRegion candidate in unmatched)
                {
                    double dx = (candidate.Region.X + candidate.Region.Width / 2.0) - (face.X + face.Width / 2.0);
                    double dy = (candidate.Region.Y + candidate.Region.Height / 2.0) - (face.Y + face.Height / 2.0);
                    double distance = Math.Sqrt(dx * dx + dy * dy);
                    if (distance < nearestDistance && distance <= Math.Max(face.Width, face.Height))
                    {
                        nearest = candidate;
                        nearestDistance = distance;
                    }
                }

                if (nearest == null)
                {
                    tracked.Add(new FaceRegion(face));
                    continue;
                }

                unmatched.Remove(nearest);
                nearest.Follow(face);
                tracked.Add(nearest);
            }

            foreach (FaceRegion region in unmatched)
            {
                region.IsActive = false;
                if (++region.missCount <= MaxMisses)
                    tracked.Add(region);
            }

            regions.Clear();
            regions.AddRange(tracked);
        }

        // The region becomes the mean of its last detections.
        private void Follow(System.Drawing.Rectangle face)
        {
            Array.Copy(history, 1, history, 0, history.Length - 1);
            history[history.Length - 1] = face;
            int x = 0, y = 0, width = 0, height = 0;
            foreach (System.Drawing.Rectangle entry in history)
            {
                x += entry.X;
                y += entry.Y;
                width += entry.Width;
                height += entry.Height;
            }

            Region = new System.Drawing.Rectangle(x / history.Length, y / history.Length, width / history.Length, height / history.Length);
            IsActive = true;
            missCount = 0;
        }
    }

    public static bool ContainsOverlay(string file)
    {
        for (int index = 0; index < Overlays.Count; index++)
            if (Overlays[index].FilePath == file)
                return true;
        return false;
    }

    public static int AddOverlay(string file, bool useExtra, bool alternate)
    {
        if (null == CurrentFrame)
        {
            if (useExtra)
            {
                int width = DisplayTarget.Extra.GetSecondaryWidth(alternate, true);
                int height = DisplayTarget.Extra.GetSecondaryHeight(alternate, true);
                InitializeFrame(DisplayTarget.Extra, width, height);
            }
            else
            {
                if (DisplayTarget.Current.IsPrimary)
                    InitializeFrame(DisplayTarget.Current, DisplayTarget.Current.PrimaryWidth, DisplayTarget.Current.PrimaryHeight);
                else
                    InitializeFrame(DisplayTarget.Current, DisplayTarget.Current.SecondaryWidth, DisplayTarget.Current.SecondaryHeight);
            }
        }

        int index;
        for (index = 0; index < Overlays.Count; index++)
            if (Overlays[index].FilePath == file)
                return index;
        int order = 0;
        string key = string.Empty;
        string[] parts = System.IO.Path.GetFileNameWithoutExtension(file).Split('#');
        try
        {
            order = Convert.ToInt32(parts[0]);
            key = parts[1];
        }
        catch
        {
            // ignored
        }

        int existing;
        for (existing = 0; existing < Overlays.Count; existing++)
            if (Overlays[existing].Key == key)
            {
                Overlays.RemoveAt(existing);
                break;
            }

        OverlayEntry entry = new OverlayEntry
        {
            FilePath = file,
            Image = BoothScreens.LoadBitmap(file),
            Order = order,
            Key = key
        };
        string copy = BoothScreens.TempFolder + System.IO.Path.GetFileName(file);
        if (!System.IO.File.Exists(copy))
            System.IO.File.Copy(file, copy);
        file += StringResolver.LookupString(1204581075);
        if (System.IO.File.Exists(file))
        {
            parts = BoothScreens.SplitSpecList(System.IO.File.ReadAllText(file));
            entry.WidthScale = BoothScreens.ParseDouble(parts[0]);
            entry.HeightOffset = BoothScreens.ParseDouble(parts[1]);
        }
        else
        {
            entry.WidthScale = 0;
            entry.HeightOffset = 0;
        }

        if (0 == Overlays.Count)
        {
            Overlays.Add(entry);
            return 0;
        }

        int position;
        for (position = 0; position < Overlays.Count; position++)
            if (order <= Overlays[position].Order)
            {
                Overlays.Insert(position, entry);
                return position;
            }

        Overlays.Add(entry);
        return Overlays.Count - 1;
    }

    public static bool RemoveOverlay(string file)
    {
        for (int index = 0; index < Overlays.Count; index++)
            if (Overlays[index].FilePath == file)
            {
                Overlays[index].Image = null;
                Overlays.RemoveAt(index);
                return true;
            }

        return false;
    }

    public static void Reset(bool force)
    {
        if (!force && !resetPending)
            return;
        resetPending = false;
        IsReady = false;
        Overlays.Clear();
    }

    public static void ResetDetector()
    {
        IsReady = false;
        CurrentFrame = null;
        classifier = null;
        faces = new System.Drawing.Rectangle[0];
    }

    public static void InitializeFrame(DisplayTarget target, int width, int height)
    {
        if (IsReady && width == frameWidth && height == frameHeight)
            return;
        CurrentFrame = new Emgu.CV.Mat(height, width, Emgu.CV.CvEnum.DepthType.Cv8U, target.Order);
        if (null == classifier)
            classifier = new Emgu.CV.CascadeClassifier(BoothScreens.AppFolder + StringResolver.LookupString(1204580900));
        frameWidth = width;
        frameHeight = height;
        frameBytes = (uint) (frameWidth * frameHeight * target.Order);
        scaledWidth = width;
        scaledHeight = height;
        scaleFactor = 1;
        if (0 == DisplayTarget.Current.Grouping)
        {
            if (height > 200)
            {
                BoothScreens.FitSize(width, height, 360, 200, out scaledWidth, out scaledHeight);
                scaleFactor = (double) frameHeight / scaledHeight;
            }
        }
        else
        {
            if (width > 200)
            {
                BoothScreens.FitSize(width, height, 200, 360, out scaledWidth, out scaledHeight);
                scaleFactor = (double) frameHeight / scaledHeight;
            }
        }

        IsReady = true;
    }

    public static void DetectFacesFromPointer(IntPtr source)
    {
        frameCounter++;
        if (frameCounter <= 30 - BoothScreens.FaceDetectSpeed)
            return;
        frameCounter = 0;
        try
        {
            CopyMemory(CurrentFrame.DataPointer, source, frameBytes);
            Emgu.CV.Mat scaled = new Emgu.CV.Mat();
            Emgu.CV.CvInvoke.Resize(CurrentFrame, scaled, new System.Drawing.Size(scaledWidth, scaledHeight),
                interpolation: Emgu.CV.CvEnum.Inter.Linear);
            Emgu.CV.CvInvoke.CvtColor(scaled, scaled, Emgu.CV.CvEnum.ColorConversion.Bgr2Gray);
            Emgu.CV.CvInvoke.Flip(scaled, scaled, Emgu.CV.CvEnum.FlipType.Vertical);
            faces = classifier.DetectMultiScale(scaled, 1.15, 3);
            FaceCount = faces.Length;
        }
        catch (Exception e)
        {
            Dialogs2.ShowMessage(e.Message, false, false, false);
        }
    }

    public static void DetectFacesFromBitmap(System.Drawing.Bitmap bitmap)
    {
        frameCounter++;
        if (frameCounter <= 30 - BoothScreens.FaceDetectSpeed)
            return;
        frameCounter = 0;
        try
        {
            CurrentFrame = new Emgu.CV.Image<Emgu.CV.Structure.Bgr, byte>(bitmap).Mat;
            Emgu.CV.Mat scaled = new Emgu.CV.Mat();
            Emgu.CV.CvInvoke.Resize(CurrentFrame, scaled, new System.Drawing.Size(scaledWidth, scaledHeight),
                interpolation: Emgu.CV.CvEnum.Inter.Linear);
            Emgu.CV.CvInvoke.CvtColor(scaled, scaled, Emgu.CV.CvEnum.ColorConversion.Bgr2Gray);
            faces = classifier.DetectMultiScale(scaled, 1.15, 3);
            FaceCount = faces.Length;
        }
        catch (Exception e)
        {
            Dialogs2.ShowMessage(e.Message, false, false, false);
        }
    }

    private static void DrawOverlays(System.Drawing.Graphics graphics, bool useTracked)
    {
        if (0 == faces.Length)
            return;
        for (int faceIndex = 0; faceIndex < faces.Length; faceIndex++)
        {
            System.Drawing.Rectangle face;
            if (BoothScreens.FaceTracking && useTracked)
                face = regions[faceIndex].Region;
            else
                face = faces[faceIndex];
            int margin = (int) (face.Width * 0.06);
            face.X = face.X + margin;
            face.Y = face.Y - margin;
            face.Width = face.Width - margin * 2;
            face.Height = face.Height + margin * 2;
            face.X = (int) (face.X * scaleFactor);
            face.Y = (int) (face.Y * scaleFactor);
            face.Width = (int) (face.Width * scaleFactor);
            face.Height = (int) (face.Height * scaleFactor);
            for (int overlayIndex = 0; overlayIndex < Overlays.Count; overlayIndex++)
            {
                int extraWidth = (int) (face.Width * Overlays[overlayIndex].WidthScale);
                System.Drawing.Rectangle target = face;
                target.Width += extraWidth;
                target.X -= extraWidth / 2;
                target.Y += (int) (target.Height * Overlays[overlayIndex].HeightOffset);
                target.Height = target.Width * Overlays[overlayIndex].Image.Height / Overlays[overlayIndex].Image.Width;
                System.Drawing.Bitmap image = BoothScreens.LoadBitmap(BoothScreens.TempFolder + System.IO.Path.GetFileName(Overlays[overlayIndex].FilePath));
                try
                {
                    graphics.DrawImage(image, target);
                }
                finally
                {
                    image?.Dispose();
                }
            }
        }
    }

    public static void DetectAndSaveFile(string file)
    {
        Emgu.CV.Mat source = Emgu.CV.CvInvoke.Imread(file, Emgu.CV.CvEnum.ImreadModes.AnyColor);
        Emgu.CV.Mat scaled = new Emgu.CV.Mat();
        Emgu.CV.CvInvoke.Resize(source, scaled, new System.Drawing.Size(scaledWidth, scaledHeight),
            interpolation: Emgu.CV.CvEnum.Inter.Linear);
        Emgu.CV.CvInvoke.CvtColor(scaled, scaled, Emgu.CV.CvEnum.ColorConversion.Bgr2Gray);
        faces = classifier.DetectMultiScale(scaled, 1.15, 3);
        using (System.Drawing.Bitmap bitmap = BoothScreens.LoadBitmap(file))
        {
            DrawOverlays(System.Drawing.Graphics.FromImage(bitmap), false);
            BoothScreens.LastPhotoFile = BoothScreens.TempFolder + StringResolver.LookupString(1204580879) + System.IO.Path.GetExtension(file);
            bitmap.Save(BoothScreens.LastPhotoFile, bitmap.RawFormat);
        }

        BoothScreens.WaitUntilFileReadable(BoothScreens.LastPhotoFile);
    }

    public static void DetectAndDrawFromPointer(IntPtr deviceContext, IntPtr source)
    {
        if (0 >= Overlays.Count)
            return;
        frameCounter++;
        if (frameCounter > 30 - BoothScreens.FaceDetectSpeed)
        {
            frameCounter = 0;
            CopyMemory(CurrentFrame.DataPointer, source, frameBytes);
            Emgu.CV.Mat scaled = new Emgu.CV.Mat();
            Emgu.CV.CvInvoke.Resize(CurrentFrame, scaled, new System.Drawing.Size(scaledWidth, scaledHeight),
                interpolation: Emgu.CV.CvEnum.Inter.Linear);
            Emgu.CV.CvInvoke.CvtColor(scaled, scaled, Emgu.CV.CvEnum.ColorConversion.Bgr2Gray);
            Emgu.CV.CvInvoke.Flip(scaled, scaled, Emgu.CV.CvEnum.FlipType.Vertical);
            faces = classifier.DetectMultiScale(scaled, 1.15, 3);
            FaceRegion.UpdateRegions(regions, faces);
        }

        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHdcInternal(deviceContext))
        {
            DrawOverlays(graphics, true);
        }
    }

    public static void DetectAndDrawBitmap(System.Drawing.Graphics graphics, System.Drawing.Bitmap bitmap)
    {
        if (0 >= Overlays.Count)
            return;
        frameCounter++;
        if (frameCounter > 30 - BoothScreens.FaceDetectSpeed)
        {
            CurrentFrame = new Emgu.CV.Image<Emgu.CV.Structure.Bgr, byte>(bitmap).Mat;
            frameCounter = 0;
            Emgu.CV.Mat scaled = new Emgu.CV.Mat();
            Emgu.CV.CvInvoke.Resize(CurrentFrame, scaled, new System.Drawing.Size(scaledWidth, scaledHeight),
                interpolation: Emgu.CV.CvEnum.Inter.Linear);
            Emgu.CV.CvInvoke.CvtColor(scaled, scaled, Emgu.CV.CvEnum.ColorConversion.Bgr2Gray);
            faces = classifier.DetectMultiScale(scaled, 1.15, 3);
            FaceRegion.UpdateRegions(regions, faces);
        }

        DrawOverlays(graphics, true);
    }
}
