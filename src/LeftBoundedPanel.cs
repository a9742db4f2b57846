/// <summary>
/// A bounded-panel grid thumbnail renderer that renders its thumbnails right after base
/// preparation. Any Left it is given becomes 100000 unless BoothScreens.IsLicensedFor(3, false,
/// true) returns true.
/// </summary>
public sealed class LeftBoundedPanel : GridThumbnailRenderer
{
    public LeftBoundedPanel()
    {
        Mode = LayoutMode.BoundedPanel;
    }

    public override void Prepare()
    {
        base.Prepare();
        RenderThumbnails();
    }

    public override double Left
    {
        set
        {
            if (BoothScreens.IsLicensedFor(3, false, true))
            {
                base.Left = value;
                return;
            }
            base.Left = 100000d;
        }
    }
}
