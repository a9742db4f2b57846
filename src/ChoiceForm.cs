/*
 * Shows a dialog where the user picks one application mode, by its radio button or by the picture
 * beside it. Each pick goes through SelectMode, which clears every BoothScreens feature flag, sets
 * the flags that mode needs, stores the mode in the static CurrentState and enables OK. Some modes
 * are gated by BoothScreens.IsLicensedFor and greyed out when unlicensed. The caller reads
 * CurrentState after the dialog closes, and it is None after construction or Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class ChoiceForm : Form
{
	/// <summary>
	/// Static so the caller can still read the chosen mode after the form has closed; it stays None
	/// until a mode is picked.
	/// </summary>
	public static AppMode CurrentState;

	private IContainer components;

	private PictureBox logoPictureBox;

	private Button cancelButton;

	private PictureBox option1Picture;

	private PictureBox option2Picture;

	private PictureBox option3Picture;

	private PictureBox option8Picture;

	private PictureBox option7Picture;

	private PictureBox option4Picture;

	private PictureBox option5AltPicture;

	private PictureBox option5Picture;

	private Button okButton;

	private RadioButton option1Radio;

	private RadioButton option2Radio;

	private RadioButton option3Radio;

	private RadioButton option5Radio;

	private RadioButton option8Radio;

	private RadioButton option7Radio;

	private RadioButton option4Radio;

	private RadioButton option6Radio;

	private PictureBox option6Picture;

	private RadioButton option9Radio;

	private PictureBox option9Picture;

	public ChoiceForm()
	{
		InitializeComponent();
		ThemeManager.ApplyDarkTheme(this);
		// In the dark theme every option picture, but not the logo, gets a DimGray background
		// through one chained assignment.
		if (ThemeManager.IsDarkTheme)
		{
			PictureBox pictureBox = option1Picture;
			PictureBox pictureBox2 = option2Picture;
			PictureBox pictureBox3 = option3Picture;
			PictureBox pictureBox4 = option8Picture;
			PictureBox pictureBox5 = option7Picture;
			PictureBox pictureBox6 = option4Picture;
			PictureBox pictureBox7 = option5AltPicture;
			PictureBox pictureBox8 = option5Picture;
			option6Picture.BackColor = (option9Picture.BackColor = Color.DimGray);
			Color backColor = (pictureBox8.BackColor = option6Picture.BackColor);
			Color backColor2 = (pictureBox7.BackColor = backColor);
			Color backColor3 = (pictureBox6.BackColor = backColor2);
			Color backColor4 = (pictureBox5.BackColor = backColor3);
			Color backColor5 = (pictureBox4.BackColor = backColor4);
			Color backColor6 = (pictureBox3.BackColor = backColor5);
			Color backColor7 = (pictureBox2.BackColor = backColor6);
			pictureBox.BackColor = backColor7;
		}
		// Greys out the option4, option6 and option9 labels when level 3 is not licensed; their
		// click handlers test the licence again, with level 2 for option4 and option9 and level 3
		// for option6.
		if (!BoothScreens.IsLicensedFor(3, false, true))
		{
			RadioButton radioButton = option4Radio;
			RadioButton radioButton2 = option6Radio;
			Color color = (option9Radio.ForeColor = Color.DimGray);
			Color color3 = (radioButton2.ForeColor = color);
			radioButton.ForeColor = color3;
		}
		logoPictureBox.Image = BoothScreens.GetLogo(true);
		// Reset so that a mode left from an earlier showing of the form is not reused.
		CurrentState = AppMode.None;
	}

	/// <summary>
	/// The Cancel button's DialogResult is OK, so callers tell a cancel apart by CurrentState being
	/// None, not by the dialog result.
	/// </summary>
	private void cancelButton_Click(object sender, EventArgs e)
	{
		CurrentState = AppMode.None;
	}

	private void SelectMode(AppMode mode)
	{
		// The two chained statements clear all five flags: Audio, Gifs, Messages, Photos and
		// Videos. Standard, Tablet and None have no case, so they leave all five false, while
		// Simple sets both Photos and Videos.
		bool flag2 = (BoothScreens.AudioEnabled = (BoothScreens.GifsEnabled = (BoothScreens.MessagesEnabled = (BoothScreens.PhotosEnabled = false))));
		BoothScreens.GifsEnabled = flag2;
		BoothScreens.VideosEnabled = flag2;
		BoothScreens.PhotosEnabled = flag2;
		CurrentState = mode;
		switch (CurrentState)
		{
		case AppMode.Portrait:
			BoothScreens.PhotosEnabled = true;
			break;
		case AppMode.Video:
			BoothScreens.VideosEnabled = true;
			break;
		case AppMode.Template:
			BoothScreens.MessagesEnabled = true;
			break;
		case AppMode.Simple:
			BoothScreens.PhotosEnabled = (BoothScreens.VideosEnabled = true);
			break;
		case AppMode.Kiosk:
			BoothScreens.VideosEnabled = true;
			break;
		case AppMode.Questionnaire:
			BoothScreens.AudioEnabled = true;
			break;
		case AppMode.Vote:
			BoothScreens.GifsEnabled = true;
			break;
		}
		// OK starts disabled, so it only becomes usable once a mode has been chosen.
		okButton.Enabled = true;
	}

	private void option1Radio_Click(object sender, EventArgs e)
	{
		SelectMode(AppMode.Standard);
	}

	private void option2Radio_Click(object sender, EventArgs e)
	{
		SelectMode(AppMode.Portrait);
	}

	private void option3Radio_Click(object sender, EventArgs e)
	{
		SelectMode(AppMode.Video);
	}

	private void option5Radio_Click(object sender, EventArgs e)
	{
		SelectMode(AppMode.Simple);
	}

	private void option8Radio_Click(object sender, EventArgs e)
	{
		SelectMode(AppMode.Vote);
	}

	private void option7Radio_Click(object sender, EventArgs e)
	{
		SelectMode(AppMode.Questionnaire);
	}

	/// <summary>
	/// When unlicensed, the radio can still show as checked through its default AutoCheck, but
	/// CurrentState and the flags keep their previous values.
	/// </summary>
	private void option4Radio_Click(object sender, EventArgs e)
	{
		if (BoothScreens.IsLicensedFor(2, true, true))
		{
			SelectMode(AppMode.Template);
		}
	}

	private void option6Radio_Click(object sender, EventArgs e)
	{
		if (BoothScreens.IsLicensedFor(3, true, true))
		{
			SelectMode(AppMode.Kiosk);
		}
	}

	/// <summary>
	/// Setting Checked does not raise Click, so the radio handler is called directly with null
	/// arguments, which it ignores.
	/// </summary>
	private void option1Picture_Click(object sender, EventArgs e)
	{
		option1Radio.Checked = true;
		option1Radio_Click(null, null);
	}

	private void option2Picture_Click(object sender, EventArgs e)
	{
		option2Radio.Checked = true;
		option2Radio_Click(null, null);
	}

	private void option3Picture_Click(object sender, EventArgs e)
	{
		option3Radio.Checked = true;
		option3Radio_Click(null, null);
	}

	/// <summary>
	/// The licence is checked before the radio is touched, so an unlicensed picture click changes
	/// nothing.
	/// </summary>
	private void option4Picture_Click(object sender, EventArgs e)
	{
		if (BoothScreens.IsLicensedFor(2, true, true))
		{
			option4Radio.Checked = true;
			option4Radio_Click(null, null);
		}
	}

	private void option5AltPicture_Click(object sender, EventArgs e)
	{
		option5Radio.Checked = true;
		option5Radio_Click(null, null);
	}

	private void option5Picture_Click(object sender, EventArgs e)
	{
		option5Radio.Checked = true;
		option5Radio_Click(null, null);
	}

	private void option6Picture_Click(object sender, EventArgs e)
	{
		if (BoothScreens.IsLicensedFor(3, true, true))
		{
			option6Radio.Checked = true;
			option6Radio_Click(null, null);
		}
	}

	private void option7Picture_Click(object sender, EventArgs e)
	{
		option7Radio.Checked = true;
		option7Radio_Click(null, null);
	}

	private void option8Picture_Click(object sender, EventArgs e)
	{
		option8Radio.Checked = true;
		option8Radio_Click(null, null);
	}

	private void okButton_Click(object sender, EventArgs e)
	{
		// Questionnaire and Template need one more step, and the form closes only if that step
		// succeeds; otherwise it stays open with the mode still selected.
		if (CurrentState == AppMode.Questionnaire)
		{
			TextInputForm textInputForm = new TextInputForm();
			textInputForm.ShowDialog();
			if (textInputForm.ResultCode == 1)
			{
				Close();
			}
		}
		else if (CurrentState == AppMode.Template)
		{
			// ChooseItem receives SelectedItemName by ref; a null result keeps the dialog open.
			BoothScreens.SelectedItem = BoothScreens.ChooseItem(ref BoothScreens.SelectedItemName, BoothScreens.ItemsFolder, true);
			if (BoothScreens.SelectedItem != null)
			{
				Close();
			}
		}
		else
		{
			Close();
		}
	}

	private void option9Radio_Click(object sender, EventArgs e)
	{
		if (BoothScreens.IsLicensedFor(2, true, true))
		{
			SelectMode(AppMode.Tablet);
		}
	}

	private void option9Picture_Click(object sender, EventArgs e)
	{
		if (BoothScreens.IsLicensedFor(2, true, true))
		{
			option9Radio.Checked = true;
			option9Radio_Click(null, null);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the layout and wires each radio and picture Click to its handler.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ChoiceForm));
		logoPictureBox = new System.Windows.Forms.PictureBox();
		cancelButton = new System.Windows.Forms.Button();
		option1Picture = new System.Windows.Forms.PictureBox();
		option2Picture = new System.Windows.Forms.PictureBox();
		option3Picture = new System.Windows.Forms.PictureBox();
		option8Picture = new System.Windows.Forms.PictureBox();
		option7Picture = new System.Windows.Forms.PictureBox();
		option4Picture = new System.Windows.Forms.PictureBox();
		option5Picture = new System.Windows.Forms.PictureBox();
		option5AltPicture = new System.Windows.Forms.PictureBox();
		okButton = new System.Windows.Forms.Button();
		option1Radio = new System.Windows.Forms.RadioButton();
		option2Radio = new System.Windows.Forms.RadioButton();
		option3Radio = new System.Windows.Forms.RadioButton();
		option5Radio = new System.Windows.Forms.RadioButton();
		option8Radio = new System.Windows.Forms.RadioButton();
		option7Radio = new System.Windows.Forms.RadioButton();
		option4Radio = new System.Windows.Forms.RadioButton();
		option6Radio = new System.Windows.Forms.RadioButton();
		option6Picture = new System.Windows.Forms.PictureBox();
		option9Radio = new System.Windows.Forms.RadioButton();
		option9Picture = new System.Windows.Forms.PictureBox();
		((System.ComponentModel.ISupportInitialize)logoPictureBox).BeginInit();
		((System.ComponentModel.ISupportInitialize)option1Picture).BeginInit();
		((System.ComponentModel.ISupportInitialize)option2Picture).BeginInit();
		((System.ComponentModel.ISupportInitialize)option3Picture).BeginInit();
		((System.ComponentModel.ISupportInitialize)option8Picture).BeginInit();
		((System.ComponentModel.ISupportInitialize)option7Picture).BeginInit();
		((System.ComponentModel.ISupportInitialize)option4Picture).BeginInit();
		((System.ComponentModel.ISupportInitialize)option5Picture).BeginInit();
		((System.ComponentModel.ISupportInitialize)option5AltPicture).BeginInit();
		((System.ComponentModel.ISupportInitialize)option6Picture).BeginInit();
		((System.ComponentModel.ISupportInitialize)option9Picture).BeginInit();
		SuspendLayout();
		logoPictureBox.Location = new System.Drawing.Point(14, 14);
		logoPictureBox.Name = StringResolver.LookupString(1204576935);
		logoPictureBox.Size = new System.Drawing.Size(70, 69);
		logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		logoPictureBox.TabIndex = 151;
		logoPictureBox.TabStop = false;
		cancelButton.BackColor = System.Drawing.Color.Silver;
		cancelButton.Cursor = System.Windows.Forms.Cursors.Default;
		cancelButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		cancelButton.FlatAppearance.BorderSize = 0;
		cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		cancelButton.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		cancelButton.ForeColor = System.Drawing.Color.Black;
		cancelButton.Location = new System.Drawing.Point(269, 395);
		cancelButton.Name = StringResolver.LookupString(1204567612);
		cancelButton.Size = new System.Drawing.Size(107, 35);
		cancelButton.TabIndex = 152;
		cancelButton.Tag = StringResolver.LookupString(1204582739);
		cancelButton.UseVisualStyleBackColor = false;
		cancelButton.Click += new System.EventHandler(cancelButton_Click);
		option1Picture.BackColor = System.Drawing.Color.White;
		option1Picture.Image = (Image)componentResourceManager.GetObject(StringResolver.LookupString(1204611689));
		option1Picture.Location = new System.Drawing.Point(106, 25);
		option1Picture.Name = StringResolver.LookupString(1204611705);
		option1Picture.Size = new System.Drawing.Size(68, 58);
		option1Picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		option1Picture.TabIndex = 156;
		option1Picture.TabStop = false;
		option1Picture.Click += new System.EventHandler(option1Picture_Click);
		option2Picture.Image = (Image)componentResourceManager.GetObject(StringResolver.LookupString(1204611651));
		option2Picture.Location = new System.Drawing.Point(106, 94);
		option2Picture.Name = StringResolver.LookupString(1204611667);
		option2Picture.Size = new System.Drawing.Size(68, 58);
		option2Picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		option2Picture.TabIndex = 157;
		option2Picture.TabStop = false;
		option2Picture.Click += new System.EventHandler(option2Picture_Click);
		option3Picture.Image = (Image)componentResourceManager.GetObject(StringResolver.LookupString(1204611677));
		option3Picture.Location = new System.Drawing.Point(106, 164);
		option3Picture.Name = StringResolver.LookupString(1204611501);
		option3Picture.Size = new System.Drawing.Size(68, 58);
		option3Picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		option3Picture.TabIndex = 158;
		option3Picture.TabStop = false;
		option3Picture.Click += new System.EventHandler(option3Picture_Click);
		option8Picture.Image = (Image)componentResourceManager.GetObject(StringResolver.LookupString(1204611511));
		option8Picture.Location = new System.Drawing.Point(430, 25);
		option8Picture.Name = StringResolver.LookupString(1204611463);
		option8Picture.Size = new System.Drawing.Size(68, 58);
		option8Picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		option8Picture.TabIndex = 159;
		option8Picture.TabStop = false;
		option8Picture.Click += new System.EventHandler(option8Picture_Click);
		option7Picture.Image = (Image)componentResourceManager.GetObject(StringResolver.LookupString(1204611473));
		option7Picture.Location = new System.Drawing.Point(430, 94);
		option7Picture.Name = StringResolver.LookupString(1204611553);
		option7Picture.Size = new System.Drawing.Size(68, 58);
		option7Picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		option7Picture.TabIndex = 160;
		option7Picture.TabStop = false;
		option7Picture.Click += new System.EventHandler(option7Picture_Click);
		option4Picture.Image = (Image)componentResourceManager.GetObject(StringResolver.LookupString(1204611563));
		option4Picture.Location = new System.Drawing.Point(430, 235);
		option4Picture.Name = StringResolver.LookupString(1204611579);
		option4Picture.Size = new System.Drawing.Size(68, 58);
		option4Picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		option4Picture.TabIndex = 161;
		option4Picture.TabStop = false;
		option4Picture.Click += new System.EventHandler(option4Picture_Click);
		option5Picture.Image = (Image)componentResourceManager.GetObject(StringResolver.LookupString(1204611525));
		option5Picture.Location = new System.Drawing.Point(106, 234);
		option5Picture.Name = StringResolver.LookupString(1204611541);
		option5Picture.Size = new System.Drawing.Size(68, 58);
		option5Picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		option5Picture.TabIndex = 159;
		option5Picture.TabStop = false;
		option5Picture.Click += new System.EventHandler(option5Picture_Click);
		option5AltPicture.Image = (Image)componentResourceManager.GetObject(StringResolver.LookupString(1204611551));
		option5AltPicture.Location = new System.Drawing.Point(40, 234);
		option5AltPicture.Name = StringResolver.LookupString(1204611375);
		option5AltPicture.Size = new System.Drawing.Size(68, 58);
		option5AltPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		option5AltPicture.TabIndex = 158;
		option5AltPicture.TabStop = false;
		option5AltPicture.Click += new System.EventHandler(option5AltPicture_Click);
		okButton.BackColor = System.Drawing.Color.Silver;
		okButton.Cursor = System.Windows.Forms.Cursors.Default;
		okButton.Enabled = false;
		okButton.FlatAppearance.BorderSize = 0;
		okButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		okButton.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		okButton.ForeColor = System.Drawing.Color.Black;
		okButton.Location = new System.Drawing.Point(448, 395);
		okButton.Name = StringResolver.LookupString(1204567387);
		okButton.Size = new System.Drawing.Size(107, 35);
		okButton.TabIndex = 170;
		okButton.Tag = StringResolver.LookupString(1204611385);
		okButton.UseVisualStyleBackColor = false;
		okButton.Click += new System.EventHandler(okButton_Click);
		option1Radio.BackColor = System.Drawing.Color.Transparent;
		option1Radio.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		option1Radio.Location = new System.Drawing.Point(178, 25);
		option1Radio.Name = StringResolver.LookupString(1204577766);
		option1Radio.Size = new System.Drawing.Size(237, 58);
		option1Radio.TabIndex = 171;
		option1Radio.Tag = StringResolver.LookupString(1204611331);
		option1Radio.Text = StringResolver.LookupString(1204611342);
		option1Radio.UseVisualStyleBackColor = false;
		option1Radio.Click += new System.EventHandler(option1Radio_Click);
		option2Radio.BackColor = System.Drawing.Color.Transparent;
		option2Radio.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		option2Radio.Location = new System.Drawing.Point(176, 94);
		option2Radio.Name = StringResolver.LookupString(1204577747);
		option2Radio.Size = new System.Drawing.Size(239, 58);
		option2Radio.TabIndex = 172;
		option2Radio.Tag = StringResolver.LookupString(1204611444);
		option2Radio.Text = StringResolver.LookupString(1204611455);
		option2Radio.UseVisualStyleBackColor = false;
		option2Radio.Click += new System.EventHandler(option2Radio_Click);
		option3Radio.BackColor = System.Drawing.Color.Transparent;
		option3Radio.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		option3Radio.Location = new System.Drawing.Point(175, 163);
		option3Radio.Name = StringResolver.LookupString(1204577536);
		option3Radio.Size = new System.Drawing.Size(241, 58);
		option3Radio.TabIndex = 173;
		option3Radio.Tag = StringResolver.LookupString(1204611236);
		option3Radio.Text = StringResolver.LookupString(1204611247);
		option3Radio.UseVisualStyleBackColor = false;
		option3Radio.Click += new System.EventHandler(option3Radio_Click);
		option5Radio.BackColor = System.Drawing.Color.Transparent;
		option5Radio.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		option5Radio.Location = new System.Drawing.Point(175, 236);
		option5Radio.Name = StringResolver.LookupString(1204577644);
		option5Radio.Size = new System.Drawing.Size(240, 57);
		option5Radio.TabIndex = 174;
		option5Radio.Tag = StringResolver.LookupString(1204611218);
		option5Radio.Text = StringResolver.LookupString(1204611229);
		option5Radio.UseVisualStyleBackColor = false;
		option5Radio.Click += new System.EventHandler(option5Radio_Click);
		option8Radio.BackColor = System.Drawing.Color.Transparent;
		option8Radio.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		option8Radio.Location = new System.Drawing.Point(503, 24);
		option8Radio.Name = StringResolver.LookupString(1204577624);
		option8Radio.Size = new System.Drawing.Size(253, 58);
		option8Radio.TabIndex = 175;
		option8Radio.Tag = StringResolver.LookupString(1204611284);
		option8Radio.Text = StringResolver.LookupString(1204611295);
		option8Radio.UseVisualStyleBackColor = false;
		option8Radio.Click += new System.EventHandler(option8Radio_Click);
		option7Radio.BackColor = System.Drawing.Color.Transparent;
		option7Radio.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		option7Radio.Location = new System.Drawing.Point(500, 94);
		option7Radio.Name = StringResolver.LookupString(1204611132);
		option7Radio.Size = new System.Drawing.Size(239, 58);
		option7Radio.TabIndex = 176;
		option7Radio.Tag = StringResolver.LookupString(1204611087);
		option7Radio.Text = StringResolver.LookupString(1204611098);
		option7Radio.UseVisualStyleBackColor = false;
		option7Radio.Click += new System.EventHandler(option7Radio_Click);
		option4Radio.BackColor = System.Drawing.Color.Transparent;
		option4Radio.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		option4Radio.Location = new System.Drawing.Point(503, 236);
		option4Radio.Name = StringResolver.LookupString(1204611157);
		option4Radio.Size = new System.Drawing.Size(253, 58);
		option4Radio.TabIndex = 177;
		option4Radio.Tag = StringResolver.LookupString(1204613032);
		option4Radio.Text = StringResolver.LookupString(1204613043);
		option4Radio.UseVisualStyleBackColor = false;
		option4Radio.Click += new System.EventHandler(option4Radio_Click);
		option6Radio.BackColor = System.Drawing.Color.Transparent;
		option6Radio.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		option6Radio.Location = new System.Drawing.Point(503, 164);
		option6Radio.Name = StringResolver.LookupString(1204613018);
		option6Radio.Size = new System.Drawing.Size(253, 58);
		option6Radio.TabIndex = 179;
		option6Radio.Tag = StringResolver.LookupString(1204613101);
		option6Radio.Text = StringResolver.LookupString(1204613112);
		option6Radio.UseVisualStyleBackColor = false;
		option6Radio.Click += new System.EventHandler(option6Radio_Click);
		option6Picture.Image = (Image)componentResourceManager.GetObject(StringResolver.LookupString(1204612896));
		option6Picture.Location = new System.Drawing.Point(430, 164);
		option6Picture.Name = StringResolver.LookupString(1204612913);
		option6Picture.Size = new System.Drawing.Size(68, 58);
		option6Picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		option6Picture.TabIndex = 178;
		option6Picture.TabStop = false;
		option6Picture.Click += new System.EventHandler(option6Picture_Click);
		option9Radio.BackColor = System.Drawing.Color.Transparent;
		option9Radio.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		option9Radio.Location = new System.Drawing.Point(503, 306);
		option9Radio.Name = StringResolver.LookupString(1204612924);
		option9Radio.Size = new System.Drawing.Size(239, 58);
		option9Radio.TabIndex = 181;
		option9Radio.Tag = StringResolver.LookupString(1204612879);
		option9Radio.Text = StringResolver.LookupString(1204612890);
		option9Radio.UseVisualStyleBackColor = false;
		option9Radio.Click += new System.EventHandler(option9Radio_Click);
		option9Picture.Image = (Image)componentResourceManager.GetObject(StringResolver.LookupString(1204612988));
		option9Picture.Location = new System.Drawing.Point(430, 306);
		option9Picture.Name = StringResolver.LookupString(1204612941);
		option9Picture.Size = new System.Drawing.Size(68, 58);
		option9Picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		option9Picture.TabIndex = 180;
		option9Picture.TabStop = false;
		option9Picture.Click += new System.EventHandler(option9Picture_Click);
		base.AcceptButton = okButton;
		base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		BackColor = System.Drawing.Color.White;
		base.CancelButton = cancelButton;
		ClientSize = new System.Drawing.Size(769, 447);
		Controls.Add(option9Radio);
		Controls.Add(option9Picture);
		Controls.Add(okButton);
		Controls.Add(cancelButton);
		Controls.Add(option6Radio);
		Controls.Add(option6Picture);
		Controls.Add(option4Radio);
		Controls.Add(option5AltPicture);
		Controls.Add(option7Radio);
		Controls.Add(option8Radio);
		Controls.Add(option5Radio);
		Controls.Add(option3Radio);
		Controls.Add(option2Radio);
		Controls.Add(option1Radio);
		Controls.Add(option4Picture);
		Controls.Add(option7Picture);
		Controls.Add(option8Picture);
		Controls.Add(option3Picture);
		Controls.Add(option2Picture);
		Controls.Add(option1Picture);
		Controls.Add(logoPictureBox);
		Controls.Add(option5Picture);
		Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		Icon = (System.Drawing.Icon)componentResourceManager.GetObject(StringResolver.LookupString(1204577014));
		MaximizeBox = false;
		MinimizeBox = false;
		Name = StringResolver.LookupString(1204612952);
		StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		Tag = StringResolver.LookupString(1204612774);
		((System.ComponentModel.ISupportInitialize)logoPictureBox).EndInit();
		((System.ComponentModel.ISupportInitialize)option1Picture).EndInit();
		((System.ComponentModel.ISupportInitialize)option2Picture).EndInit();
		((System.ComponentModel.ISupportInitialize)option3Picture).EndInit();
		((System.ComponentModel.ISupportInitialize)option8Picture).EndInit();
		((System.ComponentModel.ISupportInitialize)option7Picture).EndInit();
		((System.ComponentModel.ISupportInitialize)option4Picture).EndInit();
		((System.ComponentModel.ISupportInitialize)option5Picture).EndInit();
		((System.ComponentModel.ISupportInitialize)option5AltPicture).EndInit();
		((System.ComponentModel.ISupportInitialize)option6Picture).EndInit();
		((System.ComponentModel.ISupportInitialize)option9Picture).EndInit();
		ResumeLayout(false);
	}
}
