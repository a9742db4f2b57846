// Stand-in for the capture and playback core of Datastead TVideoGrabber (native DirectShow DLLs),
// shared by the two stand-in APIs: VidGrab.VideoGrabber (Windows Forms control) and
// VidGrabNoForm.VideoGrabberWPF. Written from the callers in src/.
// A simulated camera: preview gives generated frames (colour bars, a moving box, the time),
// bottom-up like DirectShow RGB samples; recording runs the ffmpeg executable
// (`-f lavfi -i testsrc`) in real time, so the file lasts as long as the recording did;
// a snapshot saves the current frame; the player decodes a file through ffmpeg.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace VideoGrabberStandIn
{
	// One RGB frame, bottom-up (the first row in memory is the bottom of the picture), rows padded to 4 bytes.
	// On Windows the bits are a GDI DIB section selected into a memory DC, so drawing on the DC and writing
	// the bits change the same picture; elsewhere there is no DC (Graphics.FromHdc needs Windows).
	internal sealed class FrameBuffer : IDisposable
	{
		public readonly int Width;
		public readonly int Height;
		public readonly int BytesPerPixel;
		public readonly int Stride;
		public IntPtr Bits;
		public IntPtr Dc;
		private IntPtr dib;
		private IntPtr oldObject;

		public FrameBuffer(int width, int height, int bytesPerPixel)
		{
			Width = Math.Max(width, 2);
			Height = Math.Max(height, 2);
			BytesPerPixel = bytesPerPixel == 4 ? 4 : 3;
			Stride = (Width * BytesPerPixel + 3) & ~3;
			if (IsWindows)
			{
				try
				{
					BITMAPINFOHEADER header = new BITMAPINFOHEADER();
					header.biSize = Marshal.SizeOf(typeof(BITMAPINFOHEADER));
					header.biWidth = Width;
					header.biHeight = Height;
					header.biPlanes = 1;
					header.biBitCount = (short)(BytesPerPixel * 8);
					Dc = CreateCompatibleDC(IntPtr.Zero);
					dib = CreateDIBSection(Dc, ref header, 0, out Bits, IntPtr.Zero, 0);
					oldObject = SelectObject(Dc, dib);
				}
				catch (Exception)
				{
					Dc = IntPtr.Zero;
					dib = IntPtr.Zero;
					Bits = IntPtr.Zero;
				}
			}
			if (Bits == IntPtr.Zero)
			{
				Bits = Marshal.AllocHGlobal(Stride * Height);
			}
		}

		public PixelFormat Format
		{
			get { return BytesPerPixel == 4 ? PixelFormat.Format32bppRgb : PixelFormat.Format24bppRgb; }
		}

		// Copies a top-down bitmap of the same size into the bottom-up bits
		public unsafe void CopyFrom(Bitmap picture)
		{
			if (Dc != IntPtr.Zero)
			{
				GdiFlush();
			}
			BitmapData data = picture.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, Format);
			try
			{
				int rowBytes = Width * BytesPerPixel;
				for (int row = 0; row < Height; row++)
				{
					Buffer.MemoryCopy((byte*)data.Scan0 + row * data.Stride, (byte*)Bits + (Height - 1 - row) * Stride, rowBytes, rowBytes);
				}
			}
			finally
			{
				picture.UnlockBits(data);
			}
		}

		// Copies top-down raw rows (decoded video) into the bottom-up bits
		public unsafe void CopyFrom(byte[] rows)
		{
			int rowBytes = Width * BytesPerPixel;
			fixed (byte* source = rows)
			{
				for (int row = 0; row < Height; row++)
				{
					Buffer.MemoryCopy(source + row * rowBytes, (byte*)Bits + (Height - 1 - row) * Stride, rowBytes, rowBytes);
				}
			}
		}

		// The frame as a top-down bitmap, or its rows as bytes (stride = width * bytes per pixel rounded to 4)
		public unsafe Bitmap ToBitmap()
		{
			if (Dc != IntPtr.Zero)
			{
				GdiFlush();
			}
			Bitmap picture = new Bitmap(Width, Height, Format);
			BitmapData data = picture.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, Format);
			try
			{
				int rowBytes = Width * BytesPerPixel;
				for (int row = 0; row < Height; row++)
				{
					Buffer.MemoryCopy((byte*)Bits + (Height - 1 - row) * Stride, (byte*)data.Scan0 + row * data.Stride, rowBytes, rowBytes);
				}
			}
			finally
			{
				picture.UnlockBits(data);
			}
			return picture;
		}

		public unsafe byte[] ToTopDownBytes()
		{
			if (Dc != IntPtr.Zero)
			{
				GdiFlush();
			}
			byte[] pixels = new byte[Stride * Height];
			fixed (byte* target = pixels)
			{
				for (int row = 0; row < Height; row++)
				{
					Buffer.MemoryCopy((byte*)Bits + (Height - 1 - row) * Stride, target + row * Stride, Stride, Stride);
				}
			}
			return pixels;
		}

		public void Dispose()
		{
			if (Dc != IntPtr.Zero)
			{
				SelectObject(Dc, oldObject);
				DeleteObject(dib);
				DeleteDC(Dc);
				Dc = IntPtr.Zero;
				Bits = IntPtr.Zero;
			}
			else if (Bits != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(Bits);
				Bits = IntPtr.Zero;
			}
		}

		public static bool IsWindows
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct BITMAPINFOHEADER
		{
			public int biSize;
			public int biWidth;
			public int biHeight;
			public short biPlanes;
			public short biBitCount;
			public int biCompression;
			public int biSizeImage;
			public int biXPelsPerMeter;
			public int biYPelsPerMeter;
			public int biClrUsed;
			public int biClrImportant;
		}

		[DllImport("gdi32.dll")]
		private static extern IntPtr CreateCompatibleDC(IntPtr hdc);

		[DllImport("gdi32.dll")]
		private static extern IntPtr CreateDIBSection(IntPtr hdc, ref BITMAPINFOHEADER info, uint usage, out IntPtr bits, IntPtr section, uint offset);

		[DllImport("gdi32.dll")]
		private static extern IntPtr SelectObject(IntPtr hdc, IntPtr obj);

		[DllImport("gdi32.dll")]
		private static extern bool DeleteObject(IntPtr obj);

		[DllImport("gdi32.dll")]
		private static extern bool DeleteDC(IntPtr hdc);

		[DllImport("gdi32.dll")]
		private static extern bool GdiFlush();
	}

	// The layout RecordingForm reads from OnFrameProgress2's frameInfo pointer
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	internal struct FrameProgress
	{
		public long Timestamp;
		public long Duration;
		public long Position;
		public long Length;
		public long TotalFrames;
		public int DroppedFrames;
		public int Width;
		public int Height;
		public int BitRate;
		public int FrameRateNumerator;
		public int FrameRateDenominator;
		public int ChannelCount;
		public int SampleRate;
		public int BitsPerSample;
		public int VideoFormat;
		public int AudioFormat;
		public int Flags;
		public int BufferCount;
		public int BufferSize;
		public int Reserved1;
		public int Reserved2;
		public int Reserved3;
		public int Reserved4;
		public int CurrentState;
		public int GraphState;
		public int PlayerState;
		public int Reserved5;
		public int Reserved6;
	}

	// The values a grabber hands to the engine when it starts (its properties at that moment)
	internal sealed class GrabSettings
	{
		public string DeviceName = string.Empty;
		public int Width = 640;
		public int Height = 480;
		public int BytesPerPixel = 3;
		public double FrameRate;
		public bool FlipHorizontal;
		public bool FlipVertical;
		public int RotationDegrees;
		public bool AudioRecording;
		public string AudioDeviceName = string.Empty;
		public string RecordingPath = string.Empty;
		public string VideoCodec = "mpeg4";
		public string AudioCodec = "aac";

		// The file to record (a name alone goes into the storage folder) and codecs that suit its container
		public void SetRecordingPath(string fileName, string storagePath, string extension)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				fileName = "Video_" + DateTime.Now.ToString("yyMMddHHmmss", CultureInfo.InvariantCulture) + extension;
			}
			RecordingPath = Path.IsPathRooted(fileName) || string.IsNullOrEmpty(storagePath) ? fileName : Path.Combine(storagePath, fileName);
			switch (Path.GetExtension(RecordingPath).ToLowerInvariant())
			{
				case ".avi":
					VideoCodec = "mpeg4";
					AudioCodec = "pcm_s16le";
					break;
				case ".wmv":
				case ".asf":
					VideoCodec = "wmv2";
					AudioCodec = "wmav2";
					break;
				default:
					VideoCodec = "mpeg4";
					AudioCodec = "aac";
					break;
			}
		}
	}

	internal sealed class GrabberEngine : IDisposable
	{
		// The simulated devices and formats (CRLF lists, as the SDK gives them)
		public const string VideoDeviceList = "RightBooth Test Camera\r\nRightBooth Test Camera 2";
		public const string AudioDeviceList = "RightBooth Test Microphone";
		public const string VideoSizeList = "640x480\r\n800x600\r\n1024x768\r\n1280x720\r\n1280x960\r\n1920x1080";
		public const string VideoSubtypeList = "MJPG\r\nYUY2\r\nRGB24";
		public const string AudioFormatList = "48000 Hz, 16 bits, stereo\r\n44100 Hz, 16 bits, stereo\r\n22050 Hz, 16 bits, mono";
		public const string VideoCompressorList = "MJPEG Compressor\r\nMPEG-4 Video\r\nWindows Media Video 9";
		public const string AudioCompressorList = "PCM\r\nMPEG Layer-3\r\nAAC\r\nWindows Media Audio 9";

		private static int nextId;
		private static readonly Dictionary<int, WeakReference> engines = new Dictionary<int, WeakReference>();
		private readonly Dictionary<int, Rectangle> pictureInPicture = new Dictionary<int, Rectangle>();

		public readonly int UniqueId = Interlocked.Increment(ref nextId);
		public int State;	// 0 down, 1 preview, 2 recording, 3 playback
		public bool FramesEnabled = true;
		public bool AudioPeaks;

		// Raised on the caller's synchronization context
		public Action<FrameBuffer> FrameReady;
		public Action<long> FrameProgressed;
		public Action<string, string> Logged;
		public Action<string> RecordingStarted;
		public Action<string, bool> RecordingCompleted;
		public Action<int, int> AudioPeak;
		public Action PlayerOpened;
		public Action PlayerEndOfStream;

		private GrabSettings settings;
		private FrameBuffer frame;
		private Bitmap pattern;
		private SynchronizationContext context;
		private Timer timer;
		private int busy;
		private long frameNumber;
		private long recordedFrames;
		private Process recorder;
		private string recordingPath;
		private readonly object gate = new object();

		public GrabberEngine()
		{
			lock (engines)
			{
				engines[UniqueId] = new WeakReference(this);
			}
		}

		public FrameBuffer CurrentFrame
		{
			get { return frame; }
		}

		// Another engine's frames drawn into a rectangle of this one's (picture in picture)
		public bool SetPictureInPicture(int sourceId, Rectangle target, bool active)
		{
			lock (engines)
			{
				if (!engines.ContainsKey(sourceId) || sourceId == UniqueId)
				{
					return false;
				}
			}
			if (active)
			{
				pictureInPicture[sourceId] = target;
			}
			else
			{
				pictureInPicture.Remove(sourceId);
			}
			return true;
		}

		private void DrawPictureInPicture(Graphics graphics)
		{
			foreach (KeyValuePair<int, Rectangle> entry in pictureInPicture)
			{
				GrabberEngine source = null;
				lock (engines)
				{
					WeakReference reference;
					if (engines.TryGetValue(entry.Key, out reference))
					{
						source = reference.Target as GrabberEngine;
					}
				}
				if (source == null || source.State == 0 || source.CurrentFrame == null)
				{
					continue;
				}
				using (Bitmap inset = source.CurrentFrame.ToBitmap())
				{
					graphics.DrawImage(inset, entry.Value);
				}
			}
		}

		public static int FindIndex(string list, string name, bool subString, bool ignoreCase)
		{
			if (string.IsNullOrEmpty(list) || name == null)
			{
				return -1;
			}
			string[] items = list.Split(new string[] { "\r\n" }, StringSplitOptions.None);
			StringComparison comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
			for (int i = 0; i < items.Length; i++)
			{
				if (subString ? items[i].IndexOf(name, comparison) >= 0 : string.Equals(items[i], name, comparison))
				{
					return i;
				}
			}
			return -1;
		}

		public static string ItemAt(string list, int index)
		{
			string[] items = list.Split(new string[] { "\r\n" }, StringSplitOptions.None);
			return index >= 0 && index < items.Length ? items[index] : string.Empty;
		}

		// "1280x720" from the size list (the default size when none is chosen)
		public static void SizeAt(int index, out int width, out int height)
		{
			width = 640;
			height = 480;
			string[] parts = ItemAt(VideoSizeList, index).Split('x');
			if (parts.Length == 2)
			{
				int.TryParse(parts[0], out width);
				int.TryParse(parts[1], out height);
			}
		}

		public void StartPreview(GrabSettings value)
		{
			Restart(value);
			State = 1;
		}

		public void StartRecording(GrabSettings value)
		{
			Restart(value);
			StartRecorder();
			State = 2;
		}

		private void Restart(GrabSettings value)
		{
			StopTimer();
			StopRecorder(false);
			settings = value;
			context = SynchronizationContext.Current;
			lock (gate)
			{
				if (frame == null || frame.Width != value.Width || frame.Height != value.Height || frame.BytesPerPixel != value.BytesPerPixel)
				{
					if (frame != null)
					{
						frame.Dispose();
					}
					if (pattern != null)
					{
						pattern.Dispose();
					}
					frame = new FrameBuffer(value.Width, value.Height, value.BytesPerPixel);
					pattern = new Bitmap(frame.Width, frame.Height, frame.Format);
				}
			}
			double rate = value.FrameRate > 0 ? Math.Min(value.FrameRate, 60) : 25;
			int period = (int)Math.Max(10, Math.Round(1000 / rate));
			timer = new Timer(OnTimer, null, 0, period);
		}

		public void Pause()
		{
			StopTimer();
		}

		public void Resume()
		{
			if (settings != null && timer == null && State != 0)
			{
				double rate = settings.FrameRate > 0 ? Math.Min(settings.FrameRate, 60) : 25;
				timer = new Timer(OnTimer, null, 0, (int)Math.Max(10, Math.Round(1000 / rate)));
			}
		}

		// Stops preview and recording; the completed notification follows for a recording
		public void Stop()
		{
			StopTimer();
			StopRecorder(true);
			State = 0;
		}

		public void StopRecording()
		{
			StopRecorder(true);
			if (State == 2)
			{
				State = 1;
			}
		}

		private void StopTimer()
		{
			Timer running = timer;
			timer = null;
			if (running != null)
			{
				running.Dispose();
			}
		}

		private void OnTimer(object unused)
		{
			if (Interlocked.CompareExchange(ref busy, 1, 0) != 0)
			{
				return;
			}
			if (context != null)
			{
				context.Post(delegate { ProduceFrame(); }, null);
			}
			else
			{
				ProduceFrame();
			}
		}

		private void ProduceFrame()
		{
			try
			{
				if (timer == null || State == 0)
				{
					return;
				}
				lock (gate)
				{
					DrawPattern();
					frame.CopyFrom(pattern);
				}
				frameNumber++;
				if (State == 2)
				{
					recordedFrames++;
				}
				if (FramesEnabled && FrameReady != null)
				{
					FrameReady(frame);
				}
				if (FrameProgressed != null)
				{
					FrameProgressed(recordedFrames);
				}
				if (AudioPeaks && AudioPeak != null)
				{
					int level = (int)(50 + 45 * Math.Sin(frameNumber / 5.0));
					AudioPeak(level, 100 - level);
				}
			}
			catch (Exception ex)
			{
				Log("ERROR", ex.Message);
			}
			finally
			{
				Interlocked.Exchange(ref busy, 0);
			}
		}

		// Colour bars, a box moving across them and the device name, frame number and time
		private void DrawPattern()
		{
			using (Graphics graphics = Graphics.FromImage(pattern))
			{
				int width = pattern.Width;
				int height = pattern.Height;
				Color[] bars = new Color[] { Color.White, Color.Yellow, Color.Cyan, Color.Lime, Color.Magenta, Color.Red, Color.Blue };
				if (settings.FlipHorizontal || settings.FlipVertical)
				{
					graphics.TranslateTransform(settings.FlipHorizontal ? width : 0, settings.FlipVertical ? height : 0);
					graphics.ScaleTransform(settings.FlipHorizontal ? -1 : 1, settings.FlipVertical ? -1 : 1);
				}
				for (int i = 0; i < bars.Length; i++)
				{
					using (SolidBrush brush = new SolidBrush(bars[i]))
					{
						graphics.FillRectangle(brush, i * width / bars.Length, 0, width / bars.Length + 1, height * 2 / 3);
					}
				}
				using (LinearGradientBrush ramp = new LinearGradientBrush(new Rectangle(0, height * 2 / 3, width, height / 3 + 1), Color.Black, Color.White, 0f))
				{
					graphics.FillRectangle(ramp, 0, height * 2 / 3, width, height / 3 + 1);
				}
				int box = Math.Max(height / 6, 8);
				int travel = Math.Max(width - box, 1);
				int left = (int)(frameNumber * 4 % (2 * travel));
				if (left > travel)
				{
					left = 2 * travel - left;
				}
				graphics.FillRectangle(Brushes.Black, left, height / 3 - box / 2, box, box);
				using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(height / 24f, 8f), FontStyle.Bold, GraphicsUnit.Pixel))
				{
					string text = settings.DeviceName + "  " + frameNumber.ToString(CultureInfo.InvariantCulture) + "  " + DateTime.Now.ToString("HH:mm:ss.f", CultureInfo.InvariantCulture);
					graphics.FillRectangle(Brushes.Black, 0, height - font.Height - 8, width, font.Height + 8);
					graphics.DrawString(text, font, Brushes.White, 4, height - font.Height - 4);
				}
				graphics.ResetTransform();
				DrawPictureInPicture(graphics);
			}
		}

		// The current frame (a generated one when nothing runs) saved as a picture file
		public bool SaveFrame(string path, ImageFormat format, GrabSettings value)
		{
			try
			{
				lock (gate)
				{
					if (frame == null)
					{
						settings = value;
						frame = new FrameBuffer(value.Width, value.Height, value.BytesPerPixel);
						pattern = new Bitmap(frame.Width, frame.Height, frame.Format);
						DrawPattern();
						frame.CopyFrom(pattern);
					}
					string folder = Path.GetDirectoryName(Path.GetFullPath(path));
					if (!Directory.Exists(folder))
					{
						Directory.CreateDirectory(folder);
					}
					using (Bitmap picture = frame.ToBitmap())
					{
						picture.Save(path, format);
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				Log("ERROR", ex.Message);
				return false;
			}
		}

		private void StartRecorder()
		{
			recordingPath = settings.RecordingPath;
			recordedFrames = 0;
			try
			{
				string folder = Path.GetDirectoryName(Path.GetFullPath(recordingPath));
				if (!Directory.Exists(folder))
				{
					Directory.CreateDirectory(folder);
				}
				double rate = settings.FrameRate > 0 ? settings.FrameRate : 25;
				string arguments = "-hide_banner -loglevel error -y -re -f lavfi -i testsrc=size=" + settings.Width + "x" + settings.Height + ":rate=" + rate.ToString(CultureInfo.InvariantCulture);
				if (settings.AudioRecording)
				{
					arguments += " -re -f lavfi -i sine=frequency=440:sample_rate=48000";
				}
				arguments += " -c:v " + settings.VideoCodec + " -pix_fmt yuv420p -q:v 4";
				if (settings.AudioRecording)
				{
					arguments += " -c:a " + settings.AudioCodec;
				}
				arguments += " -t 3600 \"" + recordingPath + "\"";
				ProcessStartInfo start = new ProcessStartInfo(FfmpegPath, arguments);
				start.UseShellExecute = false;
				start.CreateNoWindow = true;
				start.RedirectStandardInput = true;
				start.RedirectStandardError = true;
				recorder = Process.Start(start);
				recorder.ErrorDataReceived += delegate (object sender, DataReceivedEventArgs e)
				{
					if (!string.IsNullOrEmpty(e.Data))
					{
						Post(delegate { Log("ERROR", e.Data); });
					}
				};
				recorder.BeginErrorReadLine();
				string started = recordingPath;
				Post(delegate
				{
					if (RecordingStarted != null)
					{
						RecordingStarted(started);
					}
				});
			}
			catch (Exception ex)
			{
				recorder = null;
				Log("ERROR", ex.Message);
			}
		}

		// Ends the ffmpeg recording ('q' lets it close the file) and reports the file
		private void StopRecorder(bool notify)
		{
			Process running = recorder;
			recorder = null;
			if (running == null)
			{
				return;
			}
			try
			{
				running.StandardInput.Write("q");
				running.StandardInput.Flush();
				if (!running.WaitForExit(10000))
				{
					running.Kill();
				}
			}
			catch (Exception)
			{
			}
			bool success = File.Exists(recordingPath) && new FileInfo(recordingPath).Length > 0;
			running.Dispose();
			if (notify)
			{
				string finished = recordingPath;
				Post(delegate
				{
					if (RecordingCompleted != null)
					{
						RecordingCompleted(finished, success);
					}
				});
			}
		}

		// Debian's ffmpeg and ffprobe (on Windows: from the PATH)
		public const string FfmpegPath = "ffmpeg";
		public const string FfprobePath = "ffprobe";

		public void Log(string severity, string message)
		{
			if (Logged != null)
			{
				Logged(severity, message);
			}
		}

		private void Post(Action action)
		{
			if (context != null)
			{
				context.Post(delegate { action(); }, null);
			}
			else
			{
				action();
			}
		}

		// ---- Player: a video file decoded by ffmpeg into raw frames at its own pace ----

		private Process player;
		private Thread playerThread;
		private string playerFile = string.Empty;
		private int playerFrameBytes;
		private double playerRate = 25;
		private long playerStartPosition;
		private Stopwatch playerClock = new Stopwatch();
		private int framePending;

		public int PlayerWidth;
		public int PlayerHeight;
		public long PlayerDuration;
		public double PlayerSpeed = 1.0;
		public bool PlayerRunning;

		public long PlayerPosition
		{
			get
			{
				long position = playerStartPosition + (long)(playerClock.Elapsed.Ticks * PlayerSpeed);
				return PlayerDuration > 0 ? Math.Min(position, PlayerDuration) : position;
			}
		}

		// Reads the size and duration of the file (ffprobe), then reports it opened
		public bool OpenPlayer(string file, int bytesPerPixel)
		{
			ClosePlayer();
			context = SynchronizationContext.Current;
			playerFile = file;
			try
			{
				ProcessStartInfo start = new ProcessStartInfo(FfprobePath, "-v error -select_streams v:0 -show_entries stream=width,height,r_frame_rate:format=duration -of default=noprint_wrappers=1 \"" + file + "\"");
				start.UseShellExecute = false;
				start.CreateNoWindow = true;
				start.RedirectStandardOutput = true;
				using (Process probe = Process.Start(start))
				{
					string output = probe.StandardOutput.ReadToEnd();
					probe.WaitForExit();
					foreach (string line in output.Split('\n'))
					{
						string[] pair = line.Trim().Split('=');
						if (pair.Length != 2)
						{
							continue;
						}
						if (pair[0] == "width")
						{
							int.TryParse(pair[1], out PlayerWidth);
						}
						else if (pair[0] == "height")
						{
							int.TryParse(pair[1], out PlayerHeight);
						}
						else if (pair[0] == "r_frame_rate")
						{
							string[] ratio = pair[1].Split('/');
							double numerator, denominator;
							if (ratio.Length == 2 && double.TryParse(ratio[0], NumberStyles.Float, CultureInfo.InvariantCulture, out numerator) && double.TryParse(ratio[1], NumberStyles.Float, CultureInfo.InvariantCulture, out denominator) && denominator > 0 && numerator > 0)
							{
								playerRate = numerator / denominator;
							}
						}
						else if (pair[0] == "duration")
						{
							double seconds;
							if (double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
							{
								PlayerDuration = (long)(seconds * 10000000.0);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Log("ERROR", ex.Message);
				return false;
			}
			if (PlayerWidth <= 0 || PlayerHeight <= 0)
			{
				Log("ERROR", "No video stream: " + file);
				return false;
			}
			lock (gate)
			{
				if (frame != null)
				{
					frame.Dispose();
				}
				frame = new FrameBuffer(PlayerWidth, PlayerHeight, bytesPerPixel);
			}
			playerFrameBytes = frame.Width * frame.BytesPerPixel * frame.Height;
			playerStartPosition = 0;
			playerClock.Reset();
			State = 3;
			Post(delegate
			{
				if (PlayerOpened != null)
				{
					PlayerOpened();
				}
			});
			return true;
		}

		public void RunPlayer()
		{
			if (playerFile == string.Empty || PlayerRunning)
			{
				return;
			}
			if (PlayerDuration > 0 && playerStartPosition >= PlayerDuration)
			{
				playerStartPosition = 0;
			}
			string filter = Math.Abs(PlayerSpeed - 1.0) > 0.001 ? " -vf setpts=PTS/" + PlayerSpeed.ToString(CultureInfo.InvariantCulture) : string.Empty;
			string arguments = "-hide_banner -loglevel error -re -ss " + (playerStartPosition / 10000000.0).ToString("0.###", CultureInfo.InvariantCulture) + " -i \"" + playerFile + "\"" + filter + " -an -f rawvideo -pix_fmt " + (frame.BytesPerPixel == 4 ? "bgr0" : "bgr24") + " -";
			try
			{
				ProcessStartInfo start = new ProcessStartInfo(FfmpegPath, arguments);
				start.UseShellExecute = false;
				start.CreateNoWindow = true;
				start.RedirectStandardOutput = true;
				player = Process.Start(start);
			}
			catch (Exception ex)
			{
				Log("ERROR", ex.Message);
				return;
			}
			PlayerRunning = true;
			playerClock.Restart();
			Process running = player;
			playerThread = new Thread(delegate () { ReadFrames(running); });
			playerThread.IsBackground = true;
			playerThread.Start();
		}

		private void ReadFrames(Process running)
		{
			Stream output = running.StandardOutput.BaseStream;
			byte[] rows = new byte[playerFrameBytes];
			while (true)
			{
				int read = 0;
				while (read < rows.Length)
				{
					int count;
					try
					{
						count = output.Read(rows, read, rows.Length - read);
					}
					catch (Exception)
					{
						count = 0;
					}
					if (count <= 0)
					{
						break;
					}
					read += count;
				}
				if (read < rows.Length)
				{
					break;
				}
				if (Interlocked.CompareExchange(ref framePending, 1, 0) != 0)
				{
					continue;
				}
				byte[] copy = (byte[])rows.Clone();
				Post(delegate
				{
					try
					{
						if (player == running)
						{
							lock (gate)
							{
								frame.CopyFrom(copy);
							}
							if (FramesEnabled && FrameReady != null)
							{
								FrameReady(frame);
							}
						}
					}
					finally
					{
						Interlocked.Exchange(ref framePending, 0);
					}
				});
			}
			Post(delegate
			{
				if (player == running)
				{
					PlayerRunning = false;
					playerClock.Stop();
					playerStartPosition = PlayerDuration;
					playerClock.Reset();
					if (PlayerEndOfStream != null)
					{
						PlayerEndOfStream();
					}
				}
			});
		}

		public void PausePlayer()
		{
			if (PlayerRunning)
			{
				playerStartPosition = PlayerPosition;
				playerClock.Reset();
				KillPlayer();
			}
		}

		public void SeekPlayer(long position)
		{
			bool wasRunning = PlayerRunning;
			KillPlayer();
			playerStartPosition = Math.Max(0, position);
			playerClock.Reset();
			if (wasRunning)
			{
				RunPlayer();
			}
		}

		public void StopPlayer()
		{
			KillPlayer();
			playerStartPosition = 0;
			playerClock.Reset();
		}

		public void ClosePlayer()
		{
			StopPlayer();
			playerFile = string.Empty;
			if (State == 3)
			{
				State = 0;
			}
		}

		private void KillPlayer()
		{
			Process running = player;
			player = null;
			PlayerRunning = false;
			if (running != null)
			{
				try
				{
					if (!running.HasExited)
					{
						running.Kill();
					}
				}
				catch (Exception)
				{
				}
				running.Dispose();
			}
		}

		public void Dispose()
		{
			Stop();
			ClosePlayer();
			lock (gate)
			{
				if (frame != null)
				{
					frame.Dispose();
					frame = null;
				}
				if (pattern != null)
				{
					pattern.Dispose();
					pattern = null;
				}
			}
		}
	}
}
