using System;
using System.Windows.Forms;

// MainForm's zoom slider for compact cameras' digital zoom (property 1536): shows the camera's zoom and its
// range, and sends the position the user leaves it at.
internal sealed class MouseForwardingControl : ProgressTrackBar, IMessageHandler
{
	private EventDispatcher host;

	private NativeApi.ItemList items;

	public MouseForwardingControl()
	{
	}

	public void SetHost(ref EventDispatcher x)
	{
		host = x;
	}

	protected override void OnMouseUp(MouseEventArgs e)
	{
		base.OnMouseUp(e);
		SendValue();
	}

	protected override void OnKeyUp(KeyEventArgs e)
	{
		base.OnKeyUp(e);
		SendValue();
	}

	private void SendValue()
	{
		if (host != null && Enabled)
		{
			host.Raise(Commands.CommandId.SetZoom, (IntPtr)Value);
		}
	}

	public void HandleMessage(EventSource source, ErrorReport report)
	{
		CameraProperties camera = (CameraProperties)source;
		if ((int)report.Parameter != 1536)
		{
			return;
		}
		switch (report.Kind)
		{
		case ErrorReport.MessageKind.PropertyChanged:
			if (camera.Orientation() <= (uint)Maximum)
			{
				SetValue(camera.Orientation());
			}
			break;
		case ErrorReport.MessageKind.PropertyDescChanged:
			items = camera.Strobe();
			SetRange(ref items);
			break;
		}
	}
}
