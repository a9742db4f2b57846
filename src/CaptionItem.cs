// A list of names (captions) in rows; touching one chooses it
public sealed class CaptionItem : Command
{
	public CaptionItem()
	{
		this.Mode = LayoutMode.Caption;
		this.ResetLayout();
	}

	// One column of rows that moves a row at a time
	public override void ResetLayout()
	{
		base.ResetLayout();
		this.SetRowCount(8);
		this.SetColumnCount(1);
		this.SetSpacing(4);
		this.SetScrollable(true);
	}
}
