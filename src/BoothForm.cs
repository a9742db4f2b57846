using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

// The launcher: the program's Windows Forms main window. It creates the booth window (Editor.MainWindow, which
// designs and runs events), opens events and every window that nothing else opens, and saves on closing.
public sealed class BoothForm : Form
{
	private const string SetupUrl = "https://www.rightbooth.com/RightBoothSetup.exe";

	private IContainer components;

	private FlowLayoutPanel buttonPanel;

	private Label statusLabel;

	public BoothForm()
	{
		this.InitializeComponent();
		ThemeManager.ApplyDarkTheme(this);
		BoothScreens.Shell = this;
		BoothScreens.StatusBox = this.statusLabel;
	}

	public void UpdateTitle()
	{
		base.Text = LicenseManager.GetKeyTypeLabel() + " - " + Path.GetFileNameWithoutExtension(BoothScreens.EventFile);
	}

	private void BoothForm_Load(object sender, EventArgs e)
	{
		if (System.Windows.Application.Current == null)
		{
			new System.Windows.Application().ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown;
		}
		BoothScreens.commandHandler = new Editor.MainWindow();
		System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(BoothScreens.commandHandler);
		BoothScreens.commandHandler.SetOwnerHandle(this);
		BoothScreens.MonitorOne = new ScreenWindow(2, StringResolver.LookupString(1204578112), BoothScreens.ModeListEntries);
		BoothScreens.MonitorTwo = new ScreenWindow(3, StringResolver.LookupString(1204577942), BoothScreens.LayerListEntries);
		BoothScreens.MonitorThree = new ScreenWindow(4, StringResolver.LookupString(1204577842), BoothScreens.FourthListEntries);
		UploadQueue.Start();
		if (BoothScreens.LaunchedWithFile)
		{
			this.OpenEvent(BoothScreens.LaunchFile);
		}
		this.UpdateTitle();
	}

	// Loads an event and connects the camera it uses (each call checks the event's camera type)
	private void OpenEvent(string path)
	{
		BoothScreens.LoadEvent(path);
		ControlPanelForm.OpenForm();
		WebcamPreview.Connect(WebcamPreview.SelectedName);
		this.UpdateTitle();
	}

	private void BoothForm_FormClosing(object sender, FormClosingEventArgs e)
	{
		if (BoothScreens.HasPendingChanges())
		{
			BoothScreens.SaveEvent();
		}
		BoothScreens.WriteReport();
		ControlPanelForm.CloseForm();
		WebcamPreview.Reset();
		UploadQueue.Stop();
		ProcessGuard.Stop();
		if (BoothScreens.HideTaskbar)
		{
			KeyboardHook.RestoreTaskbarState();
		}
	}

	private void NewButton_Click(object sender, EventArgs e)
	{
		new ChoiceForm().ShowDialog(this);
		if (ChoiceForm.CurrentState == AppMode.None)
		{
			return;
		}
		BoothScreens.EventFile = BoothScreens.GetUniqueEventFile();
		CaptureSetupForm captureSetupForm = new CaptureSetupForm();
		captureSetupForm.ShowDialog(this);
		if (captureSetupForm.SettingsSaved)
		{
			this.UpdateTitle();
		}
		if (captureSetupForm.StartRequested)
		{
			this.RunButton_Click(sender, e);
		}
	}

	private void OpenButton_Click(object sender, EventArgs e)
	{
		string folder = BoothScreens.EventsFolder;
		string[] files = BoothScreens.ShowOpenFileDialog(ref folder, "*" + StringResolver.LookupString(1204581781) + "|*" + StringResolver.LookupString(1204581781), false);
		if (files != null)
		{
			this.OpenEvent(files[0]);
		}
	}

	private void RunButton_Click(object sender, EventArgs e)
	{
		if (BoothScreens.ValidateBeforeStart(true) == 0)
		{
			return;
		}
		BoothScreens.MonitorOne.Load();
		BoothScreens.MonitorTwo.Load();
		BoothScreens.MonitorThree.Load();
		BoothScreens.commandHandler.ApplyDisplayMode(false, false, 0, 0, 0, 0);
	}

	private void DesignButton_Click(object sender, EventArgs e)
	{
		BoothScreens.commandHandler.ApplyDisplayMode(true, false, 0, 0, 0, 0);
	}

	private void EventSettingsButton_Click(object sender, EventArgs e)
	{
		new AppWindow().ShowDialog(this);
	}

	private void OptionsButton_Click(object sender, EventArgs e)
	{
		new CaptureSettingsForm().ShowDialog(this);
	}

	private void GreenScreenButton_Click(object sender, EventArgs e)
	{
		new CaptureForm().ShowDialog(this);
	}

	private void CornerMaskButton_Click(object sender, EventArgs e)
	{
		new VideoPreviewForm2(-1).ShowDialog(this);
	}

	private void VideoTestButton_Click(object sender, EventArgs e)
	{
		new RecordingForm().ShowDialog(this);
	}

	private void CameraPreviewButton_Click(object sender, EventArgs e)
	{
		StartupForm.ShowInstance(this);
	}

	private void ExportButton_Click(object sender, EventArgs e)
	{
		new ExportDialog().ShowDialog(this);
		// Export (1) or import (2) of BoothScreens.PackagePath: the booth window packs or unpacks it as it opens
		if (BoothScreens.StartupAction != 0)
		{
			BoothScreens.commandHandler.ApplyDisplayMode(true, false, 0, 0, 0, 0);
			BoothScreens.StartupAction = 0;
		}
	}

	private void GalleryButton_Click(object sender, EventArgs e)
	{
		new Editor.ExportWindow().ShowDialog();
	}

	private void ActivationButton_Click(object sender, EventArgs e)
	{
		ActivationForm activationForm = new ActivationForm();
		activationForm.ShowDialog(this);
		if (!activationForm.Accepted)
		{
			LicenseManager.RestoreState();
		}
		this.UpdateTitle();
	}

	private void DownloadButton_Click(object sender, EventArgs e)
	{
		if (!LicenseManager.StartActivation(true))
		{
			Dialogs2.ShowMessage(ThemeManager.GetLocalizedString(560), false, false, false);
			return;
		}
		new DownloadForm(LicenseManager.latestVersion, BoothForm.SetupUrl, BoothScreens.TempFolder + Path.GetFileName(BoothForm.SetupUrl)).ShowDialog(this);
	}

	private void AboutButton_Click(object sender, EventArgs e)
	{
		new MainForm2().ShowDialog(this);
	}

	private void HelpButton_Click(object sender, EventArgs e)
	{
		BoothScreens.ShowHelpTopic(9000);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private Button AddButton(string name, int tag, string text, EventHandler handler)
	{
		Button button = new Button();
		button.Name = name;
		button.Size = new Size(170, 40);
		button.Tag = tag.ToString();
		button.Text = text;
		button.Click += handler;
		this.buttonPanel.Controls.Add(button);
		return button;
	}

	private void InitializeComponent()
	{
		this.components = new Container();
		this.buttonPanel = new FlowLayoutPanel();
		this.statusLabel = new Label();
		this.SuspendLayout();
		this.buttonPanel.Dock = DockStyle.Fill;
		this.buttonPanel.Name = "buttonPanel";
		this.buttonPanel.Padding = new Padding(8);
		this.AddButton("newButton", 31001, "New event", new EventHandler(this.NewButton_Click));
		this.AddButton("openButton", 31002, "Open event", new EventHandler(this.OpenButton_Click));
		this.AddButton("runButton", 31003, "Run event", new EventHandler(this.RunButton_Click));
		this.AddButton("designButton", 31004, "Design event", new EventHandler(this.DesignButton_Click));
		this.AddButton("eventSettingsButton", 31005, "Event settings", new EventHandler(this.EventSettingsButton_Click));
		this.AddButton("optionsButton", 31006, "Options", new EventHandler(this.OptionsButton_Click));
		this.AddButton("greenScreenButton", 31007, "Green screen", new EventHandler(this.GreenScreenButton_Click));
		this.AddButton("cornerMaskButton", 31008, "Corner mask", new EventHandler(this.CornerMaskButton_Click));
		this.AddButton("videoTestButton", 31009, "Video test", new EventHandler(this.VideoTestButton_Click));
		this.AddButton("cameraPreviewButton", 31010, "Camera preview", new EventHandler(this.CameraPreviewButton_Click));
		this.AddButton("exportButton", 31011, "Export / import event", new EventHandler(this.ExportButton_Click));
		this.AddButton("galleryButton", 31012, "Export gallery", new EventHandler(this.GalleryButton_Click));
		this.AddButton("activationButton", 31013, "Activation", new EventHandler(this.ActivationButton_Click));
		this.AddButton("downloadButton", 31014, "Download update", new EventHandler(this.DownloadButton_Click));
		this.AddButton("aboutButton", 31015, "About", new EventHandler(this.AboutButton_Click));
		this.AddButton("helpButton", 31016, "Help", new EventHandler(this.HelpButton_Click));
		this.statusLabel.Dock = DockStyle.Bottom;
		this.statusLabel.Name = "statusLabel";
		this.statusLabel.Size = new Size(744, 24);
		this.statusLabel.TextAlign = ContentAlignment.MiddleLeft;
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(744, 280);
		this.Controls.Add(this.buttonPanel);
		this.Controls.Add(this.statusLabel);
		this.Name = "BoothForm";
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Load += new EventHandler(this.BoothForm_Load);
		this.FormClosing += new FormClosingEventHandler(this.BoothForm_FormClosing);
		this.ResumeLayout(false);
	}
}
