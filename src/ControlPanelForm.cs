using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

/// <summary>
/// Hidden control form that keeps one camera session. Its Load handler starts timer1, and each tick
/// runs cam_setup, which either connects to a camera or tears down a session whose live view has
/// closed.
/// </summary>
public sealed class ControlPanelForm : Form
{
    public static ControlPanelForm Instance=null;
    private bool isShuttingDown=false;
    private NativeApi.InputHookCallback inputHook;

    private NativeApi.PointerHookCallback pointerHook;

    private NativeApi.CommandHookCallback commandHook;

    private IntPtr deviceHandle;

    private CommandDispatcher dispatcher;

    private GCHandle dispatcherHandle;

    private IContainer components;

    private Timer timer1;

    private Button shutterButton;

    private Button inputTitleButton;

    private Button button1;

    private Button button2;

    private Button button3;

    private Button button4;

    private Button button5;

    public static bool IsOpened=false;
    public CameraControlForm Window = null;
    public ControlPanelForm()
    {
        this.InitializeComponent();
    }
    public static void OpenForm()
    {
        // Only one SDK session is opened, and only when CameraType is 1. IsOpened is true only if
        // EdsInitializeSDK returned 0; otherwise no form is created and a later call tries again.
        if (BoothScreens.CameraType == 1 && IsOpened == false)
        {
            IsOpened = NativeApi.EdsInitializeSDK() == 0;
            if (IsOpened == true)
            {
                // Key codes are loaded only on the first open, or whenever the list is empty.
                if (CaptureSettings.KeyCodes.Count == 0)
                {
                    CaptureSettings.InitKeyCodes();
                }
                Instance = new ControlPanelForm();
                Instance.Show();
            }
        }

    }
    public static void CloseForm()
    {
        if (Instance != null)
        {
            Instance.Shutdown();
        }
    }

    /// <summary>
    /// These static wrappers are safe to call with no form. With a null Instance they report not
    /// open, not connected and inactive, and the actions do nothing.
    /// </summary>
    public static bool HasInstance()
    {
        if (Instance == null) { return false; }
        return Instance.IsWindowOpen() == true;
    }

    public static bool IsConnected()
    {
        if (Instance == null) { return false; }
        return Instance.IsRunningState() == true;
    }

    public static bool IsInactive()
    {
        if (Instance == null) { return true; }
        return Instance.IsPaused();
    }
    public static void RunFirstAction()
    {
        if (Instance != null) { Instance.InvokeActionOne(); }
    }
    public static void RunSecondAction()
    {
        if (Instance != null)
        {
            Instance.InvokeActionTwo();
        }

    }

    public static bool TryThirdAction()
    {
        if (Instance == null) { return false; }
        return Instance.TryActionThree() == true;
    }
    /// <summary>
    /// The state is applied only when IsInactive is false. Capture is suspended before the image
    /// directory values are pushed.
    /// </summary>
    public static void ApplyActiveState()
    {
        if (Instance != null && IsInactive() == false)
        {
            Instance.PrepareActive();
            Instance.TrySetFirstText(CaptureSettings.ImageDirectoryOverride);
            Instance.TrySetSecondText(CaptureSettings.ImageDirectory);
        }
    }
    /// <summary>
    /// Mirror of ApplyActiveState. It acts only when IsInactive is true, resumes capture and pushes
    /// the video directory values.
    /// </summary>
    public static void ApplyInactiveState()
    {
        if (Instance != null && IsInactive() == true)
        {
            Instance.PrepareInactive();
            Instance.TrySetFirstText(CaptureSettings.VideoDirectoryOverride);
            Instance.TrySetSecondText(CaptureSettings.VideoDirectory);
        }

    }

    public static bool TryFourthAction()
    {
        if (Instance == null) { return false; }
        return Instance.TryActionFour() == true;
    }

    public static bool TryFifthAction()
    {
        if (Instance == null) { return false; }
        return Instance.TryActionFive() == true;
    }

    public static void SetFirstText(string text)
    {
        if (Instance != null) { Instance.TrySetFirstText(text); }
    }
    public static void SetSecondText(string text)
    {
        if (Instance != null) { Instance.TrySetSecondText(text); }
    }

    /// <summary>
    /// The flag is set before the camera window closes, so cam_setup's teardown closes this form
    /// instead of waiting for a reconnect.
    /// </summary>
    public void Shutdown()
    {
        this.isShuttingDown = true;
        this.timer1.Stop();
        if (Window != null)
        {
            Window.Close();
        }
        this.Close();
    }

    public bool IsWindowOpen()
    {
        // Every instance action is gated on this check, so each one does nothing, or returns
        // false, when no live view is open.
        if (Window != null && Window.IsLiveViewOpen == true) { return true; }
        return false;

    }
    public bool IsRunningState()
    {
        if (IsWindowOpen() == false) { return false; }
        return Window.LiveView.IsEmulatorRunning();
    }
    /// <summary>
    /// Returns true when no window is open, which is why IsInactive treats a missing camera window
    /// as inactive.
    /// </summary>
    public bool IsPaused()
    {
        if (IsWindowOpen() == false) { return true; }
        return Window.LiveView.IsCaptureEnabled();

    }
    public void InvokeActionOne()
    {
        if (IsWindowOpen() == true)
        {
            Window.LiveView.StartEmulation();

        }
    }
    public void InvokeActionTwo()
    {
        if (IsWindowOpen() == true)
        {
            Window.LiveView.StopEmulation();
        }
    }
    public void PrepareActive()
    {
        if (IsWindowOpen() == true)
        {
            Window.LiveView.SuspendCapture();
        }
    }
    public void PrepareInactive()
    {
        if (IsWindowOpen() == true)
        {
            Window.LiveView.ResumeCapture();
        }
    }
    public bool TryActionThree()
    {
        if (IsWindowOpen() == true)
        {
            Window.LiveView.TriggerReset();
            return true;
        }
        return false;
    }
    public bool TryActionFour()
    {
        if (IsWindowOpen() == true)
        {
            Window.LiveView.ToggleSpeed();
            return true;
        }
        return false;
    }
    public bool TryActionFive()
    {
        if (IsWindowOpen() == true)
        {
            Window.LiveView.CancelSpeedChange();
            return true;
        }
        return false;
    }
    public bool TrySetSecondText(string text)
    {
        if (IsWindowOpen() == true)
        {
            Window.LiveView.SendKeyByName(text);
            return true;
        }
        return false;
    }
    public bool TrySetFirstText(string text)
    {
        if (IsWindowOpen() == true)
        {
            Window.LiveView.SetRegionCode(text);
            return true;
        }
        return false;
    }
    /// <summary>
    /// The form is hidden as soon as it loads; the timer-driven cam_setup does all the work.
    /// </summary>
    private void ControlPanelForm_Load(object sender, EventArgs e)
    {
        timer1.Start();
        this.Hide();
    }

    /// <summary>
    /// Timer tick. With no Window it tries to connect to the first camera, and any failure just
    /// returns, so the next tick retries. With a Window whose live view has closed, it releases the
    /// session.
    /// </summary>
    private void cam_setup(object sender, EventArgs e)
    {
        if (Window == null)
        {
            uint result;
            IntPtr listHandle = IntPtr.Zero;
            result = NativeApi.EdsGetCameraList(out listHandle);
            if (result == 0U)
            {
                int deviceCount;
                result = NativeApi.EdsGetChildCount(listHandle, out deviceCount);
                // No camera attached counts as an error, so the remaining steps are skipped for
                // this tick.
                if (deviceCount == 0)
                {
                    result = 128U;
                }
            }
            // Cleared so that a failed lookup leaves no handle from an earlier session behind.
            this.deviceHandle = IntPtr.Zero;
            if (result == 0U)
            {
                result = NativeApi.GetChildAtIndex(listHandle, 0, out this.deviceHandle);
            }
            if (result == 0U)
            {
                NativeApi.NativeInfo info;
                result = NativeApi.EdsGetDeviceInfo(this.deviceHandle, out info);
                // A success code with a zero device handle still counts as failure.
                if (result == 0U && this.deviceHandle == IntPtr.Zero)
                {
                    result = 128U;
                }
            }
            // The list handle is released on every path; only the device handle taken from it is
            // kept.
            if (listHandle != IntPtr.Zero)
            {
                NativeApi.EdsRelease(listHandle);
            }
            CameraProperties properties = null;
            if (result == 0U)
            {
                properties = new CameraProperties(this.deviceHandle);
            }
            if (result != 0U)
            {
                return;
            }
            // The delegates are kept in fields so the garbage collector cannot collect them while
            // native code still holds their function pointers.
            this.inputHook = new NativeApi.InputHookCallback(HookDispatcher.HandlePropertyEvent);
            this.pointerHook = new NativeApi.PointerHookCallback(HookDispatcher.HandleObjectEvent);
            this.commandHook = new NativeApi.CommandHookCallback(HookDispatcher.HandleStateEvent);
            if (result == 0U)
            {
                this.dispatcher = new CommandDispatcher(ref properties);
                // The GCHandle keeps the dispatcher alive and gives a fixed IntPtr to pass as the
                // context of all three handlers. It is freed only in the teardown branch.
                this.dispatcherHandle = GCHandle.Alloc(this.dispatcher);
                IntPtr context = GCHandle.ToIntPtr(this.dispatcherHandle);
                // Each registration runs only if every earlier one succeeded.
                if (result == 0U)
                {
                    result = NativeApi.EdsSetPropertyEventHandler(this.deviceHandle, 256U, this.inputHook, context);
                }
                if (result == 0U)
                {
                    result = NativeApi.EdsSetObjectEventHandler(this.deviceHandle, 512U, this.pointerHook, context);
                }
                if (result == 0U)
                {
                    result = NativeApi.EdsSetCameraStateEventHandler(this.deviceHandle, 768U, this.commandHook, context);
                }
                this.dispatcher.ResetActions();
                // The window is created through IMessageHandler so it can be added as a property
                // listener, then cast back for Window.
                IMessageHandler handler = new CameraControlForm(ref this.dispatcher);
                properties.AddListener(ref handler);
                Window = (CameraControlForm)handler;
                Window.Show();
            }
        }
        else
        {
            if (Window.IsLiveViewOpen == false)
            {
                // Teardown runs once per session. The hooks are kept reachable up to this point,
                // and the device handle is released.
                this.dispatcherHandle.Free();
                GC.KeepAlive(this.inputHook);
                GC.KeepAlive(this.pointerHook);
                GC.KeepAlive(this.commandHook);
                if (this.deviceHandle != IntPtr.Zero)
                {
                    NativeApi.EdsRelease(this.deviceHandle);
                }
                // During shutdown the timer is stopped and this form closes, instead of clearing
                // Window for a reconnect.
                if (this.isShuttingDown == true) { this.timer1.Stop();this.Close(); return; }
                // Clearing Window makes the next tick take the connect path again.
                Window = null;
            }
           
        }

    }

    /// <summary>
    /// The SDK is terminated once, and IsOpened is reset so that OpenForm can initialise it again.
    /// </summary>
    private void ControlPanelForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (IsOpened == true)
        {
            NativeApi.EdsTerminateSDK();
            IsOpened = false;
        }
    }

    private void shutter_Click(object sender, EventArgs e)
    {
        CloseForm();
    }

    private void input_title_Click(object sender, EventArgs e)
    {
        RunFirstAction();
    }

    private void button1_Click(object sender, EventArgs e)
    {
        RunSecondAction();

    }

    private void button2_Click(object sender, EventArgs e)
    {
        TryThirdAction();
    }

    private void button4_Click(object sender, EventArgs e)
    {
        ApplyActiveState();
    }

    private void button3_Click(object sender, EventArgs e)
    {
        ApplyInactiveState();
    }

    private void button5_Click(object sender, EventArgs e)
    {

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
        this.components = new System.ComponentModel.Container();
        this.timer1 = new System.Windows.Forms.Timer(this.components);
        this.shutterButton = new System.Windows.Forms.Button();
        this.inputTitleButton = new System.Windows.Forms.Button();
        this.button1 = new System.Windows.Forms.Button();
        this.button2 = new System.Windows.Forms.Button();
        this.button3 = new System.Windows.Forms.Button();
        this.button4 = new System.Windows.Forms.Button();
        this.button5 = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // timer1
        // 
        this.timer1.Tick += new System.EventHandler(this.cam_setup);
        // 
        // shutter
        // 
        this.shutterButton.Location = new System.Drawing.Point(23, 26);
        this.shutterButton.Name = "shutter";
        this.shutterButton.Size = new System.Drawing.Size(87, 31);
        this.shutterButton.TabIndex = 0;
        this.shutterButton.Text = "Shutter";
        this.shutterButton.UseVisualStyleBackColor = true;
        this.shutterButton.Click += new System.EventHandler(this.shutter_Click);
        // 
        // input_title
        // 
        this.inputTitleButton.Location = new System.Drawing.Point(23, 79);
        this.inputTitleButton.Name = "input_title";
        this.inputTitleButton.Size = new System.Drawing.Size(87, 31);
        this.inputTitleButton.TabIndex = 1;
        this.inputTitleButton.Text = "AutoF-";
        this.inputTitleButton.UseVisualStyleBackColor = true;
        this.inputTitleButton.Click += new System.EventHandler(this.input_title_Click);
        // 
        // button1
        // 
        this.button1.Location = new System.Drawing.Point(23, 127);
        this.button1.Name = "button1";
        this.button1.Size = new System.Drawing.Size(87, 31);
        this.button1.TabIndex = 2;
        this.button1.Text = "AutoF+";
        this.button1.UseVisualStyleBackColor = true;
        this.button1.Click += new System.EventHandler(this.button1_Click);
        // 
        // button2
        // 
        this.button2.Location = new System.Drawing.Point(23, 175);
        this.button2.Name = "button2";
        this.button2.Size = new System.Drawing.Size(87, 31);
        this.button2.TabIndex = 3;
        this.button2.Text = "AutoG+";
        this.button2.UseVisualStyleBackColor = true;
        this.button2.Click += new System.EventHandler(this.button2_Click);
        // 
        // button3
        // 
        this.button3.Location = new System.Drawing.Point(132, 79);
        this.button3.Name = "button3";
        this.button3.Size = new System.Drawing.Size(87, 31);
        this.button3.TabIndex = 7;
        this.button3.Text = "Saturation";
        this.button3.UseVisualStyleBackColor = true;
        this.button3.Click += new System.EventHandler(this.button3_Click);
        // 
        // button4
        // 
        this.button4.Location = new System.Drawing.Point(132, 26);
        this.button4.Name = "button4";
        this.button4.Size = new System.Drawing.Size(87, 31);
        this.button4.TabIndex = 6;
        this.button4.Text = "Stop";
        this.button4.UseVisualStyleBackColor = true;
        this.button4.Click += new System.EventHandler(this.button4_Click);
        // 
        // button5
        // 
        this.button5.Location = new System.Drawing.Point(132, 127);
        this.button5.Name = "button5";
        this.button5.Size = new System.Drawing.Size(87, 31);
        this.button5.TabIndex = 8;
        this.button5.Text = "WB";
        this.button5.UseVisualStyleBackColor = true;
        this.button5.Click += new System.EventHandler(this.button5_Click);
        // 
        // cam_setup
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(289, 300);
        this.Controls.Add(this.button5);
        this.Controls.Add(this.button3);
        this.Controls.Add(this.button4);
        this.Controls.Add(this.button2);
        this.Controls.Add(this.button1);
        this.Controls.Add(this.inputTitleButton);
        this.Controls.Add(this.shutterButton);
        this.Name = "cam_setup";
        this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ControlPanelForm_FormClosing);
        this.Load += new System.EventHandler(this.ControlPanelForm_Load);
        this.ResumeLayout(false);

    } 
}
