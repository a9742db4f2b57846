using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#pragma warning disable
internal sealed class LiveViewStarter : CommandAction
{
	public LiveViewStarter(ref CameraProperties properties) : base(ref properties)
	{
	}

	public override bool CanExecute()
	{
		uint error;
		IntPtr imageRef = IntPtr.Zero;
		IntPtr evfDataPointer, stream;
		CameraControl.EVFDataSet evfData;
		IntPtr positionPointer;
		ulong bufferSize = 2097152ul;
		evfDataPointer = IntPtr.Zero;
		if ((this.context.FocusMode() & 2u) == 0u)
		{
			return true;
		}
		error = NativeApi.CreateMemoryStream(bufferSize, out stream);
		if (error == 0u)
		{
			error = NativeApi.CreateEvfImageRef(stream, out imageRef);
		}
		if (error == 0u)
		{
			error = NativeApi.DownloadEvfImage(this.context.Handle(), imageRef);
		}
		if (error == 0u)
		{
			evfData = new CameraControl.EVFDataSet { stream = stream };
			NativeApi.GetPropertyData(imageRef, 1287u, 0, out evfData.zoom);
			NativeApi.GetPropertyData(imageRef, 1291u, 0, out evfData.imagePosition);
			NativeApi.GetPropertyData(imageRef, 1345u, 0, out evfData.zoomRect);
			NativeApi.GetPropertyData(imageRef, 1344u, 0, out evfData.sizeJpegLarge);
			this.context.ApplyBounds(1345u, evfData.zoomRect);
			evfDataPointer = Marshal.AllocHGlobal(Marshal.SizeOf<CameraControl.EVFDataSet>(evfData));
			Marshal.StructureToPtr<CameraControl.EVFDataSet>(evfData, evfDataPointer, false);
		}
		if (error == 0u)
		{
			this.context.Dispatch(new ErrorReport(ErrorReport.MessageKind.EvfDataChanged, evfDataPointer));
		}
		NativeApi.EdsCameraPos cameraPosition;
		if (error == 0u && this.context.Temperature() == 0u)
		{
			error = NativeApi.GetPropertyData(imageRef, 16778564u, 0, out cameraPosition);
			if (error == 0u)
			{
				positionPointer = Marshal.AllocHGlobal(Marshal.SizeOf<NativeApi.EdsCameraPos>(cameraPosition));
				Marshal.StructureToPtr<NativeApi.EdsCameraPos>(cameraPosition, positionPointer, false);
				this.context.Dispatch(new ErrorReport(ErrorReport.MessageKind.CameraPositionChanged, positionPointer));
				Marshal.FreeHGlobal(positionPointer);
			}
		}
		if (stream != IntPtr.Zero)
		{
			NativeApi.Release(stream);
		}
		if (imageRef != IntPtr.Zero)
		{
			NativeApi.Release(imageRef);
		}
		if (evfDataPointer != IntPtr.Zero)
		{
			Marshal.FreeHGlobal(evfDataPointer);
		}
		if (error != 0u)
		{
			if (error == 41218u)
			{
				return false;
			}
			if (error == 129u)
			{
				this.context.Dispatch(new ErrorReport(ErrorReport.MessageKind.DeviceBusy, IntPtr.Zero));
				return false;
			}
			this.context.Dispatch(new ErrorReport(ErrorReport.MessageKind.Error, (IntPtr)(long)error));
		}
		return true;
	}
}

public sealed class OptionsForm2 : Form
{
	private void OkButton_Click(object sender, EventArgs e)
	{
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
		this.offsetUpDown.Value = (decimal)this.element.GetOffset();
		this.timeUpDown.Value = (decimal)this.element.GetTime();
		this.blixCheckBox.Checked = this.element.Blix;
		if (this.element.Positive)
		{
			this.positiveRadioButton.Checked = true;
			return;
		}
		this.negativeRadioButton.Checked = true;
	}

	private void UpdateMode()
	{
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

public static partial class KeyboardHook
{
	private static bool controlDown;

	private static bool altDown;

	private static Process taskManager;

	private static IntPtr hookHandle;

	private static KeyboardHook.HookProcedure hookProcedure;

	private static KeyboardHook.TaskbarState savedTaskbarState;

	[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
	private static extern IntPtr SetWindowsHookEx(int hookId, KeyboardHook.HookProcedure procedure, IntPtr module, uint threadId);

	[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
	private static extern bool UnhookWindowsHookEx(IntPtr hook);

	[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
	private static extern IntPtr CallNextHookEx(IntPtr hook, int code, IntPtr wParam, IntPtr lParam);

	[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
	private static extern IntPtr GetModuleHandle(string moduleName);

	[DllImport("user32.dll", SetLastError = true)]
	private static extern IntPtr FindWindow(string className, string windowName);

	[DllImport("shell32.dll")]
	public static extern uint SHAppBarMessage(uint message, ref KeyboardHook.AppBarData data);

	public static void CaptureTaskbarState()
	{
		KeyboardHook.AppBarData data = default(KeyboardHook.AppBarData);
		data.Size = (uint)Marshal.SizeOf<KeyboardHook.AppBarData>(data);
		data.WindowHandle = KeyboardHook.FindWindow("Shell_TrayWnd", null);
		KeyboardHook.savedTaskbarState = (KeyboardHook.TaskbarState)(int)KeyboardHook.SHAppBarMessage(4u, ref data);
	}

	public static void RestoreTaskbarState()
	{
		KeyboardHook.SetTaskbarState(KeyboardHook.savedTaskbarState);
	}

	public static void SetTaskbarState(KeyboardHook.TaskbarState state)
	{
		KeyboardHook.AppBarData data = default(KeyboardHook.AppBarData);
		data.Size = (uint)Marshal.SizeOf<KeyboardHook.AppBarData>(data);
		data.WindowHandle = KeyboardHook.FindWindow("Shell_TrayWnd", null);
		data.State = (int)state;
		KeyboardHook.SHAppBarMessage(10u, ref data);
	}

	private static IntPtr HookCallback(int code, IntPtr wParam, IntPtr lParam)
	{
		if (code >= 0)
		{
			KeyboardHook.KeyboardHookData hookData = (KeyboardHook.KeyboardHookData)Marshal.PtrToStructure(lParam, typeof(KeyboardHook.KeyboardHookData));
			if (hookData.KeyCode == Keys.LControlKey)
			{
				if (hookData.Flags == 0)
				{
					KeyboardHook.controlDown = true;
				}
				if (hookData.Flags == 128)
				{
					KeyboardHook.controlDown = false;
				}
			}
			if (hookData.KeyCode == Keys.RControlKey)
			{
				if (hookData.Flags == 1)
				{
					KeyboardHook.controlDown = true;
				}
				if (hookData.Flags == 129)
				{
					KeyboardHook.controlDown = false;
				}
			}
			if (hookData.KeyCode == Keys.LMenu)
			{
				if (hookData.Flags == 32)
				{
					KeyboardHook.altDown = true;
				}
				if (hookData.Flags == 128)
				{
					KeyboardHook.altDown = false;
				}
			}
			if (hookData.KeyCode == Keys.RMenu)
			{
				if (hookData.Flags == 33)
				{
					KeyboardHook.altDown = true;
				}
				if (hookData.Flags == 129)
				{
					KeyboardHook.altDown = false;
				}
			}
			if ((hookData.KeyCode == Keys.Escape || hookData.KeyCode == Keys.Tab) && (KeyboardHook.controlDown || KeyboardHook.altDown))
			{
				return (IntPtr)1;
			}
			if (hookData.KeyCode == Keys.RWin || hookData.KeyCode == Keys.LWin || hookData.KeyCode == Keys.Alt)
			{
				return (IntPtr)1;
			}
		}
		return KeyboardHook.CallNextHookEx(KeyboardHook.hookHandle, code, wParam, lParam);
	}

	public static void Start()
	{
		if (BoothScreens.LockSystemKeys)
		{
			ProcessModule module = Process.GetCurrentProcess().MainModule;
			KeyboardHook.hookProcedure = new KeyboardHook.HookProcedure(KeyboardHook.HookCallback);
			KeyboardHook.hookHandle = KeyboardHook.SetWindowsHookEx(13, KeyboardHook.hookProcedure, KeyboardHook.GetModuleHandle(module.ModuleName), 0u);
		}
		if (BoothScreens.HideTaskManager)
		{
			KeyboardHook.taskManager = Process.Start(new ProcessStartInfo(Path.Combine(Environment.SystemDirectory, "taskmgr")) { RedirectStandardOutput = false, WindowStyle = ProcessWindowStyle.Hidden, UseShellExecute = true });
		}
	}

	public static void Stop()
	{
		KeyboardHook.UnhookWindowsHookEx(KeyboardHook.hookHandle);
		try
		{
			if (KeyboardHook.taskManager != null)
			{
				KeyboardHook.taskManager.Kill();
				KeyboardHook.taskManager = null;
			}
		}
		catch
		{
		}
	}

	public struct AppBarData
	{
		public uint Size;

		public IntPtr WindowHandle;

		public uint CallbackMessage;

		public uint Edge;

		public KeyboardHook.AppBarRect Bounds;

		public int State;
	}

	private delegate IntPtr HookProcedure(int code, IntPtr wParam, IntPtr lParam);

	private struct KeyboardHookData
	{
		public Keys KeyCode;

		public int ScanCode;

		public int Flags;

		public int Time;

		public IntPtr ExtraInfo;
	}

	public struct AppBarRect
	{
		public uint Left;

		public uint Top;

		public uint Right;

		public uint Bottom;
	}
}
