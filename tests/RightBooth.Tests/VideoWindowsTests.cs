using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

// The camera windows under Mono with the TVideoGrabber stand-in (stubs/VideoGrabber): the recording test bench
// and the camera preview window.
public class VideoWindowsTests
{
	[Fact]
	public void RecordingBenchRecordsATestClipAndListsIt()
	{
		string folder = Path.Combine(Path.GetTempPath(), "rb-bench-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		Directory.CreateDirectory(folder);
		BoothScreens.DataFolder = folder;
		BoothScreens.TempFolder = folder;
		BoothScreens.UseOutputFolder = false;
		BoothScreens.ConvertMode = 0;
		BoothScreens.ForceFrameRate = false;
		DisplayTarget.InitializeDisplays();
		// the stand-in's first camera, as the event's camera
		DisplayTarget.Primary.SetText("RightBooth Test Camera");
		using (FormDriver.ModalCloser closer = new FormDriver.ModalCloser(typeof(ResultForm)))
		{
			using (RecordingForm form = new RecordingForm())
			{
				form.Show();
				// the shortest recording time (5 s); Record starts it and the countdown stops it
				FormDriver.Find<TrackBar>(form, "durationTrackBar").Value = 0;
				FormDriver.Find<Button>(form, "recordButton").PerformClick();
				Assert.True(FormDriver.Pump(() => closer.Closed.Count > 0, 30000), "the recording did not end");
				form.Close();
			}
			string clip = ((ResultForm)closer.Closed[0]).FilePath;
			Assert.StartsWith(folder, clip);
			Assert.Contains("video", VideoJobTests.Run(VideoJobTests.Tool("ffprobe"), "-v error -show_entries stream=codec_type -of csv=p=0 \"" + clip + "\""));
		}
		string[] history = File.ReadAllLines(folder + "RecordingHistory.txt");
		Assert.Single(history);
		Assert.StartsWith("1#", history[0]);
		Assert.True(File.Exists(folder + "RecordingSettings1.txt"));
		Directory.Delete(folder, true);
	}

	[Fact]
	public void CameraPreviewWindowJoinsTheExtraDisplayWhileOpen()
	{
		// the UI texts, as the program's start loads them (ThemeManager.LoadMode): the shipped English file
		BoothScreens.InitializeStoragePaths();
		ThemeManager.LoadLocalizedStrings();
		DisplayTarget.InitializeDisplays();
		BoothScreens.CameraType = 0;
		using (Form owner = new Form())
		{
			owner.Show();
			StartupForm.ShowInstance(owner);
			Application.DoEvents();
			Assert.True(StartupForm.Instance.Visible);
			Assert.Equal("Camera preview", StartupForm.Instance.Text);
			Assert.Same(StartupForm.Instance, Assert.Single(DisplayTarget.Extra.PictureBoxes).FindForm());
			StartupForm.CloseInstance();
			Application.DoEvents();
			Assert.Null(StartupForm.Instance);
			Assert.Empty(DisplayTarget.Extra.PictureBoxes);
		}
	}
}
