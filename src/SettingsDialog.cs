using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

// Shown (modal) by the green-screen window before it captures the empty background: the user steps out of the
// camera's view; the window closes on OK or when its countdown ends, and the shot is taken.
public sealed class SettingsDialog : Form
{
	private IContainer components;

	private Label messageLabel;

	private Label countdownLabel;

	private Button okButton;

	private Timer countdownTimer;

	private int secondsLeft = 5;

	public SettingsDialog()
	{
		InitializeComponent();
		ThemeManager.ApplyDarkTheme(this);
		countdownLabel.Text = secondsLeft.ToString();
	}

	private void SettingsDialog_Load(object sender, EventArgs e)
	{
		countdownTimer.Start();
	}

	private void countdownTimer_Tick(object sender, EventArgs e)
	{
		secondsLeft--;
		countdownLabel.Text = secondsLeft.ToString();
		if (secondsLeft <= 0)
		{
			countdownTimer.Stop();
			DialogResult = DialogResult.OK;
			Close();
		}
	}

	private void okButton_Click(object sender, EventArgs e)
	{
		countdownTimer.Stop();
		DialogResult = DialogResult.OK;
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
		components = new System.ComponentModel.Container();
		messageLabel = new System.Windows.Forms.Label();
		countdownLabel = new System.Windows.Forms.Label();
		okButton = new System.Windows.Forms.Button();
		countdownTimer = new System.Windows.Forms.Timer(components);
		SuspendLayout();
		messageLabel.BackColor = System.Drawing.Color.Transparent;
		messageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		messageLabel.ForeColor = System.Drawing.Color.Black;
		messageLabel.Location = new System.Drawing.Point(12, 12);
		messageLabel.Name = "messageLabel";
		messageLabel.Size = new System.Drawing.Size(360, 60);
		messageLabel.TabIndex = 0;
		messageLabel.Tag = "1140";
		messageLabel.Text = "Please move out of the camera's view. The empty background is captured when this window closes.";
		messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		countdownLabel.BackColor = System.Drawing.Color.Transparent;
		countdownLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 24f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		countdownLabel.ForeColor = System.Drawing.Color.Black;
		countdownLabel.Location = new System.Drawing.Point(12, 78);
		countdownLabel.Name = "countdownLabel";
		countdownLabel.Size = new System.Drawing.Size(360, 44);
		countdownLabel.TabIndex = 1;
		countdownLabel.Text = "5";
		countdownLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		okButton.BackColor = System.Drawing.Color.Silver;
		okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		okButton.FlatAppearance.BorderSize = 0;
		okButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		okButton.ForeColor = System.Drawing.Color.Black;
		okButton.Location = new System.Drawing.Point(138, 132);
		okButton.Name = "okButton";
		okButton.Size = new System.Drawing.Size(107, 35);
		okButton.TabIndex = 2;
		okButton.Tag = "1141";
		okButton.Text = "OK";
		okButton.UseVisualStyleBackColor = false;
		okButton.Click += new System.EventHandler(okButton_Click);
		countdownTimer.Interval = 1000;
		countdownTimer.Tick += new System.EventHandler(countdownTimer_Tick);
		AcceptButton = okButton;
		AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = System.Drawing.Color.White;
		ClientSize = new System.Drawing.Size(384, 179);
		ControlBox = false;
		Controls.Add(messageLabel);
		Controls.Add(countdownLabel);
		Controls.Add(okButton);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "SettingsDialog";
		ShowInTaskbar = false;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		Tag = "1142";
		Text = "Background";
		TopMost = true;
		Load += new System.EventHandler(SettingsDialog_Load);
		ResumeLayout(false);
	}
}
