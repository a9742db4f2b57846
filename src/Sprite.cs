using System;
using System.Text;
using System.Windows.Media;

// Image sequence: shows its images one after the other; after the last one the click handlers run
public sealed class Sprite : ItemEntry
{
	private readonly HitTestImage image = new HitTestImage();

	public Sprite()
	{
		this.Mode = LayoutMode.Sprite;
		this.EntryType = 1;
		this.RepeatItems = false;
		this.raiseClickOnTouch = false;
		this.SetTimed(true);
		this.SetInterval(0.2);
		this.ContentCanvas.Children.Add(this.image);
		this.image.Stretch = Stretch.Uniform;
	}

	private void ShowCurrent()
	{
		if (this.currentIndex < this.shownItems.Count && this.image.LoadImage(this.shownItems[this.currentIndex], 0))
		{
			this.RegisterResource(this.shownItems[this.currentIndex], null);
		}
		else
		{
			this.image.ClearImage();
		}
		this.FitChild(this.image);
	}

	public override void Activate()
	{
		this.BuildList();
		this.StartItems();
		this.ShowCurrent();
		base.Activate();
	}

	public override void OnItemTimerTick(object sender, EventArgs e)
	{
		base.OnItemTimerTick(sender, e);
		int last = this.currentIndex;
		this.AdvanceItem();
		this.ShowCurrent();
		if (this.currentIndex == last || this.currentIndex == 0)
		{
			// The sequence is over
			this.RaiseClick();
			if (!this.RepeatItems)
			{
				return;
			}
		}
		this.itemTimer.Start();
	}

	public override void SetKeepAspectRatio(bool value)
	{
		base.SetKeepAspectRatio(value);
		this.image.Stretch = value ? Stretch.Uniform : Stretch.Fill;
	}

	public override void RefreshLayout()
	{
		base.RefreshLayout();
		this.FitChild(this.image);
	}

	public override void Release()
	{
		base.Release();
		this.image.ClearImage();
	}

	public override string DescribeState()
	{
		return base.DescribeState() + Environment.NewLine + this.DescribeItems();
	}

	public override void SetProperty(string key, string value)
	{
		if (!this.TrySetItemProperty(key, value))
		{
			base.SetProperty(key, value);
		}
	}
}
