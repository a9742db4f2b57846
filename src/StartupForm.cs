/*
 * Shows a window with a zoomed preview picture and a two-button mode switch, and keeps the open
 * window in the static Instance. ShowInstance starts the preview before showing the form. Closing
 * through CloseInstance or through the window itself stops the preview and clears Instance.
 * Picking a mode sets DisplayTarget.Extra.IsPrimary and pushes the matching video or image
 * directory and override texts to ControlPanelForm.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

public sealed class StartupForm : Form
{
	public StartupForm()
	{
		this.InitializeComponent();
		ThemeManager.ApplyDarkTheme(this);
	}

	private static void StartPreview()
	{
		// CameraType 1 drives the preview through ControlPanelForm actions; any other value
		// resumes and pauses WebcamPreview.
		if (BoothScreens.CameraType == 1)
		{
			ControlPanelForm.RunFirstAction();
		}
		else
		{
			WebcamPreview.Resume();
		}
	}

	private static void StopPreview()
	{
		if (BoothScreens.CameraType == 1)
		{
			ControlPanelForm.RunSecondAction();
		}
		else
		{
			WebcamPreview.Pause();
		}
	}

	public static void ShowInstance(Form x)
	{
		StartupForm.StartPreview();
		// Load assigns Instance again when Show first displays the form.
		StartupForm.Instance = new StartupForm();
		StartupForm.Instance.Show(x);
	}

	public static void CloseInstance()
	{
		if (StartupForm.Instance != null)
		{
			StartupForm.StopPreview();
			// Close raises FormClosing, which clears the picture boxes, stops the preview again
			// and resets Instance.
			StartupForm.Instance.Close();
			StartupForm.Instance = null;
		}
	}

	private void StartupForm_Load(object x, EventArgs y)
	{
		this.Text = ThemeManager.GetLocalizedString(4288);
		// Going from unchecked to checked raises CheckedChanged, so the image directories are
		// pushed to the control panel on every load.
		this.photoRadioButton.Checked = true;
		// FormClosing removes this box again through ClearPictureBoxes.
		DisplayTarget.Extra.AddPictureBox(this.previewPictureBox);
		StartupForm.Instance = this;
	}

	private void StartupForm_FormClosing(object x, FormClosingEventArgs y)
	{
		DisplayTarget.Extra.ClearPictureBoxes();
		StartupForm.StopPreview();
		StartupForm.Instance = null;
	}

	/// <summary>
	/// These handlers do not read Checked, so each one also runs when its button is unchecked.
	/// </summary>
	private void VideoRadioButton_CheckedChanged(object x, EventArgs y)
	{
		DisplayTarget.Extra.IsPrimary = true;
		ControlPanelForm.SetSecondText(CaptureSettings.VideoDirectory);
		ControlPanelForm.SetFirstText(CaptureSettings.VideoDirectoryOverride);
	}

	private void PhotoRadioButton_CheckedChanged(object x, EventArgs y)
	{
		DisplayTarget.Extra.IsPrimary = false;
		ControlPanelForm.SetSecondText(CaptureSettings.ImageDirectory);
		ControlPanelForm.SetFirstText(CaptureSettings.ImageDirectoryOverride);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(StartupForm));
		this.previewPictureBox = new PictureBox();
		this.videoRadioButton = new RadioButton();
		this.photoRadioButton = new RadioButton();
		this.modePanel = new Panel();
		((System.ComponentModel.ISupportInitialize)this.previewPictureBox).BeginInit();
		this.modePanel.SuspendLayout();
		base.SuspendLayout();
		this.previewPictureBox.Dock = DockStyle.Fill;
		this.previewPictureBox.Location = new System.Drawing.Point(0, 0);
		this.previewPictureBox.Name = StringResolver.LookupString(1204576935);
		this.previewPictureBox.Size = new System.Drawing.Size(584, 391);
		this.previewPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
		this.previewPictureBox.TabIndex = 0;
		this.previewPictureBox.TabStop = false;
		this.videoRadioButton.AutoSize = true;
		this.videoRadioButton.BackColor = System.Drawing.Color.White;
		this.videoRadioButton.ForeColor = System.Drawing.Color.Black;
		this.videoRadioButton.Location = new System.Drawing.Point(6, 6);
		this.videoRadioButton.Name = StringResolver.LookupString(1204583281);
		this.videoRadioButton.Size = new System.Drawing.Size(52, 17);
		this.videoRadioButton.TabIndex = 123;
		this.videoRadioButton.Tag = StringResolver.LookupString(1204583291);
		this.videoRadioButton.Text = StringResolver.LookupString(1204583238);
		this.videoRadioButton.UseVisualStyleBackColor = false;
		this.videoRadioButton.CheckedChanged += this.VideoRadioButton_CheckedChanged;
		this.photoRadioButton.AutoSize = true;
		this.photoRadioButton.BackColor = System.Drawing.Color.White;
		this.photoRadioButton.ForeColor = System.Drawing.Color.Black;
		this.photoRadioButton.Location = new System.Drawing.Point(100, 6);
		this.photoRadioButton.Name = StringResolver.LookupString(1204583250);
		this.photoRadioButton.Size = new System.Drawing.Size(53, 17);
		this.photoRadioButton.TabIndex = 124;
		this.photoRadioButton.Tag = StringResolver.LookupString(1204583260);
		this.photoRadioButton.Text = StringResolver.LookupString(1204583079);
		this.photoRadioButton.UseVisualStyleBackColor = false;
		this.photoRadioButton.CheckedChanged += this.PhotoRadioButton_CheckedChanged;
		this.modePanel.BackColor = System.Drawing.Color.White;
		this.modePanel.Controls.Add(this.videoRadioButton);
		this.modePanel.Controls.Add(this.photoRadioButton);
		this.modePanel.Location = new System.Drawing.Point(0, 0);
		this.modePanel.Name = StringResolver.LookupString(1204559102);
		this.modePanel.Size = new System.Drawing.Size(192, 29);
		this.modePanel.TabIndex = 125;
		base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
		base.AutoScaleMode = AutoScaleMode.Dpi;
		this.BackColor = System.Drawing.Color.Black;
		base.ClientSize = new System.Drawing.Size(584, 391);
		base.Controls.Add(this.modePanel);
		base.Controls.Add(this.previewPictureBox);
		base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(StringResolver.LookupString(1204577014));
		base.MinimizeBox = false;
		base.Name = StringResolver.LookupString(1204583091);
		base.StartPosition = FormStartPosition.CenterScreen;
		base.FormClosing += this.StartupForm_FormClosing;
		base.Load += this.StartupForm_Load;
		((System.ComponentModel.ISupportInitialize)this.previewPictureBox).EndInit();
		this.modePanel.ResumeLayout(false);
		this.modePanel.PerformLayout();
		base.ResumeLayout(false);
	}

	/// <summary>
	/// Set by ShowInstance and Load, and cleared by CloseInstance and FormClosing.
	/// </summary>
	public static StartupForm Instance;

	private System.ComponentModel.IContainer components;

	private PictureBox previewPictureBox;

	private RadioButton videoRadioButton;

	private RadioButton photoRadioButton;

	private Panel modePanel;
}
