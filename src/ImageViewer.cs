/*
 * Shows an image on a canvas, with a second stamp image layered over it that ignores hit testing.
 * SetFilePath resolves the path through several fallbacks and loads it. SetStamp loads a stamp
 * picture from the themes folder. UpdateStampLayout sizes and places the stamp from the main
 * bitmap's fitted size and from '#'-separated numbers in the file path. Width and height changes
 * rerun that layout, and most of this work is skipped when BoothScreens.bhg is 2.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

public sealed class ImageViewer : DrawableElement
{
    private double stampWidth;
    private double stampHeight;
    private readonly Canvas canvas = new Canvas();
    private readonly HitTestImage mainImage = new HitTestImage();
    private readonly HitTestImage stampImage = new HitTestImage();
    private string stampName = string.Empty;

    public ImageViewer()
    {
        Mode = default(LayoutMode);
        SetContent(canvas);
        canvas.Children.Add(mainImage);
        canvas.Children.Add(stampImage);
        // Keeps the overlay out of hit testing, so mouse hits reach the main image beneath it.
        stampImage.IsHitTestVisible = false;
    }

    public override void Release()
    {
        mainImage.Source = null;
        stampImage.Source = null;
        base.Release();
    }

    public void LoadPreviewImage()
    {
        String path;

        // The folder match is case-insensitive. Paths inside the frames folder load a same-named
        // preview file from the frames folder and redo the stamp in preview mode. Other paths add
        // a looked-up suffix before the extension. A missing preview file leaves the current image
        // unchanged.
        if (GetFilePath().ToLower().Contains(BoothScreens.FramesFolder.ToLower()))
        {
            path = BoothScreens.FramesFolder + StringResolver.LookupString(1204588319) + Path.GetFileName(GetFilePath());
            if (File.Exists(path))
            {
                mainImage.LoadImage(path, Quality);
            }
            UpdateStampLayout(true);
            return;
        }

        path = BoothScreens.EnsureTrailingSlash(Path.GetDirectoryName(GetFilePath())) + Path.GetFileNameWithoutExtension(GetFilePath()) + StringResolver.LookupString(1204601594) +
              Path.GetExtension(GetFilePath());

        if (File.Exists(path))
        {
            mainImage.LoadImage(path, Quality);
        }
    }

    public void ShowImage()
    {
        mainImage.LoadImage(GetFilePath(), Quality);
        UpdateStampLayout(false);
    }


    public override void SetFilePath(string value)
    {
            // When bhg is 2, the value is stored as given, with no existence checks, loading or
            // resource registration.
            if (BoothScreens.bhg == 2)
            {
                base.SetFilePath(value);
                return;
            }

            // The fallbacks are tried in order: the value as given, then ResolvePath(value), then
            // the frames folder plus that result, then the default frame file. The last one is
            // used even if it is missing.
            if (!File.Exists(value))
            {
                value = BoothScreens.ResolvePath(value);
                if (!File.Exists(value))
                {
                    value = BoothScreens.FramesFolder + value;

                    if (!File.Exists(value))
                    {
                        value = BoothScreens.FramesFolder + BoothScreens.DefaultFrameFile;
                    }
                }
            }

            base.SetFilePath(value);

            if (GetFilePath() != String.Empty)
            {
                ShowImage();
            }

            base.RegisterResource(value, null);
    }

    public string GetStampName()
    {
        return stampName;
    }


    public void SetStamp(string name)
    {
        stampName = name;
        // An empty name clears and hides the stamp and skips the layout.
        if (stampName == string.Empty)
        {
            stampImage.Source = null;
            ElementExtensions.Hide(stampImage);
            return;
        }

        String layout = BoothScreens.GetButtonCaption(this.Kind);
        stampImage.Source = ImageLoader.LoadImage(BoothScreens.ThemesFolder + stampName + StringResolver.LookupString(1204564239) + layout + StringResolver.LookupString(1204580699));
        stampWidth = BoothScreens.StampWidth;
        this.stampHeight = BoothScreens.StampHeight;
        ElementExtensions.Show(stampImage);
        UpdateStampLayout(false);
    }

    private void UpdateStampLayout(bool isPreview)
    {
        if (BoothScreens.bhg == 2)
        {
            return;
        }
        if (null == mainImage.Bitmap)
        {
            return;
        }


        // Layout needs a loaded bitmap, a stamp and an existing file, because the stamp geometry
        // is read from the file path.
        if (stampName == string.Empty || !File.Exists(GetFilePath()))
        {
            return;
        }


        String[] pattern = GetFilePath().Split('#');
        double width;
        double height;

        // Uniform stretch uses the bitmap fitted into the element. Otherwise the element's size is
        // used when it is taller than wide, and a square of its height when it is not.
        if (mainImage.Stretch == Stretch.Uniform)
        {
            BoothScreens.FitSize(mainImage.Bitmap.PixelWidth, mainImage.Bitmap.PixelHeight, GetWidth(), GetHeight(), out width, out height);
        }
        else
            if (GetWidth() < GetHeight())
            {
                width = GetWidth();
                height = GetHeight();
            }
            else
            {
                width = GetHeight();
                height = GetHeight();
            }

        // With fewer than four '#' parts, the stamp covers 0.75 of that area and is centred. The
        // 4.0 keeps the factor from becoming integer zero.
        if (pattern.Length < 4)
        {
            width *= 3 / 4.0;
            height *= 3 / 4.0;
            stampImage.Width = width;
            stampImage.Height = height;
            ElementExtensions.SetPosition(stampImage, (GetWidth() - width) / 2, (GetHeight() - height) / 2);
            return;
        }

        // Parts 2 and 1 are percentages. For example, width 400, height 300, part 2 = 25 and part
        // 1 = 50 give size 100 and offset 150 - 50 = 100. Preview mode adds part 3 percent of the
        // width. Non-numeric parts make Convert.ToInt32 throw.
        double size = width * Convert.ToInt32(pattern[2]) / 100;
        double offset = height * Convert.ToInt32(pattern[1]) / 100 - size / 2;
        if (isPreview)
        {
            offset += width * Convert.ToInt32(pattern[3]) / 100;
        }

        double fittedWidth;
        // The height variable is reused for the stamp's fitted height, which centres the square
        // stamp vertically before the offset is added.
        BoothScreens.FitSize(stampWidth, stampHeight, GetWidth(), GetHeight(), out fittedWidth, out height);

        stampImage.Width = size;
        stampImage.Height = size;

        ElementExtensions.SetPosition(stampImage, (GetWidth() - size) / 2, (GetHeight() - height) / 2 + offset);
    }

    public override void SetKeepAspectRatio(bool value)
    {
        {
            base.SetKeepAspectRatio(value);
            if (value)
            {
                // Under Uniform, UpdateStampLayout sizes the stamp from the fitted bitmap. Under
                // Fill, it uses the element's own size.
                mainImage.Stretch = Stretch.Uniform;
                return;
            }

            mainImage.Stretch = Stretch.Fill;
        }
    }

    public override void SetHeight(double value)
    {
        {
            base.SetHeight(value);
            // The main image is refitted first so the stamp layout sees the new size.
            this.FitChild(mainImage);
            UpdateStampLayout(false);
        }
    }

    public override void SetWidth(double value)
    {
        {
            base.SetWidth(value);
            this.FitChild(mainImage);
            UpdateStampLayout(false);
        }
    }

    public override int Quality
    {
        set
        {
            base.Quality = value;
        }
    }

    public override string DescribeState()
    {
        StringBuilder res = new StringBuilder();

        res.AppendLine(base.DescribeState());

        res.AppendLine(StringResolver.LookupString(1204601541) + GetStampName());
        res.AppendLine(StringResolver.LookupString(1204601558) + GetFilePath());

        return res.ToString();
    }

    public override void SetProperty(string property, string value)
    {
        // Two looked-up names route to SetStamp and SetFilePath. Any other property goes to the
        // base class.
        if (property == StringResolver.LookupString(1204601382))
        {
            SetStamp(value);
        }
        else
            if (property == StringResolver.LookupString(1204581800))
            {
                SetFilePath(value);
            }
            else
            {
                base.SetProperty(property, value);
            }
    }

    public override void ApplyCursor(Cursor value)
    {
        base.ApplyCursor(value);
        this.ApplyCursor(mainImage, value);
        this.ApplyCursor(stampImage, value);
    }

    public override void Reset()
    {
        base.Reset();

        SetStamp(string.Empty);

        SetFilePath(StringResolver.LookupString(1204601398));
        // IsModified is cleared after the setters so the element ends unmodified whatever they
        // set.
        IsModified = false;
        SetKeepAspectRatio(true);
    }
}
