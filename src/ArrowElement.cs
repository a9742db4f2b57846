// A strip of pictures with arrows that move it one picture at a time (backgrounds, overlays to choose from)
public sealed class ArrowElement : GridThumbnailRenderer
{
	public ArrowElement()
	{
		this.Mode = LayoutMode.ArrowShape;
	}

	// One row of three pictures
	public override void ResetLayout()
	{
		base.ResetLayout();
		this.SetRowCount(1);
		this.SetColumnCount(3);
		this.SetScrollable(true);
	}
}
