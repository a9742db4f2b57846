/*
 * A label whose SetTextSafe re-invokes itself on the UI thread when called from another thread,
 * and ignores null text.
 */
using System.Windows.Forms;

public class ThreadSafeLabel : Label
{
    public ThreadSafeLabel()
    {
    }

    protected void SetTextSafe(string text)
    {
        if (InvokeRequired)
        {
            Invoke(new SetTextDelegate(SetTextSafe), new object[] { text });
            return;
        }
        if (text != null)
        {
            Text = text;
        }
    }

    private delegate void SetTextDelegate(string text);
}
