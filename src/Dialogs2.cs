using System.Windows.Forms;

// Message and question boxes (Windows Forms), shown above the full-screen booth windows.
public static class Dialogs2
{
	// True when the last box was closed with Cancel (or No).
	public static bool Cancelled;

	public static void ShowMessage(string message, bool withCancel, bool isWarning, bool isError)
	{
		MessageBoxIcon icon = MessageBoxIcon.Information;
		if (isError)
		{
			icon = MessageBoxIcon.Error;
		}
		else if (isWarning)
		{
			icon = MessageBoxIcon.Warning;
		}
		DialogResult result = Dialogs2.ShowBox(message, withCancel ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK, icon);
		Dialogs2.Cancelled = result == DialogResult.Cancel;
	}

	public static bool Confirm(string question)
	{
		DialogResult result = Dialogs2.ShowBox(question, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		Dialogs2.Cancelled = result != DialogResult.Yes;
		return result == DialogResult.Yes;
	}

	private static DialogResult ShowBox(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
	{
		string caption = OemBranding.HasProductName ? OemBranding.ProductName : Application.ProductName;
		using (Form owner = new Form())
		{
			owner.TopMost = true;
			owner.ShowInTaskbar = false;
			owner.FormBorderStyle = FormBorderStyle.None;
			owner.StartPosition = FormStartPosition.CenterScreen;
			owner.Size = new System.Drawing.Size(1, 1);
			owner.Opacity = 0d;
			owner.Show();
			return MessageBox.Show(owner, text, caption, buttons, icon);
		}
	}
}
