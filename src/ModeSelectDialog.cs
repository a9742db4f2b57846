using System;
using System.ComponentModel;
using System.Windows.Forms;

// First run: the user picks the program's language (ThemeManager.CurrentMode 0..3), saved with SaveMode.
public sealed class ModeSelectDialog : Form
{
	private IContainer components;

	private ComboBox languageBox;

	private Button okButton;

	public ModeSelectDialog()
	{
		this.InitializeComponent();
		ThemeManager.ApplyDarkTheme(this);
		this.languageBox.Items.Add(ThemeManager.GetLocalizedString(30000));
		this.languageBox.Items.Add(ThemeManager.GetLocalizedString(30003));
		this.languageBox.Items.Add(ThemeManager.GetLocalizedString(30001));
		this.languageBox.Items.Add(ThemeManager.GetLocalizedString(30002));
		if (ThemeManager.CurrentMode >= 0 && ThemeManager.CurrentMode < this.languageBox.Items.Count)
		{
			this.languageBox.SelectedIndex = ThemeManager.CurrentMode;
		}
		else
		{
			this.languageBox.SelectedIndex = 0;
		}
	}

	private void okButton_Click(object sender, EventArgs e)
	{
		ThemeManager.SaveMode(this.languageBox.SelectedIndex);
		this.DialogResult = DialogResult.OK;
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
		this.languageBox = new System.Windows.Forms.ComboBox();
		this.okButton = new System.Windows.Forms.Button();
		this.SuspendLayout();
		this.languageBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.languageBox.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.languageBox.Location = new System.Drawing.Point(12, 16);
		this.languageBox.Name = "languageBox";
		this.languageBox.Size = new System.Drawing.Size(260, 24);
		this.languageBox.TabIndex = 0;
		this.okButton.BackColor = System.Drawing.Color.Silver;
		this.okButton.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.okButton.Location = new System.Drawing.Point(165, 56);
		this.okButton.Name = "okButton";
		this.okButton.Size = new System.Drawing.Size(107, 35);
		this.okButton.TabIndex = 1;
		this.okButton.Text = "OK";
		this.okButton.UseVisualStyleBackColor = false;
		this.okButton.Click += new System.EventHandler(this.okButton_Click);
		this.AcceptButton = this.okButton;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.White;
		this.ClientSize = new System.Drawing.Size(284, 103);
		this.ControlBox = false;
		this.Controls.Add(this.languageBox);
		this.Controls.Add(this.okButton);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "ModeSelectDialog";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = Application.ProductName;
		this.TopMost = true;
		this.ResumeLayout(false);
	}
}
