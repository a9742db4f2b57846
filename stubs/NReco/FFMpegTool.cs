// Part of the NReco.VideoConverter stand-in (see FFMpegConverter.cs), shared with the other stand-ins that run ffmpeg
// (ShellFile, TVideoGrabber, the simulated Canon and Nikon cameras): finds the ffmpeg tools to run, and makes test movies.
// On Windows: the tool in the folder the caller names, else the .exe beside the program, else PATH.
// Elsewhere: Debian's /usr/bin/<tool>, else the tool on PATH.
using System;
using System.Globalization;
using System.IO;

namespace NReco.VideoConverter
{
	internal static class FFMpegTool
	{
		internal static string Locate(string tool, string toolPath, string exeName)
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				if (!string.IsNullOrEmpty(toolPath) && File.Exists(Path.Combine(toolPath, exeName ?? tool + ".exe")))
				{
					return Path.Combine(toolPath, exeName ?? tool + ".exe");
				}
				string beside = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, tool + ".exe");
				return File.Exists(beside) ? beside : tool + ".exe";
			}
			string debian = "/usr/bin/" + tool;
			return File.Exists(debian) ? debian : tool;
		}

		internal static string Quote(string path)
		{
			return "\"" + path + "\"";
		}

		// A test-pattern movie (ffmpeg's testsrc) of the size and length asked, as the bytes of a .mov file; null when ffmpeg fails
		internal static byte[] TestMovie(int width, int height, double seconds)
		{
			string file = Path.Combine(Path.GetTempPath(), "test-movie-" + Guid.NewGuid().ToString("N") + ".mov");
			try
			{
				ConvertSettings settings = new ConvertSettings();
				settings.CustomInputArgs = "-f lavfi";
				settings.CustomOutputArgs = "-t " + seconds.ToString("0.0", CultureInfo.InvariantCulture) + " -pix_fmt yuv420p";
				new FFMpegConverter().ConvertMedia("testsrc=size=" + width + "x" + height + ":rate=25", null, file, null, settings);
				return File.ReadAllBytes(file);
			}
			catch (Exception)
			{
				return null;
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
