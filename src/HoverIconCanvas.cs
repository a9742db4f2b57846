/*
 * A semi-transparent square button whose icon is a Path drawn above it in the same parent Canvas.
 * The Path ignores hit testing, so mouse enter and leave events reach the square beneath it, and
 * its opacity moves between 0.4 and 0.7 as the pointer enters and leaves. Layout and SetColor keep
 * the two elements in step: the icon is inset inside the square and filled with a darker shade of
 * the square's colour.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

public sealed class HoverIconCanvas : Canvas
{
    private Path iconPath = new Path();

    public HoverIconCanvas(Canvas parent, int index)
    {
        parent.Children.Add(this);
        // The path is added after this canvas, so it draws above it at the same Z-index.
        parent.Children.Add(iconPath);

        this.MouseEnter += HandleMouseEnter;
        this.MouseLeave += HandleMouseLeave;
        this.SetColor(Colors.White);
        this.Opacity = 0.4;

        iconPath.Stretch = Stretch.Fill;
        iconPath.IsHitTestVisible = false;
        SetIcon(index);
    }

    public void Layout(double left, double top, double width, double height)
    {
        ElementExtensions.SetBounds(this, left, top, width, height);
        // The icon is inset by 5 on each side: a 40 by 40 square at (0, 0) gets a 30 by 30 path at
        // (5, 5).
        ElementExtensions.SetBounds(iconPath, left + 5d, top + 5d, width - 10d, height - 10d);
    }

    public void SetIcon(int index)
    {
        string rect = string.Empty;

        // Indices 0 to 8 each pick one resolved geometry string. Any other index keeps
        // string.Empty.
        switch (index)
        {
            case 0:
                {
                    rect = StringResolver.LookupString(1204637849);
                    break;
                }
            case 1:
                {
                    rect = StringResolver.LookupString(1204637724);
                    break;
                }
            case 2:
                {
                    rect = StringResolver.LookupString(1204639743);
                    break;
                }
            case 3:
                {
                    rect = StringResolver.LookupString(1204639422);
                    break;
                }
            case 4:
                {
                    rect = StringResolver.LookupString(1204638848);
                    break;
                }
            case 5:
                {
                    rect = StringResolver.LookupString(1204660995);
                    break;
                }
            case 6:
                {
                    rect = StringResolver.LookupString(1204660900);
                    break;
                }
            case 7:
                {
                    rect = StringResolver.LookupString(1204660778);
                    break;
                }
            case 8:
                {
                    rect = StringResolver.LookupString(1204660761);
                    break;
                }
        }

        iconPath.Data = Geometry.Parse(rect);
    }

    public void SetColor(Color color)
    {
        this.Background = new SolidColorBrush(color);
        // Each channel is divided by four with integer division, so white (255) gives 63 for a
        // dark fill. FromRgb makes the fill opaque whatever the input alpha.
        iconPath.Fill = new SolidColorBrush(Color.FromRgb((byte)(color.R / 4), (byte)(color.G / 4), (byte)(color.B / 4)));
    }

    private void HandleMouseLeave(object sender, MouseEventArgs e)
    {
        this.Opacity = 0.4;
    }

    private void HandleMouseEnter(object sender, MouseEventArgs e)
    {
        this.Opacity = 0.7;
    }
}
