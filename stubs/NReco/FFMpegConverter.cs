// Stand-in for NReco.VideoConverter (a wrapper that runs ffmpeg), which can't be had here. It runs the
// ffmpeg executable (FFMpegTool.Locate: Debian's ffmpeg, or ffmpeg.exe on Windows) with the arguments
// the callers build, waits for it, and reports progress from ffmpeg's "Duration:" and "time=" lines.
// Only the members that src/ calls (MediaConverter).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace NReco.VideoConverter
{
	public class FFMpegConverter
	{
		private static readonly Regex DurationPattern = new Regex(@"Duration:\s*(\d+):(\d+):(\d+(?:\.\d+)?)");

		private static readonly Regex TimePattern = new Regex(@"time=\s*(\d+):(\d+):(\d+(?:\.\d+)?)");

		private readonly object sync = new object();

		private Process running;

		private bool aborted;

		public string FFMpegExeName { get; set; } = "ffmpeg.exe";

		public string FFMpegToolPath { get; set; }

		public ProcessPriorityClass FFMpegProcessPriority { get; set; } = ProcessPriorityClass.Normal;

		public event EventHandler<ConvertProgressEventArgs> ConvertProgress;

		// The formats are left to ffmpeg (the callers give none)
		public void ConvertMedia(string inputFile, string inputFormat, string outputFile, string outputFormat, ConvertSettings settings)
		{
			StringBuilder args = new StringBuilder();
			if (settings != null && !string.IsNullOrEmpty(settings.CustomInputArgs))
			{
				args.Append(settings.CustomInputArgs).Append(' ');
			}
			args.Append("-i ").Append(FFMpegTool.Quote(inputFile)).Append(' ');
			AppendOutput(args, outputFile, settings);
			this.Run(args.ToString());
		}

		public void ConvertMedia(FFMpegInput[] inputs, string output, string outputFormat, OutputSettings outputSettings)
		{
			StringBuilder args = new StringBuilder();
			foreach (FFMpegInput input in inputs)
			{
				if (!string.IsNullOrEmpty(input.CustomInputArgs))
				{
					args.Append(input.CustomInputArgs).Append(' ');
				}
				args.Append("-i ").Append(FFMpegTool.Quote(input.Input)).Append(' ');
			}
			AppendOutput(args, output, outputSettings);
			this.Run(args.ToString());
		}

		public void Abort()
		{
			lock (this.sync)
			{
				this.aborted = true;
				try
				{
					if (this.running != null && !this.running.HasExited)
					{
						this.running.Kill();
					}
				}
				catch (InvalidOperationException)
				{
					// it has just ended
				}
			}
		}

		private static void AppendOutput(StringBuilder args, string output, OutputSettings settings)
		{
			if (settings != null)
			{
				if (!string.IsNullOrEmpty(settings.AudioCodec))
				{
					args.Append("-c:a ").Append(settings.AudioCodec).Append(' ');
				}
				if (!string.IsNullOrEmpty(settings.VideoCodec))
				{
					args.Append("-c:v ").Append(settings.VideoCodec).Append(' ');
				}
				if (settings.VideoFrameRate.HasValue)
				{
					args.Append("-r ").Append(settings.VideoFrameRate.Value.ToString(CultureInfo.InvariantCulture)).Append(' ');
				}
				if (settings.AudioSampleRate.HasValue)
				{
					args.Append("-ar ").Append(settings.AudioSampleRate.Value.ToString(CultureInfo.InvariantCulture)).Append(' ');
				}
				if (settings.VideoFrameSize != null)
				{
					args.Append("-s ").Append(settings.VideoFrameSize).Append(' ');
				}
				if (!string.IsNullOrEmpty(settings.CustomOutputArgs))
				{
					args.Append(settings.CustomOutputArgs).Append(' ');
				}
			}
			args.Append(FFMpegTool.Quote(output));
		}

		private void Run(string arguments)
		{
			ProcessStartInfo info = new ProcessStartInfo(FFMpegTool.Locate("ffmpeg", this.FFMpegToolPath, this.FFMpegExeName), "-y -nostdin -hide_banner " + arguments)
			{
				UseShellExecute = false,
				CreateNoWindow = true,
				RedirectStandardError = true,
				StandardErrorEncoding = Encoding.UTF8
			};
			Process process;
			lock (this.sync)
			{
				this.aborted = false;
				process = this.running = Process.Start(info);
			}
			try
			{
				try
				{
					process.PriorityClass = this.FFMpegProcessPriority;
				}
				catch (Exception)
				{
					// the priority can't be changed here: it runs at the normal one
				}
				Queue<string> lastLines = new Queue<string>();
				TimeSpan total = TimeSpan.Zero;
				string line;
				while ((line = process.StandardError.ReadLine()) != null)
				{
					lastLines.Enqueue(line);
					if (lastLines.Count > 10)
					{
						lastLines.Dequeue();
					}
					Match match;
					if (total == TimeSpan.Zero && (match = DurationPattern.Match(line)).Success)
					{
						total = ToTimeSpan(match);
					}
					else if ((match = TimePattern.Match(line)).Success && total > TimeSpan.Zero)
					{
						TimeSpan processed = ToTimeSpan(match);
						this.ConvertProgress?.Invoke(this, new ConvertProgressEventArgs(processed > total ? total : processed, total));
					}
				}
				process.WaitForExit();
				if (this.aborted)
				{
					throw new InvalidOperationException("ffmpeg was aborted");
				}
				if (process.ExitCode != 0)
				{
					throw new InvalidOperationException("ffmpeg failed (exit code " + process.ExitCode + "): " + string.Join(Environment.NewLine, lastLines.ToArray()));
				}
			}
			finally
			{
				lock (this.sync)
				{
					this.running = null;
				}
				process.Dispose();
			}
		}

		private static TimeSpan ToTimeSpan(Match match)
		{
			return TimeSpan.FromHours(int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture))
				+ TimeSpan.FromMinutes(int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture))
				+ TimeSpan.FromSeconds(double.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture));
		}
	}

	public class FFMpegInput
	{
		public FFMpegInput(string input)
		{
			this.Input = input;
		}

		public string Input { get; }

		public string CustomInputArgs { get; set; }
	}

	public class OutputSettings
	{
		public string AudioCodec { get; set; }

		public string VideoCodec { get; set; }

		public int? VideoFrameRate { get; set; }

		public int? AudioSampleRate { get; set; }

		public string VideoFrameSize { get; set; }

		public string CustomOutputArgs { get; set; }

		public void SetVideoFrameSize(int width, int height)
		{
			this.VideoFrameSize = width.ToString(CultureInfo.InvariantCulture) + "x" + height.ToString(CultureInfo.InvariantCulture);
		}
	}

	public class ConvertSettings : OutputSettings
	{
		public string CustomInputArgs { get; set; }
	}

	public class ConvertProgressEventArgs : EventArgs
	{
		public ConvertProgressEventArgs(TimeSpan processed, TimeSpan totalDuration)
		{
			this.Processed = processed;
			this.TotalDuration = totalDuration;
		}

		public TimeSpan Processed { get; }

		public TimeSpan TotalDuration { get; }
	}
}
