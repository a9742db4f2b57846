using System.Drawing;

public static partial class BoothScreens
{
	// The wizard's colours (picked with Windows Forms) kept as plain ARGB values for the event file: a named or
	// system colour becomes the same colour by value. The WPF colours convert with ToDrawingColor/ToMediaColor (BoothScreens.cs).
	public static Color ToDrawingColor(Color color)
	{
		return Color.FromArgb(color.A, color.R, color.G, color.B);
	}
}
