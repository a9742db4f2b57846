using System;
using System.Windows.Forms;

internal class ThreadSafeProgressBar : System.Windows.Forms.ProgressBar
{
	private delegate void UpdateValueDelegate(uint p0);

	private Commands.CommandId updateKind;

	public ThreadSafeProgressBar()
	{
	}

	public Commands.CommandId GetUpdateKind()
	{
		return updateKind;
	}

    public void SetUpdateKind(Commands.CommandId x)
    {
        updateKind = x;
    }

    protected void UpdateValue(uint x)
    {
        if (InvokeRequired)
        {
            Invoke((System.Delegate)new UpdateValueDelegate(UpdateValue), (object)x);
        }
        else
        {
            base.Value = (int)x;
        }
    }
}
