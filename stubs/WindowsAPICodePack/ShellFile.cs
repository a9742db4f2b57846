// Stand-in for Microsoft.WindowsAPICodePack.Shell's ShellFile (the Windows Shell property system), which
// can't be had here. The properties that src/ reads (MediaConverter) come from running ffprobe on the
// file (Debian's ffprobe, or ffprobe.exe beside the program on Windows), in the Shell's units: frame rate
// in frames per 1000 s, duration in 100 ns ticks, sizes in pixels, sample rate in Hz. A property the
// file doesn't have is null, as the Shell gives it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using NReco.VideoConverter;

namespace Microsoft.WindowsAPICodePack.Shell
{
	public class ShellFile
	{
		private ShellFile(string path)
		{
			this.Properties = new ShellProperties(Probe(path));
		}

		public ShellProperties Properties { get; }

		public static ShellFile FromFilePath(string path)
		{
			if (!File.Exists(path))
			{
				throw new FileNotFoundException("File not found", path);
			}
			return new ShellFile(path);
		}

		// ffprobe's [STREAM] and [FORMAT] sections, each as key=value pairs.
		private static List<Dictionary<string, string>> Probe(string path)
		{
			ProcessStartInfo info = new ProcessStartInfo(FFMpegTool.Locate("ffprobe", null, null),
				"-v error -show_entries stream=codec_type,width,height,avg_frame_rate,r_frame_rate,sample_rate:format=duration " + FFMpegTool.Quote(path))
			{
				UseShellExecute = false,
				CreateNoWindow = true,
				RedirectStandardOutput = true,
				StandardOutputEncoding = Encoding.UTF8
			};
			List<Dictionary<string, string>> sections = new List<Dictionary<string, string>>();
			using (Process process = Process.Start(info))
			{
				Dictionary<string, string> current = null;
				string line;
				while ((line = process.StandardOutput.ReadLine()) != null)
				{
					line = line.Trim();
					if (line == "[STREAM]" || line == "[FORMAT]")
					{
						current = new Dictionary<string, string> { ["section"] = line };
						sections.Add(current);
					}
					else if (current != null && line.IndexOf('=') > 0)
					{
						int split = line.IndexOf('=');
						current[line.Substring(0, split)] = line.Substring(split + 1);
					}
				}
				process.WaitForExit();
			}
			return sections;
		}
	}

	public sealed class ShellProperties
	{
		internal ShellProperties(List<Dictionary<string, string>> sections)
		{
			Dictionary<string, string> video = Find(sections, "video");
			Dictionary<string, string> audio = Find(sections, "audio");
			Dictionary<string, string> format = sections.Find(section => section["section"] == "[FORMAT]");
			uint? width = ReadUInt(video, "width");
			uint? height = ReadUInt(video, "height");
			double? rate = ReadRate(video, "avg_frame_rate") ?? ReadRate(video, "r_frame_rate");
			double? seconds = ReadDouble(format, "duration");
			this.System = new ShellSystemProperties
			{
				Video = new ShellVideoProperties
				{
					FrameWidth = new ShellProperty<uint?>(width),
					FrameHeight = new ShellProperty<uint?>(height),
					FrameRate = new ShellProperty<uint?>(rate.HasValue ? (uint?)Math.Round(rate.Value * 1000.0) : null)
				},
				Audio = new ShellAudioProperties
				{
					SampleRate = new ShellProperty<uint?>(ReadUInt(audio, "sample_rate"))
				},
				Media = new ShellMediaProperties
				{
					Duration = new ShellProperty<ulong?>(seconds.HasValue ? (ulong?)Math.Round(seconds.Value * TimeSpan.TicksPerSecond) : null)
				},
				Image = new ShellImageProperties
				{
					HorizontalSize = new ShellProperty<uint?>(width),
					VerticalSize = new ShellProperty<uint?>(height)
				}
			};
		}

		public ShellSystemProperties System { get; }

		private static Dictionary<string, string> Find(List<Dictionary<string, string>> sections, string codecType)
		{
			return sections.Find(section => section.TryGetValue("codec_type", out string type) && type == codecType);
		}

		private static uint? ReadUInt(Dictionary<string, string> section, string key)
		{
			return section != null && section.TryGetValue(key, out string text) && uint.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out uint value) ? value : (uint?)null;
		}

		private static double? ReadDouble(Dictionary<string, string> section, string key)
		{
			return section != null && section.TryGetValue(key, out string text) && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double value) ? value : (double?)null;
		}

		// "30000/1001" -> 29.97; "0/0" -> none
		private static double? ReadRate(Dictionary<string, string> section, string key)
		{
			if (section == null || !section.TryGetValue(key, out string text))
			{
				return null;
			}
			string[] parts = text.Split('/');
			if (parts.Length == 2 && double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double numerator)
				&& double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double denominator) && denominator > 0 && numerator > 0)
			{
				return numerator / denominator;
			}
			return null;
		}
	}

	public sealed class ShellSystemProperties
	{
		public ShellVideoProperties Video { get; internal set; }

		public ShellAudioProperties Audio { get; internal set; }

		public ShellMediaProperties Media { get; internal set; }

		public ShellImageProperties Image { get; internal set; }
	}

	public sealed class ShellVideoProperties
	{
		public ShellProperty<uint?> FrameWidth { get; internal set; }

		public ShellProperty<uint?> FrameHeight { get; internal set; }

		public ShellProperty<uint?> FrameRate { get; internal set; }
	}

	public sealed class ShellAudioProperties
	{
		public ShellProperty<uint?> SampleRate { get; internal set; }
	}

	public sealed class ShellMediaProperties
	{
		public ShellProperty<ulong?> Duration { get; internal set; }
	}

	public sealed class ShellImageProperties
	{
		public ShellProperty<uint?> HorizontalSize { get; internal set; }

		public ShellProperty<uint?> VerticalSize { get; internal set; }
	}

	public sealed class ShellProperty<T>
	{
		internal ShellProperty(T value)
		{
			this.Value = value;
		}

		public T Value { get; }
	}
}
