using System;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

// MainForm's live-view picture (Canon sample's EVF picture box). When the camera reports its live view
// going to the PC it asks for the first frame; each frame it gets is shown, handed to the booth's displays
// (CaptureSettings.ProcessFrame, as the webcam preview does) and followed by the request for the next one,
// for as long as the live view stays on. A click on the picture in click-white-balance mode sends the point.
internal sealed class PreviewBox : PictureBox, IMessageHandler
{
	private delegate void ShowFrameInvoker(Image frame);

	private EventDispatcher host;

	private bool active;

	private bool boothUnavailable;

	public PreviewBox()
	{
	}

	public void SetHost(ref EventDispatcher x)
	{
		host = x;
	}

	public void HandleMessage(EventSource source, ErrorReport report)
	{
		CameraProperties camera = (CameraProperties)source;
		switch (report.Kind)
		{
		case ErrorReport.MessageKind.PropertyChanged:
			if ((int)report.Parameter == 1280)
			{
				if ((camera.FocusMode() & 2u) != 0u && camera.FocusMode() != uint.MaxValue)
				{
					if (!active)
					{
						active = true;
						host.Raise(Commands.CommandId.DownloadLiveView, IntPtr.Zero);
					}
				}
				else
				{
					active = false;
					ShowFrame(null);
				}
			}
			break;
		case ErrorReport.MessageKind.EvfDataChanged:
		{
			Image frame = ReadFrame(report.Parameter);
			if (frame != null)
			{
				ShowFrame(frame);
			}
			if (active && (camera.FocusMode() & 2u) != 0u)
			{
				host.Raise(Commands.CommandId.DownloadLiveView, IntPtr.Zero);
			}
			else
			{
				active = false;
			}
			break;
		}
		case ErrorReport.MessageKind.PropertyReset:
			active = false;
			ShowFrame(null);
			break;
		case ErrorReport.MessageKind.FocusPointChanged:
			host.Raise(Commands.CommandId.AuxiliaryTwo, IntPtr.Zero);
			break;
		}
	}

	private static Image ReadFrame(IntPtr data)
	{
		if (data == IntPtr.Zero)
		{
			return null;
		}
		CameraControl.EVFDataSet evf = (CameraControl.EVFDataSet)Marshal.PtrToStructure(data, typeof(CameraControl.EVFDataSet));
		IntPtr pointer;
		ulong length;
		if (NativeApi.GetPointer(evf.stream, out pointer) != 0u || NativeApi.GetLength(evf.stream, out length) != 0u || pointer == IntPtr.Zero || length == 0UL)
		{
			return null;
		}
		byte[] bytes = new byte[length];
		Marshal.Copy(pointer, bytes, 0, bytes.Length);
		try
		{
			return Image.FromStream(new MemoryStream(bytes));
		}
		catch (ArgumentException)
		{
			return null;
		}
	}

	private void ShowFrame(Image frame)
	{
		if (IsHandleCreated && InvokeRequired)
		{
			BeginInvoke(new ShowFrameInvoker(ShowFrame), new object[] { frame });
			return;
		}
		if (IsDisposed)
		{
			return;
		}
		Image old = Image;
		Image = frame;
		if (old != null)
		{
			old.Dispose();
		}
		if (frame != null && !boothUnavailable)
		{
			try
			{
				PreviewBox.ShowInBooth(new Bitmap(frame));
			}
			catch (Exception exception) when (exception is TypeLoadException || exception is FileNotFoundException || exception is TypeInitializationException || exception is MissingMemberException)
			{
				// The booth's displays are WPF: they can't load where WPF is missing (Mono).
				boothUnavailable = true;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void ShowInBooth(Image frame)
	{
		if (DisplayTarget.Extra != null && (DisplayTarget.Extra.Images.Count != 0 || DisplayTarget.Extra.PictureBoxes.Count != 0))
		{
			CaptureSettings.ProcessFrame(frame, true);
		}
		else
		{
			frame.Dispose();
		}
	}
}
