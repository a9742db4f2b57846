/*
 * Plays a video file through the VideoGrabberWPF player and copies each frame's raw pixels into a
 * Bitmap that stays locked between resizes. The pixel format follows DisplayTarget.Current.Order:
 * 4 selects 32-bit RGB for both the grabber and the bitmap, and any other value selects 24-bit, so
 * the bytes line up for a straight copy. HandleFrameBitmap drops frames whose size differs from
 * the last ResizeFrame. While isPlaying is set, end of stream restarts the player.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Drawing;
using System.Drawing.Imaging;

public sealed class VideoFrameGrabber : VidGrabNoForm.VideoGrabberWPF
{
	
	/// <summary>
	/// Public so that the copied pixels can be read through Scan0 while the bitmap stays locked.
	/// </summary>
	public BitmapData LockedBits;
	
	private Bitmap frameBitmap;
	
	private int frameWidth;
	
	private int frameHeight;
	
	private int copyCount;
	
	private bool isPlaying;

	private readonly bool loopPlayback = true;

	public VideoFrameGrabber(int width, int height)
    {
		if (DisplayTarget.Current.Order == 4)
		{
            base.FrameGrabberRGBFormat = VidGrabNoForm.TFrameGrabberRGBFormat.fgf_RGB32;
		}
		else
		{
            base.FrameGrabberRGBFormat = VidGrabNoForm.TFrameGrabberRGBFormat.fgf_RGB24;
		}
		base.AudioVolume = 0;
		base.AutoStartPlayer = true;
		this.ResizeFrame(width, height);
		base.OnFrameBitmap += new VidGrabNoForm.OnFrameBitmapEventHandler(HandleFrameBitmap);
		base.OnPlayerEndOfStream += new EventHandler(HandleEndOfStream);
	}
    /// <summary>
    /// Restarts playback only while isPlaying is set, so StopPlayback and OpenFile suppress the
    /// restart.
    /// </summary>
    private void HandleEndOfStream(
  object sender,
  EventArgs e)
    {
        if (!isPlaying || !loopPlayback)
            return;
        this.RunPlayer();
    }
    public void ResizeFrame(int width, int height)
    {
        // A repeated size keeps the current bitmap and lock.
        if (width == this.frameWidth && height == this.frameHeight)
            return;
        this.frameWidth = width;
        this.frameHeight = height;
        // The old bitmap is unlocked before it is replaced, so only the newest bitmap holds a
        // lock.
        if (this.LockedBits != null)
            this.frameBitmap.UnlockBits(this.LockedBits);
        if (DisplayTarget.Current.Order == 4)
        {
            this.frameBitmap = new Bitmap(width, height, PixelFormat.Format32bppRgb);
        }
        else
        {
            this.frameBitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
        }
        this.LockedBits = this.frameBitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, this.frameBitmap.PixelFormat);
        // Bytes copied per frame, including row padding. For example, 640×480 at 24 bits gives a
        // stride of 1920 and 921600 bytes; at 32 bits it gives 2560 and 1228800 bytes.
        this.copyCount = this.LockedBits.Stride * height;
    }
    public void OpenFile(string fileName)
    {
        // Cleared before stopping, so an end-of-stream raised during the stop does not restart the
        // old file.
        this.isPlaying = false;
        this.StopPlayer();
        this.PlayerFileName = fileName;
        this.OpenPlayer();
        this.isPlaying = true;
    }
    public void StopPlayback()
    {
        DisplayTarget.Current.IsDirty = false;
        this.isPlaying = false;
        this.StopPlayer();
    }
    private unsafe void HandleFrameBitmap(object sender, VidGrabNoForm.TOnFrameBitmapEventArgs e)
    {
        VidGrabNoForm.TFrameBitmapInfo frameInfo = (VidGrabNoForm.TFrameBitmapInfo)Marshal.PtrToStructure(e.bitmapInfo, typeof(VidGrabNoForm.TFrameBitmapInfo));
        // A frame is copied only when its size matches the locked bitmap, so copyCount matches the
        // destination buffer.
        if (frameInfo.bitmapWidth == this.frameWidth && frameInfo.bitmapHeight == this.frameHeight)
        {
            byte* source = (byte*)((System.IntPtr)frameInfo.bitmapDataPtr).ToPointer();
            byte* scan0 = (byte*)(void*)this.LockedBits.Scan0;
            for (int index = 0; index < this.copyCount; ++index)
                scan0[index] = source[index];
        }
    }
}
