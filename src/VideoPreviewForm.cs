using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VidGrab;

// Camera test of the options window: the live picture of a webcam (DisplayTarget.Primaries[i]) or of the DSLR
// (DisplayTarget.Extra, fed by CaptureSettings.ProcessFrame, which sends it 640x480 frames while PreviewActive).
public sealed class VideoPreviewForm : Form
{
	public static bool PreviewActive;

	private IContainer components;

	private VideoGrabber cameraView;

	private PictureBox previewPictureBox;

	private Label deviceLabel;

	private Button closeButton;

	private readonly int cameraIndex;

	private readonly bool useCamera;

	public VideoPreviewForm(int cameraIndex)
	{
		InitializeComponent();
		ThemeManager.ApplyDarkTheme(this);
		this.cameraIndex = cameraIndex;
		useCamera = cameraIndex < DisplayTarget.Primaries.Count;
		cameraView.Visible = useCamera;
		previewPictureBox.Visible = !useCamera;
	}

	private void VideoPreviewForm_Load(object sender, EventArgs e)
	{
		PreviewActive = true;
		if (useCamera)
		{
			string deviceName = DisplayTarget.Primaries[cameraIndex].GetText();
			deviceLabel.Text = deviceName;
			cameraView.SetQuickDeviceInitialization(true);
			cameraView.VideoDevice = cameraView.FindIndexInListByName(cameraView.VideoDevices, deviceName, false, true);
			BoothScreens.ApplyCameraSettings(cameraView);
			cameraView.StartPreview();
		}
		else
		{
			deviceLabel.Text = WebcamPreview.SelectedName;
			ControlPanelForm.RunFirstAction();
			DisplayTarget.Extra.AddPictureBox(previewPictureBox);
		}
	}

	private void VideoPreviewForm_FormClosing(object sender, FormClosingEventArgs e)
	{
		if (useCamera)
		{
			cameraView.Stop();
		}
		else
		{
			ControlPanelForm.RunSecondAction();
			DisplayTarget.Extra.ClearPictureBoxes();
		}
		PreviewActive = false;
	}

	private void closeButton_Click(object sender, EventArgs e)
	{
		Close();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		cameraView = new VidGrab.VideoGrabber();
		previewPictureBox = new System.Windows.Forms.PictureBox();
		deviceLabel = new System.Windows.Forms.Label();
		closeButton = new System.Windows.Forms.Button();
		((System.ComponentModel.ISupportInitialize)previewPictureBox).BeginInit();
		SuspendLayout();
		cameraView.Location = new System.Drawing.Point(12, 12);
		cameraView.Name = "cameraView";
		cameraView.Size = new System.Drawing.Size(640, 480);
		cameraView.TabIndex = 0;
		previewPictureBox.BackColor = System.Drawing.Color.Black;
		previewPictureBox.Location = new System.Drawing.Point(12, 12);
		previewPictureBox.Name = "previewPictureBox";
		previewPictureBox.Size = new System.Drawing.Size(640, 480);
		previewPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		previewPictureBox.TabIndex = 1;
		previewPictureBox.TabStop = false;
		deviceLabel.BackColor = System.Drawing.Color.Transparent;
		deviceLabel.ForeColor = System.Drawing.Color.Black;
		deviceLabel.Location = new System.Drawing.Point(12, 505);
		deviceLabel.Name = "deviceLabel";
		deviceLabel.Size = new System.Drawing.Size(500, 20);
		deviceLabel.TabIndex = 2;
		closeButton.BackColor = System.Drawing.Color.Silver;
		closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		closeButton.FlatAppearance.BorderSize = 0;
		closeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		closeButton.ForeColor = System.Drawing.Color.Black;
		closeButton.Location = new System.Drawing.Point(545, 498);
		closeButton.Name = "closeButton";
		closeButton.Size = new System.Drawing.Size(107, 35);
		closeButton.TabIndex = 3;
		closeButton.Tag = "4281";
		closeButton.Text = "Close";
		closeButton.UseVisualStyleBackColor = false;
		closeButton.Click += new System.EventHandler(closeButton_Click);
		AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = System.Drawing.Color.White;
		CancelButton = closeButton;
		ClientSize = new System.Drawing.Size(664, 545);
		Controls.Add(cameraView);
		Controls.Add(previewPictureBox);
		Controls.Add(deviceLabel);
		Controls.Add(closeButton);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "VideoPreviewForm";
		StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		Tag = "4282";
		Text = "Camera test";
		FormClosing += new System.Windows.Forms.FormClosingEventHandler(VideoPreviewForm_FormClosing);
		Load += new System.EventHandler(VideoPreviewForm_Load);
		((System.ComponentModel.ISupportInitialize)previewPictureBox).EndInit();
		ResumeLayout(false);
	}
}
