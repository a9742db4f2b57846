/*
 * Modal WinForms dialog that either saves a package named after BoothScreens.EventFile or opens an
 * existing one. It reports the choice through shared BoothScreens state instead of a dialog
 * result. The constructor resets StartupAction to 0 and loads the checkboxes and format radios
 * from the stored settings. Export and Open set PackagePath and StartupAction to 1 or 2 before
 * closing, while Cancel closes with 0 left in place. Checkbox changes are written back to
 * BoothScreens as soon as they happen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;

public sealed class ExportDialog : Form
{
	
	private IContainer components;
	
	private Button exportButton;
	
	private Button cancelButton;
	
	private Button openButton;
	
	private Label fileLabel;
	
	private CheckBox optionCheckBox;
	
	private GroupBox exportGroupBox;
	
	private Label formatLabel;
	
	private RadioButton thirdFormatRadioButton;
	
	private RadioButton secondFormatRadioButton;
	
	private RadioButton firstFormatRadioButton;
	
	private ToolTip toolTip;
	
	private CheckBox confirmCheckBox;
	
	private PictureBox logoPictureBox;
	
	private Label infoLabel;
	public ExportDialog()
	{
		this.InitializeComponent();
        BoothScreens.StartupAction = 0;
		ThemeManager.ApplyDarkTheme((System.Windows.Forms.Form)this);
		this.fileLabel.Text = ThemeManager.GetLocalizedString(5) + Path.GetFileNameWithoutExtension(BoothScreens.EventFile);
		this.toolTip.SetToolTip((Control)this.fileLabel, BoothScreens.EventFile);
		// This check passes false and then true, unlike the check on export; when it fails, only
		// the button's text colour changes.
		if (!BoothScreens.IsLicensedFor(3, false, true))
		{
			this.exportButton.ForeColor = ThemeManager.GetTextColor();
		}
		this.optionCheckBox.Checked = BoothScreens.ExportOptionChecked;
		this.confirmCheckBox.Checked = BoothScreens.ExportConfirmed;
        // A stored value outside 0–2 leaves every radio unchecked, so a later export falls into
        // the else branch and stores 2.
        switch (BoothScreens.ExportFormat)
		{
    		case 0:
	    		this.firstFormatRadioButton.Checked = true;
		    	return;
		    case 1:
			    this.secondFormatRadioButton.Checked = true;
			    return;
            case 2:
			    this.thirdFormatRadioButton.Checked = true;
			    return;
		    default:
			    return;
		}
	}
    private void CancelButton_Click(object sender, global::System.EventArgs e)
	{
		this.Close();
	}
	private void ExportButton_Click(object sender, global::System.EventArgs e)
	{
		// Nothing happens when the licence check fails. An unchecked confirm box shows message 97
		// and stops before any file dialog opens.
		if (BoothScreens.IsLicensedFor(3, true, false))
		{
			if (!this.confirmCheckBox.Checked)
			{
				Dialogs2.ShowMessage(ThemeManager.GetLocalizedString(97), false, false, false);
				return;
			}
			BoothScreens.PackagePath = BoothScreens.ShowSaveFileDialog(BoothScreens.ExportFolder, Path.GetFileNameWithoutExtension(BoothScreens.EventFile), BoothScreens.ExportFileFilter);
			// An empty path means the save dialog gave no file, so the dialog stays open and
			// StartupAction stays 0.
			if (BoothScreens.PackagePath != string.Empty)
			{
				// The format radios are hidden in the layout, yet their checked state still
				// decides the stored ExportFormat.
				if (this.firstFormatRadioButton.Checked)
				{
                    BoothScreens.ExportFormat = 0;
				}
				else if (this.secondFormatRadioButton.Checked)
				{
                    BoothScreens.ExportFormat = 1;
				}
				else
				{
                    BoothScreens.ExportFormat = 2;
				}
                BoothScreens.StartupAction = 1;
				this.Close();
			}
		}
	}
	private void OptionCheckBox_CheckedChanged(object sender, global::System.EventArgs e)
	{
		BoothScreens.ExportOptionChecked = this.optionCheckBox.Checked;
	}
	private void OpenButton_Click(object sender, global::System.EventArgs e)
	{
		string folder = BoothScreens.ExportFolder;
		string[] files = BoothScreens.ShowOpenFileDialog(ref folder, BoothScreens.ExportFileFilter, false);
		// A null result leaves the dialog open; otherwise only the first selected file is used.
		if (files != null)
		{
			BoothScreens.PackagePath = files[0];
            BoothScreens.StartupAction = 2;
			this.Close();
		}
	}
	private void ConfirmCheckBox_CheckedChanged(object sender, global::System.EventArgs e)
	{
		BoothScreens.ExportConfirmed = this.confirmCheckBox.Checked;
	}
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
	/// <summary>
	/// Builds the controls in designer style, with names, tags and captions resolved through
	/// StringResolver. Binding CancelButton lets Escape trigger CancelButton_Click.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(ExportDialog));
		this.exportButton = new global::System.Windows.Forms.Button();
		this.cancelButton = new global::System.Windows.Forms.Button();
		this.openButton = new global::System.Windows.Forms.Button();
		this.fileLabel = new global::System.Windows.Forms.Label();
		this.optionCheckBox = new global::System.Windows.Forms.CheckBox();
		this.exportGroupBox = new global::System.Windows.Forms.GroupBox();
		this.infoLabel = new global::System.Windows.Forms.Label();
		this.confirmCheckBox = new global::System.Windows.Forms.CheckBox();
		this.thirdFormatRadioButton = new global::System.Windows.Forms.RadioButton();
		this.secondFormatRadioButton = new global::System.Windows.Forms.RadioButton();
		this.firstFormatRadioButton = new global::System.Windows.Forms.RadioButton();
		this.formatLabel = new global::System.Windows.Forms.Label();
		this.toolTip = new global::System.Windows.Forms.ToolTip(this.components);
		this.logoPictureBox = new global::System.Windows.Forms.PictureBox();
		this.exportGroupBox.SuspendLayout();
		((global::System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
		this.SuspendLayout();
		this.exportButton.BackColor = global::System.Drawing.Color.Silver;
		this.exportButton.Cursor = global::System.Windows.Forms.Cursors.Default;
		this.exportButton.FlatAppearance.BorderSize = 0;
		this.exportButton.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
		this.exportButton.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
		this.exportButton.ForeColor = global::System.Drawing.Color.Black;
		this.exportButton.Location = new System.Drawing.Point(374, 53);
		this.exportButton.Name = StringResolver.LookupString(1204567459);
		this.exportButton.Size = new System.Drawing.Size(140, 36);
		this.exportButton.TabIndex = 153;
		this.exportButton.Tag = StringResolver.LookupString(1204583425);
		this.exportButton.Text = StringResolver.LookupString(1204616980);
		this.exportButton.UseVisualStyleBackColor = false;
		this.exportButton.Click += new System.EventHandler(ExportButton_Click);
		this.cancelButton.BackColor = global::System.Drawing.Color.Silver;
		this.cancelButton.Cursor = global::System.Windows.Forms.Cursors.Default;
		this.cancelButton.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
		this.cancelButton.FlatAppearance.BorderSize = 0;
		this.cancelButton.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
		this.cancelButton.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
		this.cancelButton.ForeColor = global::System.Drawing.Color.Black;
		this.cancelButton.Location = new System.Drawing.Point(391, 332);
		this.cancelButton.Name = StringResolver.LookupString(1204567612);
		this.cancelButton.Size = new System.Drawing.Size(140, 36);
		this.cancelButton.TabIndex = 154;
		this.cancelButton.Tag = StringResolver.LookupString(1204582739);
		this.cancelButton.Text = StringResolver.LookupString(1204564441);
		this.cancelButton.UseVisualStyleBackColor = false;
		this.cancelButton.Click += new System.EventHandler(CancelButton_Click);
		this.openButton.BackColor = global::System.Drawing.Color.Silver;
		this.openButton.Cursor = global::System.Windows.Forms.Cursors.Default;
		this.openButton.FlatAppearance.BorderSize = 0;
		this.openButton.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
		this.openButton.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
		this.openButton.ForeColor = global::System.Drawing.Color.Black;
		this.openButton.Location = new System.Drawing.Point(391, 25);
		this.openButton.Name = StringResolver.LookupString(1204567659);
		this.openButton.Size = new System.Drawing.Size(140, 36);
		this.openButton.TabIndex = 157;
		this.openButton.Tag = StringResolver.LookupString(1204617057);
		this.openButton.Text = StringResolver.LookupString(1204617066);
		this.openButton.UseVisualStyleBackColor = false;
		this.openButton.Click += new System.EventHandler(OpenButton_Click);
		this.fileLabel.BackColor = global::System.Drawing.Color.Transparent;
		this.fileLabel.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
		this.fileLabel.ForeColor = global::System.Drawing.Color.Black;
		this.fileLabel.Location = new System.Drawing.Point(23, 28);
		this.fileLabel.Name = StringResolver.LookupString(1204559463);
		this.fileLabel.Size = new System.Drawing.Size(751, 17);
		this.fileLabel.TabIndex = 158;
		this.fileLabel.UseMnemonic = false;
		this.optionCheckBox.AutoSize = true;
		this.optionCheckBox.BackColor = global::System.Drawing.Color.Transparent;
		this.optionCheckBox.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
		this.optionCheckBox.ForeColor = global::System.Drawing.Color.Black;
		this.optionCheckBox.Location = new System.Drawing.Point(579, 60);
		this.optionCheckBox.Margin = new global::System.Windows.Forms.Padding(2);
		this.optionCheckBox.Name = StringResolver.LookupString(1204564370);
		this.optionCheckBox.Size = new System.Drawing.Size(156, 21);
		this.optionCheckBox.TabIndex = 174;
		this.optionCheckBox.Tag = StringResolver.LookupString(1204617024);
		this.optionCheckBox.Text = StringResolver.LookupString(1204617033);
		this.optionCheckBox.UseVisualStyleBackColor = false;
		this.optionCheckBox.Visible = false;
		this.optionCheckBox.CheckedChanged += new System.EventHandler(OptionCheckBox_CheckedChanged);
		this.exportGroupBox.BackColor = global::System.Drawing.Color.Transparent;
		this.exportGroupBox.Controls.Add(this.infoLabel);
		this.exportGroupBox.Controls.Add(this.confirmCheckBox);
		this.exportGroupBox.Controls.Add(this.exportButton);
		this.exportGroupBox.Controls.Add(this.optionCheckBox);
		this.exportGroupBox.Controls.Add(this.fileLabel);
		this.exportGroupBox.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
		this.exportGroupBox.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
		this.exportGroupBox.ForeColor = global::System.Drawing.Color.Black;
		this.exportGroupBox.Location = new System.Drawing.Point(16, 90);
		this.exportGroupBox.Name = StringResolver.LookupString(1204567429);
		this.exportGroupBox.Size = new System.Drawing.Size(864, 228);
		this.exportGroupBox.TabIndex = 176;
		this.exportGroupBox.TabStop = false;
		this.exportGroupBox.Tag = StringResolver.LookupString(1204567996);
		this.exportGroupBox.Text = StringResolver.LookupString(1204616870);
		this.infoLabel.BackColor = global::System.Drawing.Color.Transparent;
		this.infoLabel.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
		this.infoLabel.ForeColor = global::System.Drawing.Color.Black;
		this.infoLabel.Location = new System.Drawing.Point(7, 123);
		this.infoLabel.Name = StringResolver.LookupString(1204556634);
		this.infoLabel.Size = new System.Drawing.Size(850, 102);
		this.infoLabel.TabIndex = 177;
		this.infoLabel.Tag = StringResolver.LookupString(1204616891);
		this.infoLabel.Text = componentResourceManager.GetString(StringResolver.LookupString(1204616836));
		this.confirmCheckBox.AutoSize = true;
		this.confirmCheckBox.BackColor = global::System.Drawing.Color.Transparent;
		this.confirmCheckBox.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
		this.confirmCheckBox.ForeColor = global::System.Drawing.Color.Black;
		this.confirmCheckBox.Location = new System.Drawing.Point(10, 91);
		this.confirmCheckBox.Margin = new global::System.Windows.Forms.Padding(2);
		this.confirmCheckBox.Name = StringResolver.LookupString(1204589968);
		this.confirmCheckBox.Size = new System.Drawing.Size(166, 21);
		this.confirmCheckBox.TabIndex = 175;
		this.confirmCheckBox.Tag = StringResolver.LookupString(1204616854);
		this.confirmCheckBox.Text = StringResolver.LookupString(1204616863);
		this.confirmCheckBox.TextAlign = global::System.Drawing.ContentAlignment.TopLeft;
		this.confirmCheckBox.UseVisualStyleBackColor = false;
		this.confirmCheckBox.CheckedChanged += new System.EventHandler(ConfirmCheckBox_CheckedChanged);
		this.thirdFormatRadioButton.AutoSize = true;
		this.thirdFormatRadioButton.BackColor = global::System.Drawing.Color.Transparent;
		this.thirdFormatRadioButton.Font = new System.Drawing.Font(StringResolver.LookupString(1204577024), 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
		this.thirdFormatRadioButton.ForeColor = global::System.Drawing.Color.Black;
		this.thirdFormatRadioButton.Location = new System.Drawing.Point(582, 365);
		this.thirdFormatRadioButton.Name = StringResolver.LookupString(1204577747);
		this.thirdFormatRadioButton.Size = new System.Drawing.Size(144, 17);
		this.thirdFormatRadioButton.TabIndex = 179;
		this.thirdFormatRadioButton.Tag = StringResolver.LookupString(1204616959);
		this.thirdFormatRadioButton.Text = StringResolver.LookupString(1204616904);
		this.thirdFormatRadioButton.UseVisualStyleBackColor = false;
		this.thirdFormatRadioButton.Visible = false;
		this.secondFormatRadioButton.AutoSize = true;
		this.secondFormatRadioButton.BackColor = global::System.Drawing.Color.Transparent;
		this.secondFormatRadioButton.Font = new System.Drawing.Font(StringResolver.LookupString(1204577024), 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
		this.secondFormatRadioButton.ForeColor = global::System.Drawing.Color.Black;
		this.secondFormatRadioButton.Location = new System.Drawing.Point(623, 340);
		this.secondFormatRadioButton.Name = StringResolver.LookupString(1204577766);
		this.secondFormatRadioButton.Size = new System.Drawing.Size(125, 17);
		this.secondFormatRadioButton.TabIndex = 178;
		this.secondFormatRadioButton.Tag = StringResolver.LookupString(1204616740);
		this.secondFormatRadioButton.Text = StringResolver.LookupString(1204616749);
		this.secondFormatRadioButton.UseVisualStyleBackColor = false;
		this.secondFormatRadioButton.Visible = false;
		this.firstFormatRadioButton.AutoSize = true;
		this.firstFormatRadioButton.BackColor = global::System.Drawing.Color.Transparent;
		this.firstFormatRadioButton.Font = new System.Drawing.Font(StringResolver.LookupString(1204577024), 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
		this.firstFormatRadioButton.ForeColor = global::System.Drawing.Color.Black;
		this.firstFormatRadioButton.Location = new System.Drawing.Point(566, 338);
		this.firstFormatRadioButton.Name = StringResolver.LookupString(1204616711);
		this.firstFormatRadioButton.Size = new System.Drawing.Size(39, 17);
		this.firstFormatRadioButton.TabIndex = 177;
		this.firstFormatRadioButton.Tag = StringResolver.LookupString(1204616730);
		this.firstFormatRadioButton.Text = StringResolver.LookupString(1204589597);
		this.firstFormatRadioButton.UseVisualStyleBackColor = false;
		this.firstFormatRadioButton.Visible = false;
		this.formatLabel.AutoSize = true;
		this.formatLabel.BackColor = global::System.Drawing.Color.Transparent;
		this.formatLabel.Font = new System.Drawing.Font(StringResolver.LookupString(1204577024), 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
		this.formatLabel.ForeColor = global::System.Drawing.Color.Black;
		this.formatLabel.Location = new System.Drawing.Point(562, 322);
		this.formatLabel.Name = StringResolver.LookupString(1204567638);
		this.formatLabel.Size = new System.Drawing.Size(85, 13);
		this.formatLabel.TabIndex = 176;
		this.formatLabel.Tag = StringResolver.LookupString(1204616804);
		this.formatLabel.Text = StringResolver.LookupString(1204616813);
		this.formatLabel.Visible = false;
		this.toolTip.ShowAlways = true;
		this.logoPictureBox.BackColor = global::System.Drawing.Color.Transparent;
		this.logoPictureBox.Image = ImageResources.GetImageBitmap();
		this.logoPictureBox.Location = new System.Drawing.Point(16, 5);
		this.logoPictureBox.Name = StringResolver.LookupString(1204576935);
		this.logoPictureBox.Size = new System.Drawing.Size(70, 70);
		this.logoPictureBox.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.Zoom;
		this.logoPictureBox.TabIndex = 180;
		this.logoPictureBox.TabStop = false;
		base.AutoScaleDimensions = new global::System.Drawing.SizeF(96f, 96f);
		base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
		this.BackColor = global::System.Drawing.Color.White;
		base.CancelButton = this.cancelButton;
		base.ClientSize = new global::System.Drawing.Size(895, 387);
		base.Controls.Add(this.logoPictureBox);
		base.Controls.Add(this.thirdFormatRadioButton);
		base.Controls.Add(this.exportGroupBox);
		base.Controls.Add(this.secondFormatRadioButton);
		base.Controls.Add(this.firstFormatRadioButton);
		base.Controls.Add(this.openButton);
		base.Controls.Add(this.cancelButton);
		base.Controls.Add(this.formatLabel);
		this.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
		base.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
		base.Icon = (global::System.Drawing.Icon)componentResourceManager.GetObject(StringResolver.LookupString(1204577014));
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = StringResolver.LookupString(1204616770);
		base.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Tag = StringResolver.LookupString(1204616787);
		this.Text = StringResolver.LookupString(1204616796);
		this.exportGroupBox.ResumeLayout(false);
		this.exportGroupBox.PerformLayout();
		((global::System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
