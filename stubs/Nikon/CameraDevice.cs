// Stand-in for the Nikon MAID wrapper's camera device (WebcamPreview's live-view camera), which can't be
// had here. One simulated camera: live view gives JPEG frames (TestPicture.cs) behind a
// header, as the wrapper hands them on; a still is a JPEG delivered to the image handlers; a movie is a
// real video file of the recorded length (a test movie made by ffmpeg, FFMpegTool.TestMovie) delivered
// in chunks to the video handlers. Handlers run on the wrapper's dispatcher, as the wrapper's do.
// Written from the callers in src/ (CameraManager, WebcamPreview).
using System;
using NReco.VideoConverter;

public delegate void DeviceAddedHandler(CameraManager sender, CameraDevice device);

public delegate void DeviceRemovedHandler(CameraManager sender, CameraDevice device);

public delegate void VideoDataHandler(CameraDevice sender, PartialTransfer fragment);

public delegate void ProgressHandler(CameraDevice sender, int percent);

public delegate void ImageDataHandler(CameraDevice sender, ImageData image);

public sealed class ImageData
{
	private readonly byte[] bytes;

	internal ImageData(byte[] bytes)
	{
		this.bytes = bytes;
	}

	public byte[] GetBytes()
	{
		return this.bytes;
	}
}

public sealed class CameraDevice : MaidClient
{
	internal const int LiveViewWidth = 640;

	internal const int LiveViewHeight = 424;

	// Bytes of the live-view header before the JPEG data.
	internal const int LiveViewHeaderLength = 384;

	internal const int StillWidth = 1500;

	internal const int StillHeight = 1000;

	private const int ChunkSize = 1 << 20;

	private readonly object sync = new object();

	private VideoDataHandler videoHandlers;

	private ProgressHandler progressHandlers;

	private ImageDataHandler imageHandlers;

	private bool liveView;

	private DateTime recordingStart;

	private bool recording;

	private int frameNumber;

	// context: the client the camera belongs to (its manager)
	internal CameraDevice(IMaidModule module, IDispatcher dispatcher, MaidObject parent, MaidClient context, uint id)
		: base(module, dispatcher)
	{
		this.SetObject(new MaidObject(module, parent, id));
	}

	public void Subscribe(VideoDataHandler handler)
	{
		lock (this.sync)
			this.videoHandlers += handler;
	}

	public void Subscribe(ProgressHandler handler)
	{
		lock (this.sync)
			this.progressHandlers += handler;
	}

	public void Subscribe(ImageDataHandler handler)
	{
		lock (this.sync)
			this.imageHandlers += handler;
	}

	public void Unsubscribe(VideoDataHandler handler)
	{
		lock (this.sync)
			this.videoHandlers -= handler;
	}

	public void Unsubscribe(ProgressHandler handler)
	{
		lock (this.sync)
			this.progressHandlers -= handler;
	}

	public void Unsubscribe(ImageDataHandler handler)
	{
		lock (this.sync)
			this.imageHandlers -= handler;
	}

	public bool IsLiveViewOn()
	{
		return this.liveView;
	}

	public void SetLiveView(bool on)
	{
		this.GetObject().CheckOpen(OperationKind.kNkMAIDCommand_CapStart);
		this.liveView = on;
	}

	// One live-view image: header + JPEG.
	public SplitBuffer GetFrame()
	{
		this.GetObject().CheckOpen(OperationKind.kNkMAIDCommand_CapGet);
		if (!this.liveView)
		{
			throw new ReportException(FailureKind.kNkMAIDResult_NotLiveView, OperationKind.kNkMAIDCommand_CapGet, 0U, ErrorCode.kNkMAIDDataType_ArrayPtr, IntPtr.Zero);
		}
		int number;
		lock (this.sync)
			number = this.frameNumber++;
		byte[] jpeg = TestPicture.Jpeg(LiveViewWidth, LiveViewHeight, number * 8L, "LIVE VIEW " + number);
		byte[] data = new byte[LiveViewHeaderLength + jpeg.Length];
		// header: image width and height, big-endian, as the camera's header starts
		data[0] = (byte)(LiveViewWidth >> 8);
		data[1] = (byte)(LiveViewWidth & 0xFF);
		data[2] = (byte)(LiveViewHeight >> 8);
		data[3] = (byte)(LiveViewHeight & 0xFF);
		Buffer.BlockCopy(jpeg, 0, data, LiveViewHeaderLength, jpeg.Length);
		return new SplitBuffer(data, LiveViewHeaderLength);
	}

	public void CaptureStill()
	{
		this.GetObject().CheckOpen(OperationKind.kNkMAIDCommand_CapStart);
		this.GetDispatcher().Post(new Action(this.DeliverStill));
	}

	public void StartRecording()
	{
		this.GetObject().CheckOpen(OperationKind.kNkMAIDCommand_CapStart);
		this.recordingStart = DateTime.Now;
		this.recording = true;
	}

	public void StopRecording()
	{
		if (!this.recording)
		{
			return;
		}
		this.recording = false;
		double seconds = Math.Max(1.0, Math.Min(600.0, (DateTime.Now - this.recordingStart).TotalSeconds));
		this.GetDispatcher().Post(() => this.DeliverMovie(seconds));
	}

	private void DeliverStill()
	{
		this.RaiseProgress(0);
		byte[] jpeg = TestPicture.Jpeg(StillWidth, StillHeight, this.frameNumber * 8L, "STILL " + this.frameNumber);
		this.RaiseProgress(100);
		ImageDataHandler handlers;
		lock (this.sync)
			handlers = this.imageHandlers;
		handlers?.Invoke(this, new ImageData(jpeg));
	}

	private void DeliverMovie(double seconds)
	{
		byte[] movie = FFMpegTool.TestMovie(LiveViewWidth, LiveViewHeight, seconds);
		if (movie == null)
		{
			return;
		}
		VideoDataHandler handlers;
		lock (this.sync)
			handlers = this.videoHandlers;
		uint written = 0;
		do
		{
			int length = Math.Min(ChunkSize, movie.Length - (int)written);
			byte[] chunk = new byte[length];
			Buffer.BlockCopy(movie, (int)written, chunk, 0, length);
			handlers?.Invoke(this, new PartialTransfer("movie.mov", (uint)movie.Length, written, chunk, written, (uint)length));
			written += (uint)length;
			this.RaiseProgress((int)(100L * written / Math.Max(1, movie.Length)));
		}
		while (written < movie.Length);
	}

	private void RaiseProgress(int percent)
	{
		ProgressHandler handlers;
		lock (this.sync)
			handlers = this.progressHandlers;
		handlers?.Invoke(this, percent);
	}
}
