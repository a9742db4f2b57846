using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

// Asks for one text (BoothScreens.ShowInputDialog): a title, a prompt, the text box and OK / Cancel.
// The text typed is in EnteredText after OK.
public sealed class InputDialog : Form
{
	public string EnteredText;

	private IContainer components;

	private Label promptLabel;

	private TextBox valueBox;

	private Button okButton;

	private Button cancelButton;

	// maxLength 0: no limit. singleLine: one line, Enter is OK (else several lines). masked: the text is hidden.
	public InputDialog(string title, string prompt, int maxLength, string value, bool singleLine, bool masked)
	{
		this.InitializeComponent();
		ThemeManager.ApplyDarkTheme(this);
		this.Text = title;
		this.promptLabel.Text = prompt;
		if (maxLength > 0)
		{
			this.valueBox.MaxLength = maxLength;
		}
		if (!singleLine)
		{
			this.valueBox.Multiline = true;
			this.valueBox.AcceptsReturn = true;
			this.valueBox.ScrollBars = ScrollBars.Vertical;
			this.valueBox.Height = 120;
			this.okButton.Top += 98;
			this.cancelButton.Top += 98;
			this.ClientSize = new Size(this.ClientSize.Width, this.ClientSize.Height + 98);
			this.AcceptButton = null;
		}
		this.valueBox.UseSystemPasswordChar = masked;
		this.valueBox.Text = value ?? string.Empty;
		this.EnteredText = this.valueBox.Text;
	}

	private void okButton_Click(object sender, EventArgs e)
	{
		this.EnteredText = this.valueBox.Text;
		this.DialogResult = DialogResult.OK;
		this.Close();
	}

	private void cancelButton_Click(object sender, EventArgs e)
	{
		this.DialogResult = DialogResult.Cancel;
		this.Close();
	}

	private void InputDialog_Shown(object sender, EventArgs e)
	{
		this.valueBox.Focus();
		this.valueBox.SelectAll();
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
		this.valueBox = new System.Windows.Forms.TextBox();
		this.okButton = new System.Windows.Forms.Button();
		this.cancelButton = new System.Windows.Forms.Button();
		this.SuspendLayout();
		this.promptLabel.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.promptLabel.Location = new System.Drawing.Point(12, 12);
		this.promptLabel.Name = "promptLabel";
		this.promptLabel.Size = new System.Drawing.Size(396, 40);
		this.promptLabel.TabIndex = 0;
		this.valueBox.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.valueBox.Location = new System.Drawing.Point(12, 58);
		this.valueBox.Name = "valueBox";
		this.valueBox.Size = new System.Drawing.Size(396, 22);
		this.valueBox.TabIndex = 1;
		this.okButton.BackColor = System.Drawing.Color.Silver;
		this.okButton.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.okButton.Location = new System.Drawing.Point(188, 96);
		this.okButton.Name = "okButton";
		this.okButton.Size = new System.Drawing.Size(107, 35);
		this.okButton.TabIndex = 2;
		this.okButton.Text = "OK";
		this.okButton.UseVisualStyleBackColor = false;
		this.okButton.Click += new System.EventHandler(this.okButton_Click);
		this.cancelButton.BackColor = System.Drawing.Color.Silver;
		this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancelButton.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.cancelButton.Location = new System.Drawing.Point(301, 96);
		this.cancelButton.Name = "cancelButton";
		this.cancelButton.Size = new System.Drawing.Size(107, 35);
		this.cancelButton.TabIndex = 3;
		this.cancelButton.Tag = StringResolver.LookupString(1204582739);
		this.cancelButton.Text = StringResolver.LookupString(1204564441);
		this.cancelButton.UseVisualStyleBackColor = false;
		this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
		this.AcceptButton = this.okButton;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.White;
		this.CancelButton = this.cancelButton;
		this.ClientSize = new System.Drawing.Size(420, 143);
		this.Controls.Add(this.promptLabel);
		this.Controls.Add(this.valueBox);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.cancelButton);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "InputDialog";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.TopMost = true;
		this.Shown += new System.EventHandler(this.InputDialog_Shown);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
