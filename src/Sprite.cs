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
		this.ayg = false;
		this.raiseClickOnTouch = false;
		this.__nd8f83c7f9129a99c2d04649d(true);
		this.SetInterval(0.2);
		this.ContentCanvas.Children.Add(this.image);
		this.image.Stretch = Stretch.Uniform;
	}

	private void ShowCurrent()
	{
		if (this.ayk < this.ayi.Count && this.image.LoadImage(this.ayi[this.ayk], 0))
		{
			this.RegisterResource(this.ayi[this.ayk], null);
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
		this.ayq();
		this.ShowCurrent();
		base.Activate();
	}

	public override void __n2a6680019061c18ad239de21(object sender, EventArgs e)
	{
		base.__n2a6680019061c18ad239de21(sender, e);
		int last = this.ayk;
		this.ayr();
		this.ShowCurrent();
		if (this.ayk == last || this.ayk == 0)
		{
			// The sequence is over
			this.RaiseClick();
			if (!this.ayg)
			{
				return;
			}
		}
		this.fir.Start();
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
		return base.DescribeState() + Environment.NewLine + this.lqz();
	}

	public override void SetProperty(string key, string value)
	{
		if (!this.fnb(key, value))
		{
			base.SetProperty(key, value);
		}
	}
}
