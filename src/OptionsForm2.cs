/*
 * A small tool window edits one DrawableElement: LoadSettings binds the element and copies its
 * offset, time, Blix flag and mode into the controls, and each later control change writes
 * straight back to it. Load restores a window position shared through BoothScreens, and
 * FormClosing saves it. OK sets Confirmed before closing.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#pragma warning disable
public sealed class OptionsForm2 : Form
{
	private void OkButton_Click(object sender, EventArgs e)
	{
		// Lets the caller tell an OK close from a title-bar close, which leaves this false.
		this.Confirmed = true;
		base.Close();
	}

	public OptionsForm2()
	{
		this.InitializeComponent();
		ThemeManager.ApplyDarkTheme(this);
	}

	private void OptionsForm2_Load(object sender, EventArgs e)
	{
		// Only upper bounds are clamped, so a saved X of 2000 with MaxLeft 1500 opens at 1500.
		if (BoothScreens.OptionsLocation.X > BoothScreens.MaxLeft)
		{
			BoothScreens.OptionsLocation.X = BoothScreens.MaxLeft;
		}
		if (BoothScreens.OptionsLocation.Y > BoothScreens.MaxTop)
		{
			BoothScreens.OptionsLocation.Y = BoothScreens.MaxTop;
		}
		base.Left = (int)BoothScreens.OptionsLocation.X;
		base.Top = (int)BoothScreens.OptionsLocation.Y;
	}

	private void OptionsForm2_FormClosing(object sender, FormClosingEventArgs e)
	{
		BoothScreens.OptionsLocation.X = (double)base.Left;
		BoothScreens.OptionsLocation.Y = (double)base.Top;
	}

	private void BlixCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		this.element.Blix = this.blixCheckBox.Checked;
	}

	private void OffsetUpDown_ValueChanged(object sender, EventArgs e)
	{
		// The control allows 0 to 150, so the byte cast keeps the value.
		this.element.SetOffset((byte)this.offsetUpDown.Value);
	}

	private void TimeUpDown_ValueChanged(object sender, EventArgs e)
	{
		this.element.SetTime((int)this.timeUpDown.Value);
	}

	private void PositiveRadioButton_CheckedChanged(object sender, EventArgs e)
	{
		this.UpdateMode();
	}

	private void NegativeRadioButton_CheckedChanged(object sender, EventArgs e)
	{
		this.UpdateMode();
	}

	public void LoadSettings(DrawableElement drawableElement)
	{
		this.element = drawableElement;
		// Setting these values fires the ValueChanged handlers, which write the same values back
		// to the element.
		this.offsetUpDown.Value = (decimal)this.element.GetOffset();
		this.timeUpDown.Value = (decimal)this.element.GetTime();
		this.blixCheckBox.Checked = this.element.Blix;
		// Checking one radio button unchecks its partner, so both handlers call UpdateMode.
		if (this.element.Positive)
		{
			this.positiveRadioButton.Checked = true;
			return;
		}
		this.negativeRadioButton.Checked = true;
	}

	private void UpdateMode()
	{
		// Stores the mode on the element and shows the CrazyFlo box only in positive mode.
		this.blixCheckBox.Visible = (this.element.Positive = this.positiveRadioButton.Checked);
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
		this.offsetLabel = new Label();
		this.okButton = new Button();
		this.timeLabel = new Label();
		this.blixCheckBox = new CheckBox();
		this.offsetUpDown = new NumericUpDown();
		this.timeUpDown = new NumericUpDown();
		this.positivePanel = new Panel();
		this.negativePanel = new Panel();
		this.positiveRadioButton = new RadioButton();
		this.negativeRadioButton = new RadioButton();
		(this.offsetUpDown as ISupportInitialize).BeginInit();
		(this.timeUpDown as ISupportInitialize).BeginInit();
		base.SuspendLayout();
		this.offsetLabel.AutoSize = true;
		this.offsetLabel.BackColor = Color.Transparent;
		this.offsetLabel.Font = new Font("Courier New", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
		this.offsetLabel.ForeColor = Color.Black;
		this.offsetLabel.Location = new Point(7, 43);
		this.offsetLabel.Name = "lblOffset";
		this.offsetLabel.Size = new Size(59, 15);
		this.offsetLabel.TabIndex = 4;
		this.offsetLabel.Tag = "0003";
		this.offsetLabel.Text = "Offset °C";
		this.okButton.BackColor = Color.Silver;
		this.okButton.FlatAppearance.BorderSize = 0;
		this.okButton.FlatStyle = FlatStyle.Flat;
		this.okButton.Font = new Font("Courier New", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
		this.okButton.ForeColor = Color.Black;
		this.okButton.Location = new Point(15, 127);
		this.okButton.Name = "btnOK";
		this.okButton.Size = new Size(133, 36);
		this.okButton.TabIndex = 8;
		this.okButton.Text = "OK";
		this.okButton.UseVisualStyleBackColor = false;
		this.okButton.Click += new EventHandler(this.OkButton_Click);
		this.timeLabel.AutoSize = true;
		this.timeLabel.BackColor = Color.Transparent;
		this.timeLabel.Font = new Font("Courier New", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
		this.timeLabel.ForeColor = Color.Black;
		this.timeLabel.Location = new Point(8, 73);
		this.timeLabel.Name = "lblTime";
		this.timeLabel.Size = new Size(63, 15);
		this.timeLabel.TabIndex = 9;
		this.timeLabel.Tag = "003C";
		this.timeLabel.Text = "Zeit s+/s-";
		this.blixCheckBox.AutoSize = true;
		this.blixCheckBox.BackColor = Color.Transparent;
		this.blixCheckBox.Font = new Font("Courier New", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
		this.blixCheckBox.ForeColor = Color.Black;
		this.blixCheckBox.Location = new Point(15, 102);
		this.blixCheckBox.Name = "chkBlix";
		this.blixCheckBox.Size = new Size(85, 19);
		this.blixCheckBox.TabIndex = 11;
		this.blixCheckBox.Tag = "0006";
		this.blixCheckBox.Text = "CrazyFlo";
		this.blixCheckBox.UseVisualStyleBackColor = false;
		this.blixCheckBox.CheckedChanged += new EventHandler(this.BlixCheckBox_CheckedChanged);
		this.offsetUpDown.BackColor = Color.White;
		this.offsetUpDown.ForeColor = Color.Black;
		this.offsetUpDown.Location = new Point(101, 40);
		this.offsetUpDown.Maximum = new decimal(new int[]
		{
			150,
			0,
			0,
			0
		});
		this.offsetUpDown.Name = "nudOff";
		this.offsetUpDown.Size = new Size(56, 23);
		this.offsetUpDown.TabIndex = 253;
		this.offsetUpDown.Value = new decimal(new int[]
		{
			20,
			0,
			0,
			0
		});
		this.offsetUpDown.ValueChanged += new EventHandler(this.OffsetUpDown_ValueChanged);
		this.timeUpDown.BackColor = Color.White;
		this.timeUpDown.ForeColor = Color.Black;
		this.timeUpDown.Location = new Point(101, 70);
		this.timeUpDown.Maximum = new decimal(new int[]
		{
			30,
			0,
			0,
			0
		});
		this.timeUpDown.Minimum = new decimal(new int[]
		{
			1,
			0,
			0,
			0
		});
		this.timeUpDown.Name = "nudTime";
		this.timeUpDown.Size = new Size(56, 23);
		this.timeUpDown.TabIndex = 254;
		this.timeUpDown.Value = new decimal(new int[]
		{
			20,
			0,
			0,
			0
		});
		this.timeUpDown.ValueChanged += new EventHandler(this.TimeUpDown_ValueChanged);
		this.positivePanel.BackColor = Color.LimeGreen;
		this.positivePanel.BorderStyle = BorderStyle.FixedSingle;
		this.positivePanel.Location = new Point(26, 8);
		this.positivePanel.Name = "pnlPositive";
		this.positivePanel.Size = new Size(21, 21);
		this.positivePanel.TabIndex = 255;
		this.negativePanel.BackColor = Color.Black;
		this.negativePanel.BorderStyle = BorderStyle.FixedSingle;
		this.negativePanel.Location = new Point(99, 8);
		this.negativePanel.Name = "pnlNegative";
		this.negativePanel.Size = new Size(21, 21);
		this.negativePanel.TabIndex = 257;
		this.positiveRadioButton.AutoSize = true;
		this.positiveRadioButton.BackColor = Color.Transparent;
		this.positiveRadioButton.ForeColor = Color.Black;
		this.positiveRadioButton.Location = new Point(53, 12);
		this.positiveRadioButton.Name = "raaPositive";
		this.positiveRadioButton.Size = new Size(14, 13);
		this.positiveRadioButton.TabIndex = 258;
		this.positiveRadioButton.TabStop = true;
		this.positiveRadioButton.Tag = "";
		this.positiveRadioButton.UseVisualStyleBackColor = false;
		this.positiveRadioButton.CheckedChanged += new EventHandler(this.PositiveRadioButton_CheckedChanged);
		this.negativeRadioButton.AutoSize = true;
		this.negativeRadioButton.BackColor = Color.Transparent;
		this.negativeRadioButton.ForeColor = Color.Black;
		this.negativeRadioButton.Location = new Point(126, 12);
		this.negativeRadioButton.Name = "raaNegative";
		this.negativeRadioButton.Size = new Size(14, 13);
		this.negativeRadioButton.TabIndex = 259;
		this.negativeRadioButton.TabStop = true;
		this.negativeRadioButton.Tag = "";
		this.negativeRadioButton.UseVisualStyleBackColor = false;
		this.negativeRadioButton.CheckedChanged += new EventHandler(this.NegativeRadioButton_CheckedChanged);
		base.AutoScaleDimensions = new SizeF(96f, 96f);
		base.AutoScaleMode = AutoScaleMode.Dpi;
		this.BackColor = Color.White;
		base.ClientSize = new Size(164, 172);
		base.Controls.Add(this.negativeRadioButton);
		base.Controls.Add(this.positiveRadioButton);
		base.Controls.Add(this.negativePanel);
		base.Controls.Add(this.positivePanel);
		base.Controls.Add(this.timeUpDown);
		base.Controls.Add(this.offsetUpDown);
		base.Controls.Add(this.blixCheckBox);
		base.Controls.Add(this.timeLabel);
		base.Controls.Add(this.okButton);
		base.Controls.Add(this.offsetLabel);
		this.Font = new Font("Courier New", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
		base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
		base.Name = "frmOneFlow";
		base.Tag = "0030";
		this.Text = "One-Flo Single Bath Processing";
		base.FormClosing += new FormClosingEventHandler(this.OptionsForm2_FormClosing);
		base.Load += new EventHandler(this.OptionsForm2_Load);
		(this.offsetUpDown as ISupportInitialize).EndInit();
		(this.timeUpDown as ISupportInitialize).EndInit();
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	public bool Confirmed;

	private DrawableElement element;

	private IContainer components;

	private Label offsetLabel;

	private Button okButton;

	private Label timeLabel;

	private CheckBox blixCheckBox;

	private NumericUpDown offsetUpDown;

	private NumericUpDown timeUpDown;

	private Panel positivePanel;

	private Panel negativePanel;

	private RadioButton positiveRadioButton;

	private RadioButton negativeRadioButton;
}
