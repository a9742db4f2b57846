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
        fkw = default(LayoutMode);
        hck(canvas);
        canvas.Children.Add(mainImage);
        canvas.Children.Add(stampImage);
        stampImage.IsHitTestVisible = false;
    }

    public override void Unload()
    {
        mainImage.Source = null;
        stampImage.Source = null;
        base.Unload();
    }

    public void LoadPreviewImage()
    {
        String path;

        if (FilePath.ToLower().Contains(BoothScreens.bqg.ToLower()))
        {
            path = BoothScreens.bqg + StringResolver.LookupString(1204588319) + Path.GetFileName(FilePath);
            if (File.Exists(path))
            {
                mainImage.LoadImage(path, Quality);
            }
            UpdateStampLayout(true);
            return;
        }

        path = BoothScreens.EnsureTrailingSlash(Path.GetDirectoryName(FilePath)) + Path.GetFileNameWithoutExtension(FilePath) + StringResolver.LookupString(1204601594) +
              Path.GetExtension(FilePath);

        if (File.Exists(path))
        {
            mainImage.LoadImage(path, Quality);
        }
    }

    public void ShowImage()
    {
        mainImage.LoadImage(FilePath, Quality);
        UpdateStampLayout(false);
    }


    public override string FilePath
    {
        set
        {
            if (BoothScreens.bhg == 2)
            {
                base.FilePath = value;
                return;
            }

            if (!File.Exists(value))
            {
                value = BoothScreens.cca(value);
                if (!File.Exists(value))
                {
                    value = BoothScreens.bqg + value;

                    if (!File.Exists(value))
                    {
                        value = BoothScreens.bqg + BoothScreens.bxw;
                    }
                }
            }

            base.FilePath = value;

            if (FilePath != String.Empty)
            {
                ShowImage();
            }

            base.fnb(value, null);
        }
    }

    public string GetStampName()
    {
        return stampName;
    }


    public void SetStamp(string name)
    {
        stampName = name;
        if (stampName == string.Empty)
        {
            stampImage.Source = null;
            ElementExtensions.Hide(stampImage);
            return;
        }

        String layout = BoothScreens.cbs(this.fiv);
        stampImage.Source = ImageLoader.lfo(BoothScreens.bqi + stampName + StringResolver.LookupString(1204564239) + layout + StringResolver.LookupString(1204580699));
        stampWidth = BoothScreens.blx;
        this.stampHeight = BoothScreens.bly;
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


        if (stampName == string.Empty || !File.Exists(FilePath))
        {
            return;
        }


        String[] pattern = FilePath.Split('#');
        double width;
        double height;

        if (mainImage.Stretch == Stretch.Uniform)
        {
            BoothScreens.cbs(mainImage.Bitmap.PixelWidth, mainImage.Bitmap.PixelHeight, ViewWidth, ViewHeight, out width, out height);
        }
        else
            if (ViewWidth < ViewHeight)
            {
                width = ViewWidth;
                height = ViewHeight;
            }
            else
            {
                width = ViewHeight;
                height = ViewHeight;
            }

        if (pattern.Length < 4)
        {
            width *= 3 / 4.0;
            height *= 3 / 4.0;
            stampImage.Width = width;
            stampImage.Height = height;
            ElementExtensions.SetPosition(stampImage, (ViewWidth - width) / 2, (ViewHeight - height) / 2);
            return;
        }

        double size = width * Convert.ToInt32(pattern[2]) / 100;
        double offset = height * Convert.ToInt32(pattern[1]) / 100 - size / 2;
        if (isPreview)
        {
            offset += width * Convert.ToInt32(pattern[3]) / 100;
        }

        double fittedWidth;
        BoothScreens.cbs(stampWidth, stampHeight, ViewWidth, ViewHeight, out fittedWidth, out height);

        stampImage.Width = size;
        stampImage.Height = size;

        ElementExtensions.SetPosition(stampImage, (ViewWidth - size) / 2, (ViewHeight - height) / 2 + offset);
    }

    public override bool KeepAspectRatio
    {
        set
        {
            base.KeepAspectRatio = value;
            if (value)
            {
                mainImage.Stretch = Stretch.Uniform;
                return;
            }

            mainImage.Stretch = Stretch.Fill;
        }
    }

    public override double ViewHeight
    {
        set
        {
            base.ViewHeight = value;
            this.fnb(mainImage);
            UpdateStampLayout(false);
        }
    }

    public override double ViewWidth
    {
        set
        {
            base.ViewWidth = value;
            this.fnb(mainImage);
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

    public override string GetDescription()
    {
        StringBuilder res = new StringBuilder();

        res.AppendLine(base.GetDescription());

        res.AppendLine(StringResolver.LookupString(1204601541) + GetStampName());
        res.AppendLine(StringResolver.LookupString(1204601558) + FilePath);

        return res.ToString();
    }

    public override void ApplySetting(string property, string value)
    {
        if (property == StringResolver.LookupString(1204601382))
        {
            SetStamp(value);
        }
        else
            if (property == StringResolver.LookupString(1204581800))
            {
                FilePath = value;
            }
            else
            {
                base.ApplySetting(property, value);
            }
    }

    public override void ApplyCursor(Cursor value)
    {
        base.ApplyCursor(value);
        this.fnb(mainImage, value);
        this.fnb(stampImage, value);
    }

    public override void Reset()
    {
        base.Reset();

        SetStamp(string.Empty);

        FilePath = StringResolver.LookupString(1204601398);
        fkv = false;
        KeepAspectRatio = true;
    }
}

public sealed class DoubleBufferedPanel : System.Windows.Forms.Panel
{
    public DoubleBufferedPanel()
    {
        SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
    }
}
