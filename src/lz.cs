using System;
using System.IO;

// OEM branding: a build for a reseller ships an oem.txt beside the program, whose first line is the
// product name that replaces RightBooth's. fxp: OEM build (vendor links and documents hidden),
// fxr: it names its product, fxs: that name.
public static class lz
{
	public static bool fxp;

	public static bool fxr;

	public static string fxs = string.Empty;

	static lz()
	{
		string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "oem.txt");
		if (!File.Exists(path))
		{
			return;
		}
		lz.fxp = true;
		string[] lines = File.ReadAllLines(path);
		if (lines.Length > 0 && lines[0].Trim() != string.Empty)
		{
			lz.fxs = lines[0].Trim();
			lz.fxr = true;
		}
	}
}
