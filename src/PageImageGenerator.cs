using System.IO;

// Thumbnails of the pictures taken on the pages of the session (BoothScreens.ShotFiles), to look at again
public sealed class PageImageGenerator : GridThumbnailRenderer
{
	public PageImageGenerator()
	{
		this.Mode = LayoutMode.PageImage;
	}

	public override void Prepare()
	{
		this.Items.Clear();
		foreach (string path in BoothScreens.ShotFiles)
		{
			if (!string.IsNullOrEmpty(path) && File.Exists(path))
			{
				this.Items.Add(path);
			}
		}
		base.Prepare();
	}
}
