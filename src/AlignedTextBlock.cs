/*
 * Moves a wrapping WPF TextBlock so that its drawn glyphs, rather than its layout box, land in one
 * of nine placements inside a bordered content area. ArrangeText measures the text with
 * FormattedText at the block's own font and wrap width. It takes the ink bounds from the built
 * geometry, picks a TextAlignment and a vertical offset from Alignment, and places the block
 * through ElementExtensions.SetPosition. ContentHeight, BorderWidth, Inset, Alignment and Width
 * must all be set before ArrangeText runs.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

public sealed class AlignedTextBlock : TextBlock
{
	/// <summary>
	/// Height of the area the text is placed in; only the middle and bottom placements use it.
	/// </summary>
	public double ContentHeight;
	/// <summary>
	/// Cases 0–2 sit at the top, 3–5 are centred vertically and 6–8 sit at the bottom, each row
	/// going Left, Center, Right. Any other value leaves the previous offsets in place.
	/// </summary>
	public int Alignment;
	public double BorderWidth;
	public double Inset;
	/// <summary>
	/// Ink bounds of the last measured text, relative to the origin the geometry was built at.
	/// </summary>
	public Rect TextBounds;
	private System.Windows.Media.FormattedText formattedText;
	private double offsetX;
	private double offsetY;
	public AlignedTextBlock()
	{
		// NaN lets WPF size the height to the wrapped content.
		base.Height = double.NaN;
		base.TextWrapping = global::System.Windows.TextWrapping.Wrap;
	}
	/// <summary>
	/// Does nothing, and leaves the block where it was, while layout is suspended, when Width is
	/// unset, or when the text has no visible ink.
	/// </summary>
	public void ArrangeText()
	{
		if (BoothScreens.LayoutSuspended)
		{
			return;
		}
		if (double.IsNaN(base.Width) != false)
		{
			return;
		}
		// The border and the inset are taken off both sides. For example, Width 200, BorderWidth 2
		// and Inset 4 give 200 − 12 = 188.
		double maxWidth = base.Width - (this.BorderWidth + this.Inset) * 2.0;
		if (maxWidth < 10.0)
		{
			return;
		}
		// The wrap width matches the space left inside the border, so that the measured bounds
		// agree with how the TextBlock wraps.
		this.formattedText = new global::System.Windows.Media.FormattedText(base.Text, global::System.Globalization.CultureInfo.CurrentUICulture, ImageLoader.GetFlowDirection(), new global::System.Windows.Media.Typeface(base.FontFamily, base.FontStyle, base.FontWeight, global::System.Windows.FontStretches.Normal), base.FontSize, null)
		{
			MaxTextWidth = maxWidth
		};
		this.formattedText.SetFontWeight(base.FontWeight);
		this.formattedText.SetFontStyle(base.FontStyle);
		this.formattedText.SetForegroundBrush(Brushes.Black);
		// The geometry's bounds cover the glyph outlines only. Text made only of whitespace gives
		// empty bounds and an early return.
		global::System.Windows.Media.Geometry geometry = this.formattedText.BuildGeometry(new global::System.Windows.Point(0.0, 0.0));
		if (geometry.Bounds.IsEmpty != false)
		{
			return;
		}
		this.TextBounds = geometry.Bounds;
        switch (this.Alignment)
        {
            case 0:
                base.TextAlignment = global::System.Windows.TextAlignment.Left;
                // The ink's left edge is shifted to the inset, and 1 is added so the top edge sits
                // one unit below the inset.
                this.offsetX = -this.TextBounds.Left + this.Inset;
                this.offsetY = -this.TextBounds.Top + this.Inset + 1.0;
                break;
            case 1:
                base.TextAlignment = global::System.Windows.TextAlignment.Center;
                // For centred text the left ink offset is not subtracted; only the inset is
                // applied.
                this.offsetX = this.Inset;
                this.offsetY = -this.TextBounds.Top + this.Inset + 1.0;
                break;
            case 2:
                base.TextAlignment = global::System.Windows.TextAlignment.Right;
                this.offsetX = -this.TextBounds.Left + this.Inset;
                this.offsetY = -this.TextBounds.Top + this.Inset + 1.0;
                break;
            case 3:
                base.TextAlignment = global::System.Windows.TextAlignment.Left;
                this.offsetX = -this.TextBounds.Left + this.Inset;
                // Centres the ink within ContentHeight. For example, Top 5, Bottom 25,
                // ContentHeight 60 and BorderWidth 2 give −5 − 10 + 30 − 2 = 13.
                this.offsetY = -this.TextBounds.Top - (this.TextBounds.Bottom - this.TextBounds.Top) / 2.0 + this.ContentHeight / 2.0 - this.BorderWidth;
                break;
            case 4:
                base.TextAlignment = global::System.Windows.TextAlignment.Center;
                this.offsetX = this.Inset;
                this.offsetY = -this.TextBounds.Top - (this.TextBounds.Bottom - this.TextBounds.Top) / 2.0 + this.ContentHeight / 2.0 - this.BorderWidth;
                break;
            case 5:
                base.TextAlignment = global::System.Windows.TextAlignment.Right;
                this.offsetX = -this.TextBounds.Left + this.Inset;
                this.offsetY = -this.TextBounds.Top - (this.TextBounds.Bottom - this.TextBounds.Top) / 2.0 + this.ContentHeight / 2.0 - this.BorderWidth;
                break;
            case 6:
                base.TextAlignment = global::System.Windows.TextAlignment.Left;
                this.offsetX = -this.TextBounds.Left + this.Inset;
                // Puts the ink bottom above the borders and the inset. For example, ContentHeight
                // 60, Bottom 25, BorderWidth 2 and Inset 4 give 60 − 25 − 4 − 4 = 27.
                this.offsetY = this.ContentHeight - this.TextBounds.Bottom - this.BorderWidth * 2.0 - this.Inset;
                break;
            case 7:
                base.TextAlignment = global::System.Windows.TextAlignment.Center;
                this.offsetX = this.Inset;
                this.offsetY = this.ContentHeight - this.TextBounds.Bottom - this.BorderWidth * 2.0 - this.Inset;
                break;
            case 8:
                base.TextAlignment = global::System.Windows.TextAlignment.Right;
                this.offsetX = -this.TextBounds.Left + this.Inset;
                this.offsetY = this.ContentHeight - this.TextBounds.Bottom - this.BorderWidth * 2.0 - this.Inset;
                break;
        }
        ElementExtensions.SetPosition(this, this.offsetX, this.offsetY);
	}
}
