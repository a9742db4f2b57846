public sealed class LeftBoundedPanel : GridThumbnailRenderer
{
    public LeftBoundedPanel()
    {
        Layout = LayoutMode.ThumbnailColumn;
    }

    public override void OnLoaded()
    {
        base.OnLoaded();
        RenderThumbnails();
    }

    public override double Left
    {
        set
        {
            if (BoothScreens.IsScreenActive(3, false, true))
            {
                base.Left = value;
                return;
            }
            base.Left = 100000d;
        }
    }
}
