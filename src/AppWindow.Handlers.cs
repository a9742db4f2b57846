/*
 * Window event handlers that start a background media conversion, poll its progress, and copy
 * control state into BoothScreens settings. OnStartClick fills a LaunchState with start and end
 * indices from the source video, then runs it on a new thread and starts pollTimer. OnTimerTick
 * polls MediaConverter until it reports 100 percent, then restores the window. tickCount,
 * savedLeft and progressWindow are shared by these two handlers.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Resources;
using System.Windows.Controls;
using System.Threading;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls.Primitives;

public sealed partial class AppWindow : Form
{
	private void OnStartClick(object x, EventArgs y)
	{
		LaunchState state = new LaunchState();
		state.Owner = this;
		if (CanStart())
		{
			tickCount = 0;
			savedLeft = Left;
			// The window is moved far off-screen while converting; OnTimerTick restores the
			// position kept in savedLeft.
			Left = 20000;


			progressWindow = new LoadingForm(ThemeManager.GetLocalizedString(6064), false);
			int frameRate;
			int sampleRate;

			MediaConverter.GetVideoInfo(BoothScreens.SourceVideoPath, out state.StartIndex, out state.EndIndex, out frameRate, out sampleRate);
			
			if (DisplayTarget.Current.ExceedsLimits())
			{
				// The indices are refitted to the screen size only when the display target exceeds
				// its limits, then rounded down to steps of 4 and 2.
				BoothScreens.FitSize(state.StartIndex, state.EndIndex, (int)BoothScreens.screenWidth, (int)BoothScreens.screenHeight, out state.StartIndex, out state.EndIndex);
				
				state.StartIndex = BoothScreens.RoundDownToStep(state.StartIndex, 4);
				state.EndIndex = BoothScreens.RoundDownToStep(state.EndIndex, 2);
			}
			
			// Running the state on its own thread leaves the UI thread free to handle the timer
			// ticks.
			new Thread(new ThreadStart(state.Run)).Start();
			pollTimer.Start();
		}
	}

	private void OnTimerTick(object x, EventArgs y)
	{
		progressWindow.SetMessage(StringResolver.LookupString(1204613955) + ++tickCount + StringResolver.LookupString(1204564566) + ThemeManager.GetLocalizedString(311));
		// Polling ends only at exactly 100; IsCompleted then decides whether the result form is
		// shown.
		if (MediaConverter.ProgressPercent == 100)
		{
			progressWindow.Close();
			BoothScreens.IsConverting = false;
			pollTimer.Stop();
			Left = savedLeft;
			if (MediaConverter.IsCompleted)
			{
				settingsForm = new ResultForm
				{
					FilePath = savedPath
				};
				settingsForm.ShowDialog();
			}
		}
	}

	private void OnSourceChanged(object x, EventArgs y)
	{
		BoothScreens.SelectedSourceIndex = sourceComboBox.SelectedIndex;
	}

	private void OnPrimaryRadioClick(object x, EventArgs y)
	{
		if (ConfirmChoice(primaryRadio, secondaryRadio, 2))
		{
			enableCheckBox.Checked = true;
			Editor.MainWindow.Mode = 3;
			UpdateControls();
		}
	}

	private void OnBrowseClick(object x, EventArgs y)
	{
		string str = BoothScreens.BrowseForFolder(true);
		// An empty result leaves the output folder and text box unchanged.
		if (str != string.Empty)
		{
			pathTextBox.Text = (BoothScreens.OutputFolder = str);
			BoothScreens.ReloadOutputFolder(true);
		}
	}

	private void OnPathValidate(object x, EventArgs y)
	{
		BoothScreens.NormalizePathBox(pathTextBox, ref BoothScreens.OutputFolder);
	}

	private void OnFlagCheckChanged(object x, EventArgs y)
	{
		// FlagMode is 2 when the choice is confirmed, otherwise 0.
		if (ConfirmChoice(flagCheckBox, 2))
		{
			BoothScreens.FlagMode = 2;
			return;
		}
		BoothScreens.FlagMode = 0;
	}

	private void OnOptionCheckChanged(object x, EventArgs y)
	{
		BoothScreens.UseSegmentSettings = ConfirmChoice(optionCheckBox, 3);
	}

	protected override void Dispose(bool x)
	{
		if (x && components != null)
		{
			components.Dispose();
		}
		base.Dispose(x);
	}
}
