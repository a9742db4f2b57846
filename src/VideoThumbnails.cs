/*
 * Uses a muted WPF MediaPlayer to read a video's pixel size and to save one frame as a JPEG next
 * to the video, along with a text file holding that size. Both methods poll every 10 ms for up to
 * ten seconds until the player reports a width, which blocks the calling thread. Both close the
 * player when done.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

internal static class VideoThumbnails
{
	public static void GetVideoSize(string path, out int width, out int height)
	{
		var mediaPlayer = new System.Windows.Media.MediaPlayer
		{
			Volume = 0.0,
			ScrubbingEnabled = true
		};
		mediaPlayer.Open(new Uri(path));
		mediaPlayer.Pause();
		// If no width appears within ten seconds, both sizes are returned as 0.
		DateTime giveUp = DateTime.Now.AddSeconds(10.0);
		do
		{
			Thread.Sleep(10);
		}
		while (mediaPlayer.NaturalVideoWidth == 0 && DateTime.Now < giveUp);
		width = mediaPlayer.NaturalVideoWidth;
		height = mediaPlayer.NaturalVideoHeight;
		mediaPlayer.Close();
	}

	public static void SaveThumbnail(string path, int seconds)
	{
		var mediaPlayer = new System.Windows.Media.MediaPlayer
		{
			Volume = 0.0,
			ScrubbingEnabled = true
		};
		mediaPlayer.Open(new Uri(path));
		mediaPlayer.Pause();
		DateTime giveUp = DateTime.Now.AddSeconds(10.0);
		do
		{
			Thread.Sleep(10);
		}
		while (mediaPlayer.NaturalVideoWidth == 0 && DateTime.Now < giveUp);
		// The two pauses give the player time to settle and then to reach the requested position
		// before the frame is drawn.
		Thread.Sleep(250);
		mediaPlayer.Position = TimeSpan.FromSeconds(seconds);
		Thread.Sleep(250);
		int width = mediaPlayer.NaturalVideoWidth;
		int height = mediaPlayer.NaturalVideoHeight;
		// Zero sizes fall back to 640 by 480 so the bitmap can still be created.
		if (width == 0)
		{
			width = 640;
		}
		if (height == 0)
		{
			height = 480;
		}
		RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap(width, height, 96.0, 96.0, PixelFormats.Pbgra32);
		DrawingVisual drawingVisual = new DrawingVisual();
		using (DrawingContext drawingContext = drawingVisual.RenderOpen())
		{
			drawingContext.DrawVideo(mediaPlayer, new Rect(0.0, 0.0, width, height));
		}
		renderTargetBitmap.Render(drawingVisual);
		BitmapFrame bitmapFrame = BitmapFrame.Create(renderTargetBitmap).GetCurrentValueAsFrozen() as BitmapFrame;
		BitmapEncoder encoder = new JpegBitmapEncoder();
		encoder.Frames.Add(bitmapFrame);
		using (Stream stream = File.Create(path + StringResolver.LookupString(1204564247)))
		{
			encoder.Save(stream);
		}
		// Waits until the JPEG is readable, then writes width and height joined by a looked-up
		// separator, for example 1920 and 1080.
		BoothScreens.WaitUntilFileReadable(path + StringResolver.LookupString(1204564247));
		File.WriteAllText(path + StringResolver.LookupString(1204576661), width.ToString() + StringResolver.LookupString(1204583433) + height.ToString());
		mediaPlayer.Close();
	}
}
