/*
 * Pairs a MediaPreviewControl with a rectangle; both fields are public and writable.
 */
using System.Drawing;

public sealed class MaskedRegion
{
	public MediaPreviewControl Source;

	public Rectangle Bounds;

	public MaskedRegion(MediaPreviewControl source, Rectangle bounds)
	{
		Source = source;
		Bounds = bounds;
	}
}
