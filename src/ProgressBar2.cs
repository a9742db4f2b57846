using System.Runtime.CompilerServices;
using System.Windows.Shapes;

public sealed class ProgressBar2 : ButtonItem
{
    private int percent;

    private readonly Rectangle fillRect = new Rectangle();

    public ProgressBar2()
    {
        Mode = LayoutMode.ProgressBar;
        Container.Children.Add(fillRect);
        Container.Children.Remove(LabelElement);
        if (BoothScreens.IsEditing)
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
        double fillHeight = ((DrawableElement)this).GetBarHeight() * percent / 100.0;
        ElementExtensions.SetTop(fillRect, ((DrawableElement)this).GetBarHeight() - fillHeight);
        fillRect.Height = fillHeight;
    }

    [SpecialName]
    public override void SetForeColor(System.Windows.Media.Color x)
    {
        base.SetForeColor(x);
        fillRect.Fill = CreateFillBrush();
    }

    [SpecialName]
    public override void SetBackColor(System.Windows.Media.Color x)
    {
        base.SetBackColor(x);
        fillRect.Fill = CreateFillBrush();
    }

    [SpecialName]
    public override void SetLabel(string x)
    {
        base.SetLabel(x);
        fillRect.Fill = CreateFillBrush();
    }

    [SpecialName]
    public override void SetBorderSize(int x)
    {
        base.SetBorderSize(x);
        fillRect.Fill = CreateFillBrush();
    }

    [SpecialName]
    public override void SetBarHeight(int x)
    {
        base.SetBarHeight(x);
        fillRect.Fill = CreateFillBrush();
    }

    [SpecialName]
    public override void SetCornerRadius(int x)
    {
        base.SetCornerRadius(x);
        fillRect.Fill = CreateFillBrush();
    }

    public void SetPercent(int x)
    {
        percent = x;
        UpdateBar();
    }
}
