// Part of the NReco.VideoConverter stand-in (see FFMpegConverter.cs): finds the ffmpeg tools to run.
// On Windows: the tool in the folder the caller names, else the .exe beside the program, else PATH.
// Elsewhere: Debian's /usr/bin/<tool>, else the tool on PATH.
using System;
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
	}
}
