using System.Windows;

// A part of a saved photo covered by an element: the element is saved as an image and drawn over the photo again
public sealed class HotRegion
{
	public string ImagePath;

	public Rect Bounds;

	// The region still has to be drawn onto the photo
	public bool IsPending;

	public HotRegion(string imagePath, Rect bounds)
	{
		this.ImagePath = imagePath;
		this.Bounds = bounds;
		this.IsPending = true;
	}
}
