using System;
using System.ComponentModel;
using System.Windows.Forms;

// The questions of a new questionnaire event (ChoiceForm), one per line, kept in BoothScreens.questionText
// for BuildScreen. ResultCode is 1 after OK, 0 after Cancel.
public sealed class TextInputForm : Form
{
	public int ResultCode;

	private IContainer components;

	private Label promptLabel;

	private TextBox questionsBox;

	private Button okButton;

	private Button cancelButton;

	public TextInputForm()
	{
		this.InitializeComponent();
		ThemeManager.ApplyDarkTheme(this);
		this.questionsBox.Text = BoothScreens.questionText.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
	}

	private void okButton_Click(object sender, EventArgs e)
	{
		if (this.questionsBox.Text.Trim() == string.Empty)
		{
			this.questionsBox.Focus();
			return;
		}
		BoothScreens.questionText = this.questionsBox.Text.Trim();
		this.ResultCode = 1;
		this.Close();
	}

	private void cancelButton_Click(object sender, EventArgs e)
	{
		this.ResultCode = 0;
		this.Close();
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
		this.promptLabel = new System.Windows.Forms.Label();
		this.questionsBox = new System.Windows.Forms.TextBox();
		this.okButton = new System.Windows.Forms.Button();
		this.cancelButton = new System.Windows.Forms.Button();
		this.SuspendLayout();
		this.promptLabel.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.promptLabel.Location = new System.Drawing.Point(12, 12);
		this.promptLabel.Name = "promptLabel";
		this.promptLabel.Size = new System.Drawing.Size(456, 22);
		this.promptLabel.TabIndex = 0;
		this.promptLabel.Text = "Type the questions, one per line:";
		this.questionsBox.AcceptsReturn = true;
		this.questionsBox.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.questionsBox.Location = new System.Drawing.Point(12, 40);
		this.questionsBox.Multiline = true;
		this.questionsBox.Name = "questionsBox";
		this.questionsBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.questionsBox.Size = new System.Drawing.Size(456, 240);
		this.questionsBox.TabIndex = 1;
		this.okButton.BackColor = System.Drawing.Color.Silver;
		this.okButton.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.okButton.Location = new System.Drawing.Point(248, 294);
		this.okButton.Name = "okButton";
		this.okButton.Size = new System.Drawing.Size(107, 35);
		this.okButton.TabIndex = 2;
		this.okButton.Text = "OK";
		this.okButton.UseVisualStyleBackColor = false;
		this.okButton.Click += new System.EventHandler(this.okButton_Click);
		this.cancelButton.BackColor = System.Drawing.Color.Silver;
		this.cancelButton.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.cancelButton.Location = new System.Drawing.Point(361, 294);
		this.cancelButton.Name = "cancelButton";
		this.cancelButton.Size = new System.Drawing.Size(107, 35);
		this.cancelButton.TabIndex = 3;
		this.cancelButton.Tag = StringResolver.LookupString(1204582739);
		this.cancelButton.Text = StringResolver.LookupString(1204564441);
		this.cancelButton.UseVisualStyleBackColor = false;
		this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
		this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.White;
		this.CancelButton = this.cancelButton;
		this.ClientSize = new System.Drawing.Size(480, 341);
		this.Controls.Add(this.promptLabel);
		this.Controls.Add(this.questionsBox);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.cancelButton);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "TextInputForm";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Questionnaire";
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
