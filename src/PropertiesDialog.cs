using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

// Progress dialog of CameraControlForm's card jobs (download every picture of a card, format a card): it
// follows the job's messages and closes when the job is done; Cancel stops a download after the current file.
internal sealed class PropertiesDialog : Form, IMessageHandler
{
	private delegate void ShowReportInvoker(ErrorReport report);

	private readonly CommandDispatcher dispatcher;

	private bool finished;

	private IContainer components;

	private Label statusLabel;

	private ProgressBar progressBar;

	private Button cancelButton;

	public PropertiesDialog(ref CommandDispatcher dispatcher)
	{
		InitializeComponent();
		this.dispatcher = dispatcher;
		this.dispatcher.GetContext().JobState = CameraProperties.CameraState.None;
		CreateHandle();
	}

	public void HandleMessage(EventSource source, ErrorReport report)
	{
		switch (report.Kind)
		{
		case ErrorReport.MessageKind.DownloadStarted:
		case ErrorReport.MessageKind.DownloadProgress:
		case ErrorReport.MessageKind.DownloadComplete:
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
			progressBar.Maximum = Math.Max(1, (int)report.Parameter);
			progressBar.Value = 0;
			statusLabel.Text = "0 / " + progressBar.Maximum.ToString();
			break;
		case ErrorReport.MessageKind.DownloadProgress:
			progressBar.Value = Math.Max(0, Math.Min(progressBar.Maximum, (int)report.Parameter));
			statusLabel.Text = progressBar.Value.ToString() + " / " + progressBar.Maximum.ToString();
			break;
		case ErrorReport.MessageKind.DownloadComplete:
			finished = true;
			if (Visible)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
			break;
		case ErrorReport.MessageKind.Error:
			statusLabel.Text = "Error 0x" + ((long)report.Parameter).ToString("X");
			cancelButton.Text = "Close";
			break;
		}
	}

	private void PropertiesDialog_Shown(object sender, EventArgs e)
	{
		if (finished)
		{
			DialogResult = DialogResult.OK;
			Close();
		}
	}

	private void cancelButton_Click(object sender, EventArgs e)
	{
		dispatcher.GetContext().JobState = CameraProperties.CameraState.ShuttingDown;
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
		this.statusLabel = new System.Windows.Forms.Label();
		this.progressBar = new System.Windows.Forms.ProgressBar();
		this.cancelButton = new System.Windows.Forms.Button();
		this.SuspendLayout();
		// 
		// statusLabel
		// 
		this.statusLabel.Location = new System.Drawing.Point(12, 12);
		this.statusLabel.Name = "statusLabel";
		this.statusLabel.Size = new System.Drawing.Size(276, 18);
		this.statusLabel.TabIndex = 0;
		this.statusLabel.Text = "...";
		// 
		// progressBar
		// 
		this.progressBar.Location = new System.Drawing.Point(12, 36);
		this.progressBar.Name = "progressBar";
		this.progressBar.Size = new System.Drawing.Size(276, 20);
		this.progressBar.TabIndex = 1;
		// 
		// cancelButton
		// 
		this.cancelButton.Location = new System.Drawing.Point(108, 66);
		this.cancelButton.Name = "cancelButton";
		this.cancelButton.Size = new System.Drawing.Size(84, 25);
		this.cancelButton.TabIndex = 2;
		this.cancelButton.Text = StringResolver.LookupString(1204564441);
		this.cancelButton.UseVisualStyleBackColor = true;
		this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
		// 
		// PropertiesDialog
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(300, 101);
		this.ControlBox = false;
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.progressBar);
		this.Controls.Add(this.statusLabel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.Name = "PropertiesDialog";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = StringResolver.LookupString(1204567345);
		this.Shown += new System.EventHandler(this.PropertiesDialog_Shown);
		this.ResumeLayout(false);
	}
}
