/*
 * Extension methods that position WPF elements through the Panel and Canvas attached properties,
 * show, dim or hide them, and render them to an image file. SetPosition, SetSize and SetBounds
 * build on SetLeft and SetTop, so a position takes effect only when the element's parent is a
 * Canvas. SaveAsImage draws the element through a VisualBrush onto a scaled bitmap, encodes it,
 * and then waits through BoothScreens until the written file can be read.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

public static class ElementExtensions
{
    #region Public Methods and Operators

    /// <summary>
    /// The Z index comes from the Panel attached property, so it applies inside any Panel parent.
    /// </summary>
    public static int GetZIndex(this FrameworkElement me)
    {
        return Panel.GetZIndex(me);
    }

    public static void SetZIndex(this FrameworkElement me, int z)
    {
        Panel.SetZIndex(me, z);
    }

    /// <summary>
    /// Returns NaN when Canvas.Left was never set.
    /// </summary>
    public static double GetLeft(this FrameworkElement me)
    {
        return Canvas.GetLeft(me);
    }

    public static double GetTop(this FrameworkElement me)
    {
        return Canvas.GetTop(me);
    }

    public static void SetLeft(this FrameworkElement me, double left)
    {
        Canvas.SetLeft(me, left);
    }

    public static void SetTop(this FrameworkElement me, double top)
    {
        Canvas.SetTop(me, top);
    }

    public static void ResetPosition(this FrameworkElement me)
    {
        me.SetPosition(0, 0);
    }

    public static void SetPosition(this FrameworkElement me, double left, double top)
    {
        me.SetLeft(left);
        me.SetTop(top);
    }

    /// <summary>
    /// Also moves the element to 0,0 before sizing it, whereas SetBounds sets an explicit position.
    /// </summary>
    public static void SetSize(this FrameworkElement me, double x, double y)
    {
        me.ResetPosition();
        me.Width = x;
        me.Height = y;
    }

    public static void SetBounds(this FrameworkElement me, double x, double y, double w, double h)
    {
        me.SetPosition(x, y);
        me.Width = w;
        me.Height = h;
    }

    /// <summary>
    /// Example: a 400x300 element at scale 2 gives an 800x600 bitmap, with fractional sizes
    /// truncated by the int cast. Mode 0 selects JPEG at the given quality; any other value selects
    /// PNG.
    /// </summary>
    public static bool SaveAsImage(
        this UIElement me, string path, double scale, int mode, int quality, Brush background)
    {
        double x = me.RenderSize.Width;
        double y = me.RenderSize.Height;
        double scaledWidth = x * scale;
        double scaledHeight = y * scale;
        RenderTargetBitmap bitmap = new RenderTargetBitmap(
            (int) (scaledWidth), (int) (scaledHeight), 96d, 96d, PixelFormats.Pbgra32);
        VisualBrush brush = new VisualBrush(me);
        DrawingVisual visual = new DrawingVisual();
        using (DrawingContext context = visual.RenderOpen())
        {
            // The transform stretches the drawing to fill the scaled bitmap, so the rectangles
            // keep their unscaled sizes.
            context.PushTransform(new ScaleTransform(scale, scale));
            if (background != null)
            {
                // The background is drawn first so that it shows through transparent parts of the
                // element; with null, those parts stay transparent in a PNG.
                context.DrawRectangle(background, null, new Rect(0, 0, x, y));
            }

            context.DrawRectangle(brush, null, new Rect(0, 0, x, y));
        }

        bitmap.Render(visual);

        BitmapEncoder enc;
        if (mode == 0)
        {
            enc = new JpegBitmapEncoder();
            ((JpegBitmapEncoder) enc).QualityLevel = quality;
        }
        else
        {
            enc = new PngBitmapEncoder();
        }

        enc.Frames.Add(BitmapFrame.Create(bitmap));
        using (System.IO.FileStream outputStream = System.IO.File.Create(path))
        {
            enc.Save(outputStream);
        }

        // Returns only after BoothScreens reports that the file is readable.
        BoothScreens.WaitUntilFileReadable(path);
        return true;
    }

    public static bool IsHitTestable(this UIElement me)
    {
        return me.IsHitTestVisible;
    }

    public static void ShowFully(this UIElement me)
    {
        me.Opacity = 1;
        me.IsHitTestVisible = true;
    }

    /// <summary>
    /// Dim leaves the element clickable, while DimAndDisable also turns off hit testing.
    /// </summary>
    public static void Dim(this UIElement me)
    {
        me.Opacity = 0.4;
        me.IsHitTestVisible = true;
    }

    public static void DimAndDisable(this UIElement me)
    {
        me.Opacity = 0.4;
        me.IsHitTestVisible = false;
    }

    public static void Show(this UIElement me)
    {
        if (me == null)
        {
            return;
        }

        me.Visibility = Visibility.Visible;
    }

    /// <summary>
    /// Hidden, not Collapsed, so the element keeps its layout space.
    /// </summary>
    public static void Hide(this UIElement me)
    {
        if (me == null)
        {
            return;
        }

        me.Visibility = Visibility.Hidden;
    }

    public static void SetVisible(this UIElement me, bool show)
    {
        if (show)
        {
            me.Visibility = Visibility.Visible;
        }
        else
        {
            me.Visibility = Visibility.Hidden;
        }
    }
    #endregion
}
