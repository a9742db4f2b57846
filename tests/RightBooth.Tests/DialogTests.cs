using System.Linq;
using System.Windows.Forms;
using Xunit;

// The progress, error and notice windows (the loading window is in ShareTests).
public class DialogTests
{
	private static ProgressSplash OpenProgress(string text, bool showCancel)
	{
		BoothScreens.ShowProgressText(text, showCancel);
		return Application.OpenForms.OfType<ProgressSplash>().Single(form => form.Visible);
	}

	[Fact]
	public void ProgressWindowFollowsTheWorkAndClosesAtTheEndOrOnCancel()
	{
		ProgressSplash progress = OpenProgress("Building screens", false);
		Assert.Same(progress, OpenProgress("Adding buttons", false));
		ProgressSplash.ProgressValue = 40;
		FormDriver.Pump(() => false, 300);
		Assert.Equal("Adding buttons", FormDriver.Find<Label>(progress, "label1").Text);
		Assert.Equal(40, FormDriver.Find<ProgressBar>(progress, "progressBar1").Value);
		ProgressSplash.ProgressValue = 100;
		Assert.True(FormDriver.Pump(() => progress.IsDisposed, 5000));

		progress = OpenProgress("Converting", true);
		FormDriver.Find<Button>(progress, "button3").PerformClick();
		Assert.True(progress.IsDisposed);
		Assert.True(ProgressSplash.wasCancelled);
	}

	[Fact]
	public void ErrorWindowShowsTheErrorWithoutExitAndNoticeClosesItself()
	{
		BoothScreens.LastError = "The camera stopped";
		BoothScreens.AllowExit = false;
		using (ErrorDialog dialog = new ErrorDialog())
		{
			dialog.Show();
			Application.DoEvents();
			Assert.EndsWith("The camera stopped", FormDriver.Find<Label>(dialog, "RemarkLabel").Text);
			Assert.False(FormDriver.Find<Button>(dialog, "YesButton").Visible);
			// its No button closes it and gives the focus back to the booth window (WPF: not here)
		}
		NoticeForm notice = new NoticeForm();
		notice.Show();
		Assert.True(FormDriver.Pump(() => notice.IsDisposed, 8000));
	}
}
