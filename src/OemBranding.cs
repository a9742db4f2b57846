using System;
using System.IO;

// OEM branding: a build for a reseller ships an oem.txt beside the program, whose first line is the
// product name that replaces RightBooth's. IsOemBuild: OEM build (vendor links and documents hidden),
// HasProductName: it names its product, ProductName: that name.
public static class OemBranding
{
	public static bool IsOemBuild;

	public static bool HasProductName;

	public static string ProductName = string.Empty;

	static OemBranding()
	{
		string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "oem.txt");
		if (!File.Exists(path))
		{
			return;
		}
		OemBranding.IsOemBuild = true;
		string[] lines = File.ReadAllLines(path);
		if (lines.Length > 0 && lines[0].Trim() != string.Empty)
		{
			OemBranding.ProductName = lines[0].Trim();
			OemBranding.HasProductName = true;
		}
	}
}
