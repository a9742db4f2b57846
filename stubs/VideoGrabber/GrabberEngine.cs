// Stand-in for the capture and playback core of Datastead TVideoGrabber (native DirectShow DLLs),
// shared by the two stand-in APIs: VidGrab.VideoGrabber (Windows Forms control) and
// VidGrabNoForm.VideoGrabberWPF. Written from the callers in src/.
// A simulated camera: preview gives generated frames (TestPicture.cs, with the device name, frame number and time),
// bottom-up like DirectShow RGB samples; recording runs the ffmpeg executable
// (`-f lavfi -i testsrc`) in real time, so the file lasts as long as the recording did;
// a snapshot saves the current frame; the player decodes a file through ffmpeg.
// What the two APIs share lives here: the start settings, the camera's controls, the frame descriptions their events point to.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.WindowsAPICodePack.Shell;
using NReco.VideoConverter;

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

	// What OnFrameProgress2's frameInfo points to: the fields RecordingForm reads, where its FrameInfo has them
	[StructLayout(LayoutKind.Explicit, Size = 132)]
	internal struct FrameProgress
	{
		[FieldOffset(32)]
		public long TotalFrames;
		[FieldOffset(40)]
		public int DroppedFrames;	// none are dropped
		[FieldOffset(112)]
		public int CurrentState;
	}

	// The values a grabber hands to the engine when it starts (its properties at that moment)
	internal sealed class GrabSettings
	{
		public string DeviceName;
		public int Width;
		public int Height;
		public int BytesPerPixel;
		public double FrameRate;
		public bool FlipHorizontal;
		public bool FlipVertical;
		public bool AudioRecording;
		public string RecordingPath;
		public string VideoCodec;
		public string AudioCodec;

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
		private readonly Dictionary<int, int> controls = new Dictionary<int, int>();

		public readonly int UniqueId = Interlocked.Increment(ref nextId);
		public int State;	// TCurrentState's numbers: 0 down, 1 preview, 2 recording, 3 playback
		public bool FramesEnabled = true;
		public bool AudioPeaks;

		// Raised on the caller's synchronization context
		public Action<FrameBuffer> FrameReady;
		public Action<IntPtr> FrameProgressed;	// a FrameProgress
		public Action<bool, string, string> Logged;	// device lost, severity, message
		public Action RecordingStarted;
		public Action RecordingCompleted;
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
		private IntPtr frameInfo = IntPtr.Zero;
		private IntPtr progressInfo = IntPtr.Zero;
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

		// The size of the frames: the chosen size ("1280x720" from the size list; 640x480 when none is chosen), cropped, turned a quarter
		public static Size FrameSize(int videoSize, bool cropping, int cropWidth, int cropHeight, bool turned)
		{
			int width = 640;
			int height = 480;
			string[] parts = ItemAt(VideoSizeList, videoSize).Split('x');
			if (parts.Length == 2)
			{
				int.TryParse(parts[0], out width);
				int.TryParse(parts[1], out height);
			}
			if (cropping && cropWidth > 0 && cropHeight > 0)
			{
				width = Math.Min(width, cropWidth);
				height = Math.Min(height, cropHeight);
			}
			return turned ? new Size(height, width) : new Size(width, height);
		}

		// A start's settings from the grabber's properties (null when the chosen camera is not there: logged as lost);
		// recordingMethod is TRecordingMethod's number (AVI, ASF, MP4)
		public GrabSettings Settings(int videoDevice, Size size, bool rgb32, double frameRate, bool flipHorizontal, bool flipVertical, bool audioRecording, string fileName, string storagePath, int recordingMethod)
		{
			GrabSettings value = new GrabSettings();
			value.DeviceName = ItemAt(VideoDeviceList, videoDevice);
			if (value.DeviceName == string.Empty)
			{
				Log(true, "ERROR", "Video device " + videoDevice.ToString() + " not found");
				return null;
			}
			value.Width = size.Width;
			value.Height = size.Height;
			value.BytesPerPixel = rgb32 ? 4 : 3;
			value.FrameRate = frameRate;
			value.FlipHorizontal = flipHorizontal;
			value.FlipVertical = flipVertical;
			value.AudioRecording = audioRecording;
			value.SetRecordingPath(fileName, storagePath, new string[] { ".avi", ".asf", ".mp4" }[recordingMethod]);
			return value;
		}

		// The camera's controls: TCameraControl's numbers (pan, tilt, zoom, exposure), and TVideoQuality's numbers + 100
		// (brightness, contrast, hue, saturation, white balance, gain); a value outside the control's range is refused
		public static int ControlMin(int control)
		{
			return control == 2 ? 100 : control == 3 ? -11 : control == 104 ? 2800 : control >= 100 ? 0 : -180;
		}

		public static int ControlMax(int control)
		{
			return control == 2 ? 500 : control == 3 ? -2 : control == 104 ? 6500 : control >= 100 ? 255 : 180;
		}

		public int ControlValue(int control)
		{
			int value;
			return controls.TryGetValue(control, out value) ? value : control == 2 ? 100 : control == 3 ? -6 : 0;
		}

		public bool SetControl(int control, int value)
		{
			if (value < ControlMin(control) || value > ControlMax(control))
			{
				return false;
			}
			controls[control] = value;
			return true;
		}

		// What OnFrameBitmap's bitmapInfo points to (TFrameBitmapInfo has the same layout in both APIs), rewritten for each frame
		public IntPtr FrameInfo(FrameBuffer frame)
		{
			VidGrab.TFrameBitmapInfo info = new VidGrab.TFrameBitmapInfo();
			info.bitmapWidth = frame.Width;
			info.bitmapHeight = frame.Height;
			info.bitmapDataPtr = frame.Bits;
			info.bitmapDC = frame.Dc;
			if (frameInfo == IntPtr.Zero)
			{
				frameInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(VidGrab.TFrameBitmapInfo)));
			}
			Marshal.StructureToPtr(info, frameInfo, false);
			return frameInfo;
		}

		private IntPtr ProgressInfo()
		{
			FrameProgress progress = new FrameProgress();
			progress.TotalFrames = recordedFrames;
			progress.CurrentState = State;
			if (progressInfo == IntPtr.Zero)
			{
				progressInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(FrameProgress)));
			}
			Marshal.StructureToPtr(progress, progressInfo, false);
			return progressInfo;
		}

		public bool StartPreview(GrabSettings value)
		{
			if (value == null)
			{
				return false;
			}
			Restart(value);
			State = 1;
			return true;
		}

		public bool StartRecording(GrabSettings value)
		{
			if (value == null)
			{
				return false;
			}
			Restart(value);
			StartRecorder();
			State = 2;
			return true;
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
					NewFrame(value);
				}
			}
			StartTimer();
		}

		// A frame (and the picture drawn into it) of the settings' size
		private void NewFrame(GrabSettings value)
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

		private void StartTimer()
		{
			double rate = settings.FrameRate > 0 ? Math.Min(settings.FrameRate, 60) : 25;
			timer = new Timer(OnTimer, null, 0, (int)Math.Max(10, Math.Round(1000 / rate)));
		}

		public void Pause()
		{
			StopTimer();
		}

		public void Resume()
		{
			if (settings != null && timer == null && State != 0)
			{
				StartTimer();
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
					FrameProgressed(ProgressInfo());
				}
				if (AudioPeaks && AudioPeak != null)
				{
					int level = (int)(50 + 45 * Math.Sin(frameNumber / 5.0));
					AudioPeak(level, 100 - level);
				}
			}
			catch (Exception ex)
			{
				Log(false, "ERROR", ex.Message);
			}
			finally
			{
				Interlocked.Exchange(ref busy, 0);
			}
		}

		// The test picture with the device name, frame number and time, flipped as asked, and the inset pictures
		private void DrawPattern()
		{
			using (Graphics graphics = Graphics.FromImage(pattern))
			{
				int width = pattern.Width;
				int height = pattern.Height;
				if (settings.FlipHorizontal || settings.FlipVertical)
				{
					graphics.TranslateTransform(settings.FlipHorizontal ? width : 0, settings.FlipVertical ? height : 0);
					graphics.ScaleTransform(settings.FlipHorizontal ? -1 : 1, settings.FlipVertical ? -1 : 1);
				}
				TestPicture.Draw(graphics, width, height, frameNumber * 4, settings.DeviceName + "  " + frameNumber.ToString(CultureInfo.InvariantCulture) + "  " + DateTime.Now.ToString("HH:mm:ss.f", CultureInfo.InvariantCulture));
				graphics.ResetTransform();
				DrawPictureInPicture(graphics);
			}
		}

		// The current frame (a generated one when nothing runs) saved as a picture file
		public bool SaveFrame(string path, ImageFormat format, GrabSettings value)
		{
			if (value == null)
			{
				return false;
			}
			try
			{
				lock (gate)
				{
					if (frame == null)
					{
						settings = value;
						NewFrame(value);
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
				Log(false, "ERROR", ex.Message);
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
				ProcessStartInfo start = new ProcessStartInfo(FFMpegTool.Locate("ffmpeg", null, null), arguments);
				start.UseShellExecute = false;
				start.CreateNoWindow = true;
				start.RedirectStandardInput = true;
				start.RedirectStandardError = true;
				recorder = Process.Start(start);
				recorder.ErrorDataReceived += delegate (object sender, DataReceivedEventArgs e)
				{
					if (!string.IsNullOrEmpty(e.Data))
					{
						Post(delegate { Log(false, "ERROR", e.Data); });
					}
				};
				recorder.BeginErrorReadLine();
				Post(delegate
				{
					if (RecordingStarted != null)
					{
						RecordingStarted();
					}
				});
			}
			catch (Exception ex)
			{
				recorder = null;
				Log(false, "ERROR", ex.Message);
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
			running.Dispose();
			if (notify)
			{
				Post(delegate
				{
					if (RecordingCompleted != null)
					{
						RecordingCompleted();
					}
				});
			}
		}

		private void Log(bool deviceLost, string severity, string message)
		{
			if (Logged != null)
			{
				Logged(deviceLost, severity, message);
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
		private long playerStartPosition;
		private readonly Stopwatch playerClock = new Stopwatch();
		private int framePending;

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

		// Reads the size and duration of the file (ffprobe, through ShellFile), then reports it opened
		public bool OpenPlayer(string file, int bytesPerPixel)
		{
			ClosePlayer();
			context = SynchronizationContext.Current;
			playerFile = file;
			int width, height;
			try
			{
				ShellSystemProperties properties = ShellFile.FromFilePath(file).Properties.System;
				width = (int)properties.Video.FrameWidth.Value.GetValueOrDefault();
				height = (int)properties.Video.FrameHeight.Value.GetValueOrDefault();
				PlayerDuration = (long)properties.Media.Duration.Value.GetValueOrDefault();
			}
			catch (Exception ex)
			{
				Log(false, "ERROR", ex.Message);
				return false;
			}
			if (width <= 0 || height <= 0)
			{
				Log(false, "ERROR", "No video stream: " + file);
				return false;
			}
			lock (gate)
			{
				if (frame != null)
				{
					frame.Dispose();
				}
				frame = new FrameBuffer(width, height, bytesPerPixel);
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
				ProcessStartInfo start = new ProcessStartInfo(FFMpegTool.Locate("ffmpeg", null, null), arguments);
				start.UseShellExecute = false;
				start.CreateNoWindow = true;
				start.RedirectStandardOutput = true;
				player = Process.Start(start);
			}
			catch (Exception ex)
			{
				Log(false, "ERROR", ex.Message);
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
			Marshal.FreeHGlobal(frameInfo);
			Marshal.FreeHGlobal(progressInfo);
			frameInfo = IntPtr.Zero;
			progressInfo = IntPtr.Zero;
		}
	}
}
