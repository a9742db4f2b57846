using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

// Shows a recorded or converted video (the recording test bench, the event settings' video conversion):
// its file, size and length, and plays it or opens its folder with the system's programs.
public sealed class ResultForm : Form
{
	private IContainer components;

	private Label fileLabel;

	private TextBox fileTextBox;

	private Label infoLabel;

	private Button playButton;

	private Button folderButton;

	private Button closeButton;

	public string FilePath = string.Empty;

	public ResultForm()
	{
		InitializeComponent();
		ThemeManager.ApplyDarkTheme(this);
	}

	private void ResultForm_Load(object sender, EventArgs e)
	{
		fileTextBox.Text = FilePath;
		playButton.Enabled = folderButton.Enabled = File.Exists(FilePath);
		if (!File.Exists(FilePath))
		{
			infoLabel.Text = ThemeManager.GetLocalizedString(3233);
			return;
		}
		infoLabel.Text = DescribeVideo(FilePath);
	}

	private static string DescribeVideo(string path)
	{
		string info = (new FileInfo(path).Length / 1024).ToString() + " KB";
		try
		{
			int width;
			int height;
			int frameRate;
			int sampleRate;
			MediaConverter.GetVideoInfo(path, out width, out height, out frameRate, out sampleRate);
			info = width.ToString() + " x " + height.ToString() + ",  " + frameRate.ToString() + " fps,  " + info;
		}
		catch (Exception ex)
		{
			BoothScreens.WriteLog(6, 1, ex.Message);
		}
		return info;
	}

	private void playButton_Click(object sender, EventArgs e)
	{
		try
		{
			Process.Start(FilePath);
		}
		catch (Exception ex)
		{
			Dialogs2.ShowMessage(ex.Message, false, false, true);
		}
	}

	private void folderButton_Click(object sender, EventArgs e)
	{
		try
		{
			Process.Start(Path.GetDirectoryName(FilePath));
		}
		catch (Exception ex)
		{
			Dialogs2.ShowMessage(ex.Message, false, false, true);
		}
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
		fileLabel = new System.Windows.Forms.Label();
		fileTextBox = new System.Windows.Forms.TextBox();
		infoLabel = new System.Windows.Forms.Label();
		playButton = new System.Windows.Forms.Button();
		folderButton = new System.Windows.Forms.Button();
		closeButton = new System.Windows.Forms.Button();
		SuspendLayout();
		fileLabel.AutoSize = true;
		fileLabel.BackColor = System.Drawing.Color.Transparent;
		fileLabel.ForeColor = System.Drawing.Color.Black;
		fileLabel.Location = new System.Drawing.Point(12, 15);
		fileLabel.Name = "fileLabel";
		fileLabel.Size = new System.Drawing.Size(26, 13);
		fileLabel.TabIndex = 0;
		fileLabel.Tag = "3230";
		fileLabel.Text = "File";
		fileTextBox.BackColor = System.Drawing.Color.White;
		fileTextBox.ForeColor = System.Drawing.Color.Black;
		fileTextBox.Location = new System.Drawing.Point(70, 12);
		fileTextBox.Name = "fileTextBox";
		fileTextBox.ReadOnly = true;
		fileTextBox.Size = new System.Drawing.Size(402, 20);
		fileTextBox.TabIndex = 1;
		infoLabel.BackColor = System.Drawing.Color.Transparent;
		infoLabel.ForeColor = System.Drawing.Color.Black;
		infoLabel.Location = new System.Drawing.Point(67, 42);
		infoLabel.Name = "infoLabel";
		infoLabel.Size = new System.Drawing.Size(405, 20);
		infoLabel.TabIndex = 2;
		playButton.BackColor = System.Drawing.Color.Silver;
		playButton.FlatAppearance.BorderSize = 0;
		playButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		playButton.ForeColor = System.Drawing.Color.Black;
		playButton.Location = new System.Drawing.Point(70, 75);
		playButton.Name = "playButton";
		playButton.Size = new System.Drawing.Size(107, 35);
		playButton.TabIndex = 3;
		playButton.Tag = "3231";
		playButton.Text = "Play";
		playButton.UseVisualStyleBackColor = false;
		playButton.Click += new System.EventHandler(playButton_Click);
		folderButton.BackColor = System.Drawing.Color.Silver;
		folderButton.FlatAppearance.BorderSize = 0;
		folderButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		folderButton.ForeColor = System.Drawing.Color.Black;
		folderButton.Location = new System.Drawing.Point(187, 75);
		folderButton.Name = "folderButton";
		folderButton.Size = new System.Drawing.Size(107, 35);
		folderButton.TabIndex = 4;
		folderButton.Tag = "3232";
		folderButton.Text = "Open folder";
		folderButton.UseVisualStyleBackColor = false;
		folderButton.Click += new System.EventHandler(folderButton_Click);
		closeButton.BackColor = System.Drawing.Color.Silver;
		closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		closeButton.FlatAppearance.BorderSize = 0;
		closeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		closeButton.ForeColor = System.Drawing.Color.Black;
		closeButton.Location = new System.Drawing.Point(365, 75);
		closeButton.Name = "closeButton";
		closeButton.Size = new System.Drawing.Size(107, 35);
		closeButton.TabIndex = 5;
		closeButton.Tag = "3234";
		closeButton.Text = "Close";
		closeButton.UseVisualStyleBackColor = false;
		closeButton.Click += new System.EventHandler(closeButton_Click);
		AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = System.Drawing.Color.White;
		CancelButton = closeButton;
		ClientSize = new System.Drawing.Size(484, 122);
		Controls.Add(fileLabel);
		Controls.Add(fileTextBox);
		Controls.Add(infoLabel);
		Controls.Add(playButton);
		Controls.Add(folderButton);
		Controls.Add(closeButton);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "ResultForm";
		StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		Tag = "3235";
		Text = "Result";
		Load += new System.EventHandler(ResultForm_Load);
		ResumeLayout(false);
		PerformLayout();
	}
}
