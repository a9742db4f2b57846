using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

// The release-button dialog of CameraControlForm: lists the cards in the camera, takes a picture and waits
// for it to reach the host, its download shown as progress; closes when the picture has arrived.
internal sealed class CaptureDialog : Form, IMessageHandler
{
	private delegate void ShowReportInvoker(ErrorReport report);

	private readonly CommandDispatcher dispatcher;

	private bool finished;

	private IContainer components;

	private Label cardsLabel;

	private Label statusLabel;

	private ProgressBar progressBar;

	private Button closeButton;

	public CaptureDialog(ref CommandDispatcher dispatcher, ref IntPtr[] volumes, ref int count)
	{
		InitializeComponent();
		this.dispatcher = dispatcher;
		string cards = string.Empty;
		for (int i = 0; i < count && i < volumes.Length && i < 2; i++)
		{
			NativeApi.CameraInfo info;
			if (volumes[i] != IntPtr.Zero && NativeApi.EdsGetVolumeInfo(volumes[i], out info) == 0u && info.deviceSubType != 0u)
			{
				cards = cards + StringResolver.LookupString(i == 0 ? 1204567823 : 1204567909) + info.szPortName + StringResolver.LookupString(1204563133) + Environment.NewLine;
			}
		}
		cardsLabel.Text = cards;
		CreateHandle();
	}

	public void RunCapture()
	{
		ShowDialog();
	}

	public void HandleMessage(EventSource source, ErrorReport report)
	{
		switch (report.Kind)
		{
		case ErrorReport.MessageKind.DownloadStarted:
		case ErrorReport.MessageKind.DownloadProgress:
		case ErrorReport.MessageKind.DownloadComplete:
		case ErrorReport.MessageKind.DeviceBusy:
		case ErrorReport.MessageKind.Error:
			ShowReport(report);
			break;
		}
	}

	private void ShowReport(ErrorReport report)
	{
		if (InvokeRequired)
		{
			BeginInvoke(new ShowReportInvoker(ShowReport), new object[] { report });
			return;
		}
		if (IsDisposed)
		{
			return;
		}
		switch (report.Kind)
		{
		case ErrorReport.MessageKind.DownloadStarted:
			statusLabel.Text = "Downloading...";
			progressBar.Value = 0;
			break;
		case ErrorReport.MessageKind.DownloadProgress:
			progressBar.Value = Math.Max(0, Math.Min(100, (int)report.Parameter));
			break;
		case ErrorReport.MessageKind.DownloadComplete:
			finished = true;
			progressBar.Value = 100;
			if (Visible)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
			break;
		case ErrorReport.MessageKind.DeviceBusy:
			statusLabel.Text = "Camera busy...";
			break;
		case ErrorReport.MessageKind.Error:
			statusLabel.Text = "Error 0x" + ((long)report.Parameter).ToString("X");
			break;
		}
	}

	private void CaptureDialog_Shown(object sender, EventArgs e)
	{
		if (finished)
		{
			DialogResult = DialogResult.OK;
			Close();
			return;
		}
		statusLabel.Text = "Capturing...";
		dispatcher.Visit(new Commands(Commands.CommandId.TakePicture, IntPtr.Zero));
	}

	private void closeButton_Click(object sender, EventArgs e)
	{
		DialogResult = DialogResult.Cancel;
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
		this.cardsLabel = new System.Windows.Forms.Label();
		this.statusLabel = new System.Windows.Forms.Label();
		this.progressBar = new System.Windows.Forms.ProgressBar();
		this.closeButton = new System.Windows.Forms.Button();
		this.SuspendLayout();
		// 
		// cardsLabel
		// 
		this.cardsLabel.Location = new System.Drawing.Point(12, 12);
		this.cardsLabel.Name = "cardsLabel";
		this.cardsLabel.Size = new System.Drawing.Size(276, 32);
		this.cardsLabel.TabIndex = 0;
		// 
		// statusLabel
		// 
		this.statusLabel.Location = new System.Drawing.Point(12, 50);
		this.statusLabel.Name = "statusLabel";
		this.statusLabel.Size = new System.Drawing.Size(276, 18);
		this.statusLabel.TabIndex = 1;
		// 
		// progressBar
		// 
		this.progressBar.Location = new System.Drawing.Point(12, 74);
		this.progressBar.Name = "progressBar";
		this.progressBar.Size = new System.Drawing.Size(276, 20);
		this.progressBar.TabIndex = 2;
		// 
		// closeButton
		// 
		this.closeButton.Location = new System.Drawing.Point(108, 104);
		this.closeButton.Name = "closeButton";
		this.closeButton.Size = new System.Drawing.Size(84, 25);
		this.closeButton.TabIndex = 3;
		this.closeButton.Text = StringResolver.LookupString(1204564441);
		this.closeButton.UseVisualStyleBackColor = true;
		this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
		// 
		// CaptureDialog
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(300, 139);
		this.ControlBox = false;
		this.Controls.Add(this.closeButton);
		this.Controls.Add(this.progressBar);
		this.Controls.Add(this.statusLabel);
		this.Controls.Add(this.cardsLabel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.Name = "CaptureDialog";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = StringResolver.LookupString(1204567345);
		this.Shown += new System.EventHandler(this.CaptureDialog_Shown);
		this.ResumeLayout(false);
	}
}
