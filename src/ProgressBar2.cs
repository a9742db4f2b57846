using System.Runtime.CompilerServices;
using System.Windows.Shapes;

public sealed class ProgressBar2 : ButtonItem
{
    private int percent;

    private readonly Rectangle fillRect = new Rectangle();

    public ProgressBar2()
    {
        Mode = LayoutMode.Progress;
        ContentCanvas.Children.Add(fillRect);
        ContentCanvas.Children.Remove(_labelText);
        if (BoothScreens.IsEditorMode)
        {
            SetPercent(50);
        }
    }

    [SpecialName]
    public override void SetWidth(double x)
    {
        base.SetWidth(x);
        fillRect.Width = x;
    }

    [SpecialName]
    public override void SetHeight(double x)
    {
        base.SetHeight(x);
        UpdateBar();
    }

    private void UpdateBar()
    {
        double fillHeight = ((DrawableElement)this).GetHeight() * percent / 100.0;
        ElementExtensions.SetTop(fillRect, ((DrawableElement)this).GetHeight() - fillHeight);
        fillRect.Height = fillHeight;
    }

    [SpecialName]
    public override void SetForeColor(System.Windows.Media.Color x)
    {
        base.SetForeColor(x);
        fillRect.Fill = GetForegroundBrush();
    }

    [SpecialName]
    public override void SetBackColor(System.Windows.Media.Color x)
    {
        base.SetBackColor(x);
        fillRect.Fill = GetForegroundBrush();
    }

    [SpecialName]
    public override void SetLabel(string x)
    {
        base.SetLabel(x);
        fillRect.Fill = GetForegroundBrush();
    }

    [SpecialName]
    public override void SetFillMode(int x)
    {
        base.SetFillMode(x);
        fillRect.Fill = GetForegroundBrush();
    }

    [SpecialName]
    public override void SetFillAngle(int x)
    {
        base.SetFillAngle(x);
        fillRect.Fill = GetForegroundBrush();
    }

    [SpecialName]
    public override void SetFillOpacity(int x)
    {
        base.SetFillOpacity(x);
        fillRect.Fill = GetForegroundBrush();
    }

    public void SetPercent(int x)
    {
        percent = x;
        UpdateBar();
    }
}
