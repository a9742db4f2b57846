using System;
using System.Windows.Forms;

// A MainForm button that raises its camera command (Canon sample's ActionButton).
internal sealed class ClickableButton : Button
{
	private EventDispatcher handler;

	private Commands.CommandId target;

	public ClickableButton()
	{
	}

	public void SetHandler(ref EventDispatcher x)
	{
		handler = x;
	}

	public void SetTarget(Commands.CommandId x)
	{
		target = x;
	}

	protected override void OnClick(EventArgs e)
	{
		if (handler != null)
		{
			handler.Raise(target, IntPtr.Zero);
		}
		base.OnClick(e);
	}
}
