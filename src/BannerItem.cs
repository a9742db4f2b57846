using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

// Image element: a picture from a file, a web address or the last photo (photo slots)
public class BannerItem : DrawableElement
{
	private readonly HitTestImage image = new HitTestImage();

	private bool stretchSet;

	public BannerItem()
	{
		this.Mode = LayoutMode.Banner;
		this.ContentCanvas.Children.Add(this.image);
		this.image.Stretch = Stretch.Uniform;
		this.ApplyClip(this.image);
	}

	// Shows a picture without making it the file of the element (thumbnails)
	public void LoadImage(string path)
	{
		if (!this.image.LoadImage(path, 0))
		{
			this.image.Source = null;
		}
		this.FitChild(this.image);
	}

	public void SetStretch(Stretch stretch)
	{
		this.stretchSet = true;
		this.image.Stretch = stretch;
	}

	public override void SetKeepAspectRatio(bool value)
	{
		base.SetKeepAspectRatio(value);
		if (!this.stretchSet)
		{
			this.image.Stretch = value ? Stretch.Uniform : Stretch.Fill;
		}
	}

	public override void SetFilePath(string path)
	{
		base.SetFilePath(path);
		this.ShowFile();
	}

	// Loads the file of the element: a web address (15) or a file
	private void ShowFile()
	{
		string path = this.GetFilePath();
		if (path == string.Empty)
		{
			this.image.Source = null;
			return;
		}
		if (this.SourceType == 15 && Uri.IsWellFormedUriString(path, UriKind.Absolute))
		{
			try
			{
				this.image.Source = new BitmapImage(new Uri(path));
			}
			catch
			{
				this.image.Source = null;
			}
		}
		else if (!this.image.LoadImage(path, 0))
		{
			this.image.Source = null;
		}
		else
		{
			this.RegisterResource(path, null);
		}
		this.FitChild(this.image);
	}

	// 0 shows the file again, 3 clears the picture (photo slots)
	public override void SetState(int value)
	{
		base.SetState(value);
		if (value == 3)
		{
			this.image.ClearImage();
		}
		else if (value == 0)
		{
			this.ShowFile();
		}
	}

	public override void SetFrameIndex(int index)
	{
		base.SetFrameIndex(index);
		this.image.ClearImage();
	}

	public override void Refresh()
	{
		base.Refresh();
		this.ShowFile();
	}

	public override void RefreshLayout()
	{
		base.RefreshLayout();
		this.FitChild(this.image);
	}

	public override void Release()
	{
		base.Release();
		if (this.SourceType != 0)
		{
			this.image.ClearImage();
		}
	}

	public override void ApplyCursor(System.Windows.Input.Cursor cursor)
	{
		base.ApplyCursor(cursor);
		this.ApplyCursor(this.image, cursor);
	}

	public override void Reset()
	{
		base.Reset();
		this.image.ClearImage();
		this.ScaleMode = 0;
		this.SetKeepAspectRatio(true);
	}
}
