/*
 * Shows a fixed-size dialog with a logo, a version line, a web link and buttons that open files in
 * the application folder or run an extra action. The constructor builds the controls and applies
 * the dark theme. It then fills in the title and the info text from the license label and the
 * assembly's major, minor and build numbers. When OemBranding reports an OEM build, it hides the
 * link, the secondary picture and three buttons. If a product name is also set, that name replaces
 * the license label in both the title and the info text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class MainForm2 : Form
{
	public MainForm2()
	{
		this.InitializeComponent();
		ThemeManager.ApplyDarkTheme(this);
		base.Text = LicenseManager.GetKeyTypeLabel();
		this.logoPictureBox.Image = BoothScreens.GetLogo(true);
		// The secondary picture gets an image only when its file exists in the application folder;
		// otherwise it stays empty but still responds to clicks.
		if (global::System.IO.File.Exists(BoothScreens.AppFolder + StringResolver.LookupString(1204579393)))
		{
			this.secondaryPictureBox.Image = BoothScreens.LoadBitmap(BoothScreens.AppFolder + StringResolver.LookupString(1204579393));
		}
		this.infoLabel.Text = LicenseManager.GetKeyTypeLabel() + StringResolver.LookupString(1204579411) + ThemeManager.GetLocalizedString(408) + StringResolver.LookupString(1204564566) + BoothScreens.AssemblyVersion.Major.ToString() + StringResolver.LookupString(1204563786) + BoothScreens.AssemblyVersion.Minor.ToString() + StringResolver.LookupString(1204563786) + BoothScreens.AssemblyVersion.Build.ToString() + StringResolver.LookupString(1204579422);
		bool condition = OemBranding.IsOemBuild;
		if (condition)
		{
			this.secondaryPictureBox.Hide();
			this.webLinkLabel.Hide();
			this.extraButton.Hide();
			this.secondFileButton.Hide();
			this.firstFileButton.Hide();
			bool condition2 = OemBranding.HasProductName;
			if (condition2)
			{
				base.Text = OemBranding.ProductName;
				// Rebuilt with the product name in place of the license label, and without the
				// closing piece that the default text ends with.
				this.infoLabel.Text = OemBranding.ProductName + StringResolver.LookupString(1204579411) + ThemeManager.GetLocalizedString(408) + StringResolver.LookupString(1204564566) + BoothScreens.AssemblyVersion.Major.ToString() + StringResolver.LookupString(1204563786) + BoothScreens.AssemblyVersion.Minor.ToString() + StringResolver.LookupString(1204563786) + BoothScreens.AssemblyVersion.Build.ToString();
			}
		}
	}

	private void OnCloseClick(object sender, EventArgs e)
	{
		base.Close();
	}

	private void OnFirstFileClick(object sender, EventArgs e)
	{
		global::System.Diagnostics.Process.Start(BoothScreens.AppFolder + StringResolver.LookupString(1204577163));
	}

	private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		// The link label's displayed text is passed straight to Process.Start, so whatever the
		// label shows is what gets opened.
		global::System.Diagnostics.Process.Start(this.webLinkLabel.Text);
	}

	private void OnExtraClick(object sender, EventArgs e)
	{
		BoothScreens.ccf();
	}

	private void OnSecondFileClick(object sender, EventArgs e)
	{
		global::System.Diagnostics.Process.Start(BoothScreens.AppFolder + StringResolver.LookupString(1204577181));
	}

	private void OnSecondaryPictureClick(object sender, EventArgs e)
	{
		BoothScreens.OpenWebPage(StringResolver.LookupString(1204577268));
	}

	private void OnLogoClick(object sender, EventArgs e)
	{
		BoothScreens.OpenWebPage(string.Empty);
	}

	protected override void Dispose(bool disposing)
	{
		// components is not assigned anywhere in InitializeComponent, so this null check keeps
		// disposal from failing.
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(MainForm2));
		this.closeButton = new Button();
		this.infoLabel = new Label();
		this.firstFileButton = new Button();
		this.webLinkLabel = new LinkLabel();
		this.secondaryPictureBox = new PictureBox();
		this.logoPictureBox = new PictureBox();
		this.extraButton = new Button();
		this.secondFileButton = new Button();
		((ISupportInitialize)this.secondaryPictureBox).BeginInit();
		((ISupportInitialize)this.logoPictureBox).BeginInit();
		base.SuspendLayout();
		this.closeButton.BackColor = Color.Silver;
		this.closeButton.Cursor = Cursors.Default;
		this.closeButton.FlatAppearance.BorderSize = 0;
		this.closeButton.FlatStyle = FlatStyle.Flat;
		this.closeButton.Font = new Font(StringResolver.LookupString(1204577216), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.closeButton.ForeColor = Color.Black;
		this.closeButton.Location = new Point(449, 285);
		this.closeButton.Name = StringResolver.LookupString(1204567612);
		this.closeButton.Size = new Size(117, 35);
		this.closeButton.TabIndex = 0;
		this.closeButton.Tag = StringResolver.LookupString(1204577231);
		this.closeButton.UseVisualStyleBackColor = false;
		this.closeButton.Click += this.OnCloseClick;
		this.infoLabel.BackColor = Color.Transparent;
		this.infoLabel.Font = new Font(StringResolver.LookupString(1204577216), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.infoLabel.ForeColor = Color.Black;
		this.infoLabel.Location = new Point(148, 15);
		this.infoLabel.Name = StringResolver.LookupString(1204567638);
		this.infoLabel.Size = new Size(465, 138);
		this.infoLabel.TabIndex = 1;
		this.infoLabel.Tag = StringResolver.LookupString(1204577241);
		this.firstFileButton.BackColor = Color.Silver;
		this.firstFileButton.Cursor = Cursors.Default;
		this.firstFileButton.FlatAppearance.BorderSize = 0;
		this.firstFileButton.FlatStyle = FlatStyle.Flat;
		this.firstFileButton.Font = new Font(StringResolver.LookupString(1204577216), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.firstFileButton.ForeColor = Color.Black;
		this.firstFileButton.Location = new Point(226, 285);
		this.firstFileButton.Name = StringResolver.LookupString(1204567659);
		this.firstFileButton.Size = new Size(129, 35);
		this.firstFileButton.TabIndex = 4;
		this.firstFileButton.Tag = StringResolver.LookupString(1204577059);
		this.firstFileButton.Text = StringResolver.LookupString(1204577069);
		this.firstFileButton.UseVisualStyleBackColor = false;
		this.firstFileButton.Click += this.OnFirstFileClick;
		this.webLinkLabel.AutoSize = true;
		this.webLinkLabel.Cursor = Cursors.Default;
		this.webLinkLabel.Font = new Font(StringResolver.LookupString(1204577024), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.webLinkLabel.ForeColor = Color.Black;
		this.webLinkLabel.LinkColor = Color.FromArgb(0, 122, 204);
		this.webLinkLabel.Location = new Point(149, 167);
		this.webLinkLabel.Name = StringResolver.LookupString(1204577051);
		this.webLinkLabel.Size = new Size(253, 20);
		this.webLinkLabel.TabIndex = 5;
		this.webLinkLabel.TabStop = true;
		this.webLinkLabel.Text = StringResolver.LookupString(1204577132);
		this.webLinkLabel.LinkClicked += this.OnLinkClicked;
		this.secondaryPictureBox.Cursor = Cursors.Hand;
		this.secondaryPictureBox.Location = new Point(14, 136);
		this.secondaryPictureBox.Name = StringResolver.LookupString(1204577109);
		this.secondaryPictureBox.Size = new Size(117, 62);
		this.secondaryPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
		this.secondaryPictureBox.TabIndex = 150;
		this.secondaryPictureBox.TabStop = false;
		this.secondaryPictureBox.Click += this.OnSecondaryPictureClick;
		this.logoPictureBox.Cursor = Cursors.Hand;
		this.logoPictureBox.Location = new Point(14, 15);
		this.logoPictureBox.Name = StringResolver.LookupString(1204576935);
		this.logoPictureBox.Size = new Size(117, 115);
		this.logoPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
		this.logoPictureBox.TabIndex = 149;
		this.logoPictureBox.TabStop = false;
		this.logoPictureBox.Click += this.OnLogoClick;
		this.extraButton.BackColor = Color.Silver;
		this.extraButton.Cursor = Cursors.Default;
		this.extraButton.FlatAppearance.BorderSize = 0;
		this.extraButton.FlatStyle = FlatStyle.Flat;
		this.extraButton.Font = new Font(StringResolver.LookupString(1204577216), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.extraButton.ForeColor = Color.Black;
		this.extraButton.Location = new Point(14, 214);
		this.extraButton.Name = StringResolver.LookupString(1204576953);
		this.extraButton.Size = new Size(117, 52);
		this.extraButton.TabIndex = 152;
		this.extraButton.Tag = StringResolver.LookupString(1204552496);
		this.extraButton.Text = StringResolver.LookupString(1204576903);
		this.extraButton.UseVisualStyleBackColor = false;
		this.extraButton.Click += this.OnExtraClick;
		this.secondFileButton.BackColor = Color.Silver;
		this.secondFileButton.Cursor = Cursors.Default;
		this.secondFileButton.FlatAppearance.BorderSize = 0;
		this.secondFileButton.FlatStyle = FlatStyle.Flat;
		this.secondFileButton.Font = new Font(StringResolver.LookupString(1204577216), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.secondFileButton.ForeColor = Color.Black;
		this.secondFileButton.Location = new Point(14, 285);
		this.secondFileButton.Name = StringResolver.LookupString(1204567534);
		this.secondFileButton.Size = new Size(117, 35);
		this.secondFileButton.TabIndex = 154;
		this.secondFileButton.Tag = StringResolver.LookupString(1204576926);
		this.secondFileButton.Text = StringResolver.LookupString(1204577000);
		this.secondFileButton.UseVisualStyleBackColor = false;
		this.secondFileButton.Click += this.OnSecondFileClick;
		base.AcceptButton = this.closeButton;
		base.AutoScaleDimensions = new SizeF(96f, 96f);
		base.AutoScaleMode = AutoScaleMode.Dpi;
		base.BackColor = Color.White;
		base.ClientSize = new Size(630, 332);
		base.Controls.Add(this.secondFileButton);
		base.Controls.Add(this.extraButton);
		base.Controls.Add(this.logoPictureBox);
		base.Controls.Add(this.webLinkLabel);
		base.Controls.Add(this.firstFileButton);
		base.Controls.Add(this.infoLabel);
		base.Controls.Add(this.closeButton);
		base.Controls.Add(this.secondaryPictureBox);
		base.Font = new Font(StringResolver.LookupString(1204577216), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
		base.ForeColor = Color.Black;
		base.FormBorderStyle = FormBorderStyle.FixedSingle;
		base.Icon = (Icon)componentResourceManager.GetObject(StringResolver.LookupString(1204577014));
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = StringResolver.LookupString(1204576967);
		base.StartPosition = FormStartPosition.CenterScreen;
		((ISupportInitialize)this.secondaryPictureBox).EndInit();
		((ISupportInitialize)this.logoPictureBox).EndInit();
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	private IContainer components;

	private Button closeButton;

	private Label infoLabel;

	private Button firstFileButton;

	private LinkLabel webLinkLabel;

	private PictureBox logoPictureBox;

	private PictureBox secondaryPictureBox;

	private Button extraButton;

	private Button secondFileButton;
}
