/*
 * Builds a window whose controls act as listeners and command senders for a shared command
 * dispatcher and event dispatcher. The constructor creates the controls, registers the listener
 * controls with the dispatcher's context, and requests property descriptions and values by numeric
 * id. It also binds each button and radio button to the command id it raises through the event
 * dispatcher. Public methods send commands through Execute, and the state callbacks switch to the
 * UI thread before they enable, disable or check controls. SuspendCapture, ResumeCapture and
 * ToggleSpeed set two flags that the next UpdateCheckState call acts on and clears. Closing raises
 * teardown commands and then removes the listeners.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

public sealed class MainForm : Form
{
    /// <summary>
    /// Set by SuspendCapture and ResumeCapture; the next UpdateCheckState call sends StartLiveView
    /// when it is true and then clears it.
    /// </summary>
    private bool _restartPending;

    /// <summary>
    /// Static, so every MainForm instance shares it. ToggleSpeed sets it after it requests movie
    /// mode, UpdateCheckState sends StartRecording when it is true and then clears it, and
    /// CancelSpeedChange also clears it.
    /// </summary>
    public static bool StopQueued;

    private readonly CommandDispatcher _dispatcher;

    private readonly EventDispatcher _events;

    private IContainer components;

    private PreviewBox _previewBox;

    private ClickableButton _takePictureButton;

    private ClickableButton _pressHalfwayButton;

    private ClickableButton _pressOffButton;

    private ClickableButton _startLiveViewButton;

    private ClickableButton _endLiveViewButton;

    private ComboSelector _liveViewAfModeComboBox;

    private Label _liveViewAfModeLabel;

    private MessageHandler _statusValueLabel;

    private Label _statusCaptionLabel;

    private Label _errorCaptionLabel;

    private ErrorCodeHandler _errorValueLabel;

    private Label _zoomCaptionLabel;

    private Label _zoomValueLabel;

    private MouseForwardingControl _zoomTrackBar;

    private SaveSelector _saveToComboBox;

    private CaptureModeSelector _captureModeComboBox;

    private Label _captureModeLabel;

    private Label _focusLabel;

    private ClickableButton _focusNear3Button;

    private ClickableButton _focusNear2Button;

    private ClickableButton _focusNear1Button;

    private ClickableButton _focusFar1Button;

    private ClickableButton _focusFar2Button;

    private ClickableButton _focusFar3Button;

    private ClickableButton _afOnButton;

    private ClickableButton _afOffButton;

    private ClickableButton _pressCompletelyButton;

    private Panel _settingsPanel;

    private Label _settingsTitleLabel;

    private Label _liveViewZoomLabel;

    private ClickableButton _zoomFitButton;

    private ClickableButton _zoomInButton;

    private Label _positionLabel;

    private ClickableButton _moveUpButton;

    private ClickableButton _moveLeftButton;

    private ClickableButton _moveRightButton;

    private ClickableButton _moveDownButton;

    private StateChangeHandler _stateChangeHandler;

    private Label _deviceLabel;

    private ModeSelector _modeComboBox;

    private ContrastSelector _contrastComboBox;

    private BrightnessSelector _brightnessComboBox;

    private PresetSelector _presetComboBox;

    private KeyedComboBox _regionComboBox;

    private SourceSelector _sourceComboBox;

    private ListSelectionBox _listSelectionComboBox;

    private ErrorCodeComboBox _errorCodeComboBox;

    private DeviceSelector _deviceComboBox;

    private Label _saveToLabel;

    private Label _modeLabel;

    private Label _contrastLabel;

    private Label _brightnessLabel;

    private Label _presetLabel;

    private Label _regionLabel;

    private Label _sourceLabel;

    private Label _listSelectionLabel;

    private Label _errorCodeLabel;

    private Label _statusTextCaptionLabel;

    private StatusTextHandler _statusTextHandler;

    private Label _info1CaptionLabel;

    private Label _info2CaptionLabel;

    private Label _info3CaptionLabel;

    private Label _info2ValueLabel;

    private Label _info3ValueLabel;

    private Label _info1ValueLabel;

    private Label _shootingModeLabel;

    private SelectableRadioButton _stillModeRadioButton;

    private SelectableRadioButton _movieModeRadioButton;

    private ClickableButton _startRecordingButton;

    private ClickableButton _stopRecordingButton;

    private Panel _shootingModePanel;

    private ClickableButton _displayToggleButton;

    private Label _listHandlerLabel;

    private ListSelectionHandler _listHandlerComboBox;

    private ClickableButton _applyOptionButton;

    private Label _optionLabel;

    private Panel _optionPanel;

    private SelectableRadioButton _optionOnRadioButton;

    private SelectableRadioButton _optionOffRadioButton;

    /// <summary>
    /// Starts true. Only the nonzero branch of UpdateCheckState sets it false; SuspendCapture and
    /// the zero branch set it back to true.
    /// </summary>
    private bool _captureEnabled = true;

    /// <summary>
    /// The constructor registers every entry with the context and FormClosing unregisters them from
    /// this same list, so the two stay paired.
    /// </summary>
    private readonly List<IMessageHandler> _handlers = new List<IMessageHandler>();

    public MainForm(CameraControlForm owner, ref CommandDispatcher dispatcher, ref EventDispatcher events)
    {
        // Must run first: every control field used below is created there and is null until then.
        InitializeComponent();
        _dispatcher = dispatcher;
        _events = events;
        _handlers.Add(_deviceComboBox);
        _handlers.Add(_listSelectionComboBox);
        _handlers.Add(_previewBox);
        _handlers.Add(_errorCodeComboBox);
        _handlers.Add(_sourceComboBox);
        _handlers.Add(_presetComboBox);
        _handlers.Add(_brightnessComboBox);
        _handlers.Add(_contrastComboBox);
        _handlers.Add(_liveViewAfModeComboBox);
        _handlers.Add(_modeComboBox);
        _handlers.Add(_regionComboBox);
        _handlers.Add(_statusValueLabel);
        _handlers.Add(_errorValueLabel);
        _handlers.Add(_zoomTrackBar);
        _handlers.Add(_saveToComboBox);
        _handlers.Add(_captureModeComboBox);
        _handlers.Add(_stateChangeHandler);
        _handlers.Add(_statusTextHandler);
        _handlers.Add(_listHandlerComboBox);
        // Blocks the constructing thread for 500 ms before any listener is registered.
        Thread.Sleep(500);
        _handlers.ForEach(RegisterHandler);

        // Listeners were registered above, so they are already in place when these description
        // requests are dispatched. Each control receives the event dispatcher just before the
        // request for its own property.
        _deviceComboBox.SetHost(ref _events);
        RequestPropertyDescription(1078);
        _listSelectionComboBox.SetNotifier(ref _events);
        RequestPropertyDescription(1029);
        _previewBox.SetHost(ref _events);
        _errorCodeComboBox.SetHost(ref _events);
        RequestPropertyDescription(1030);
        _sourceComboBox.SetHost(ref _events);
        RequestPropertyDescription(1026);
        _presetComboBox.SetHost(ref _events);
        RequestPropertyDescription(1027);
        _brightnessComboBox.SetHost(ref _events);
        RequestPropertyDescription(1031);
        _contrastComboBox.SetHost(ref _events);
        RequestPropertyDescription(256);
        _liveViewAfModeComboBox.SetHost(ref _events);
        RequestPropertyDescription(1294);
        _modeComboBox.SetHost(ref _events);
        RequestPropertyDescription(1025);
        _regionComboBox.SetHost(ref _events);
        RequestPropertyDescription(262);
        // A value request rather than a description request, sent between the region and
        // capture-mode setup.
        RequestProperty(1028);
        _captureModeComboBox.SetHost(ref _events);
        RequestPropertyDescription(1537);
        _listHandlerComboBox.SetHost(ref _events);
        RequestPropertyDescription(16778275);
        _zoomTrackBar.SetHost(ref _events);
        // Seeds the label from the track bar's current value, because ZoomTrackBar_ValueChanged
        // only runs on later changes.
        _zoomValueLabel.Text = _zoomTrackBar.Value.ToString();
        RequestPropertyDescription(1536);

        // InitializeComponent set every button target to None; these pairs give each button the
        // event dispatcher and the command id it raises when clicked.
        _takePictureButton.SetHandler(ref _events);
        _takePictureButton.SetTarget(Commands.CommandId.TakePicture);
        _pressHalfwayButton.SetHandler(ref _events);
        _pressHalfwayButton.SetTarget(Commands.CommandId.PressHalfway);
        _pressCompletelyButton.SetHandler(ref _events);
        _pressCompletelyButton.SetTarget(Commands.CommandId.PressCompletely);
        _pressOffButton.SetHandler(ref _events);
        _pressOffButton.SetTarget(Commands.CommandId.PressOff);
        _startLiveViewButton.SetHandler(ref _events);
        _startLiveViewButton.SetTarget(Commands.CommandId.StartLiveView);
        _endLiveViewButton.SetHandler(ref _events);
        _endLiveViewButton.SetTarget(Commands.CommandId.EndLiveView);
        _focusNear3Button.SetHandler(ref _events);
        _focusNear3Button.SetTarget(Commands.CommandId.FocusNear3);
        _focusNear2Button.SetHandler(ref _events);
        _focusNear2Button.SetTarget(Commands.CommandId.FocusNear2);
        _focusNear1Button.SetHandler(ref _events);
        _focusNear1Button.SetTarget(Commands.CommandId.FocusNear1);
        _focusFar1Button.SetHandler(ref _events);
        _focusFar1Button.SetTarget(Commands.CommandId.FocusFar1);
        _focusFar2Button.SetHandler(ref _events);
        _focusFar2Button.SetTarget(Commands.CommandId.FocusFar2);
        _focusFar3Button.SetHandler(ref _events);
        _focusFar3Button.SetTarget(Commands.CommandId.FocusFar3);
        _afOnButton.SetHandler(ref _events);
        _afOnButton.SetTarget(Commands.CommandId.AfOn);
        _afOffButton.SetHandler(ref _events);
        _afOffButton.SetTarget(Commands.CommandId.AfOff);
        _zoomFitButton.SetHandler(ref _events);
        _zoomFitButton.SetTarget(Commands.CommandId.ZoomFit);
        _zoomInButton.SetHandler(ref _events);
        _zoomInButton.SetTarget(Commands.CommandId.ZoomIn);
        _moveUpButton.SetHandler(ref _events);
        _moveUpButton.SetTarget(Commands.CommandId.MoveUp);
        _moveLeftButton.SetHandler(ref _events);
        _moveLeftButton.SetTarget(Commands.CommandId.MoveLeft);
        _moveRightButton.SetHandler(ref _events);
        _moveRightButton.SetTarget(Commands.CommandId.MoveRight);
        _moveDownButton.SetHandler(ref _events);
        _moveDownButton.SetTarget(Commands.CommandId.MoveDown);
        _startRecordingButton.SetHandler(ref _events);
        _startRecordingButton.SetTarget(Commands.CommandId.StartRecording);
        _stopRecordingButton.SetHandler(ref _events);
        _stopRecordingButton.SetTarget(Commands.CommandId.StopRecording);
        _displayToggleButton.SetHandler(ref _events);
        _displayToggleButton.SetTarget(Commands.CommandId.ToggleDisplay);
        // UpdateInfoText later rewrites this text, choosing between two strings by the context's
        // Temperature value.
        _displayToggleButton.Text = StringResolver.LookupString(1204559272);
        _applyOptionButton.SetHandler(ref _events);
        _applyOptionButton.SetTarget(Commands.CommandId.ApplyOption);

        _stillModeRadioButton.SetOwner(ref _events);
        _stillModeRadioButton.SetValue(Commands.CommandId.StillMode);
        _movieModeRadioButton.SetOwner(ref _events);
        _movieModeRadioButton.SetValue(Commands.CommandId.MovieMode);
        // Picks the initial still or movie check from Sharpness. _restartPending is still false
        // here, so no StartLiveView is sent. StopQueued is static, though, and a true value left
        // by another instance would send StartRecording.
        UpdateCheckState(_dispatcher.GetContext().Sharpness());

        _optionOnRadioButton.SetOwner(ref _events);
        _optionOnRadioButton.SetValue(Commands.CommandId.OptionOn);
        _optionOffRadioButton.SetOwner(ref _events);
        _optionOffRadioButton.SetValue(Commands.CommandId.OptionOff);
        // Both option radios are disabled when Contrast is uint.MaxValue or the low bit of
        // Sharpness is set. For example, Sharpness 3 gives 3 & 1 = 1 and disables them, while
        // Sharpness 2 leaves them enabled unless Contrast is uint.MaxValue.
        if (_dispatcher.GetContext().Contrast() == uint.MaxValue || (_dispatcher.GetContext().Sharpness() & 1u) != 0u)
        {
            _optionOnRadioButton.Enabled = false;
            _optionOffRadioButton.Enabled = false;
        }
        // A nonzero Saturation checks the On radio; zero checks Off.
        UpdateOptionCheck(_dispatcher.GetContext().Saturation());
        // The four move buttons are enabled unless AfMode returns 2.
        SetPadEnabled(_dispatcher.GetContext().AfMode() != 2u);

        // IsEnabled splits the controls. When it is true, the live-view zoom and focus controls
        // are enabled; when it is false, the capture-mode and zoom caption and value controls are.
        // The track bar starts disabled either way, and StartLiveViewButton_Click enables it.
        _liveViewZoomLabel.Enabled = _dispatcher.GetContext().IsEnabled();
        _zoomFitButton.Enabled = _dispatcher.GetContext().IsEnabled();
        _zoomInButton.Enabled = _dispatcher.GetContext().IsEnabled();
        _focusLabel.Enabled = _dispatcher.GetContext().IsEnabled();
        _captureModeLabel.Enabled = !_dispatcher.GetContext().IsEnabled();
        _captureModeComboBox.Enabled = !_dispatcher.GetContext().IsEnabled();
        _zoomCaptionLabel.Enabled = !_dispatcher.GetContext().IsEnabled();
        _zoomTrackBar.Enabled = false;
        _zoomValueLabel.Enabled = !_dispatcher.GetContext().IsEnabled();

        // These value requests go out only after all listeners and hosts are set up.
        RequestProperty(1294);
        RequestProperty(1034);
        RequestProperty(8);
        RequestProperty(16778261);
        RequestProperty(16778274);
        // FormClosing mirrors this: it raises EndRemote under the same IsEnabled condition.
        if (!_dispatcher.GetContext().IsEnabled())
        {
            _events.Raise(Commands.CommandId.BeginRemote, IntPtr.Zero);
        }
        // Sets all three info labels to the same string. The call also sets the toggle button's
        // text from Temperature.
        UpdateInfoText(StringResolver.LookupString(1204552306), StringResolver.LookupString(1204552306), StringResolver.LookupString(1204552306));
        // Set on the owner only after every setup step above has run.
        owner.IsLiveViewOpen = true;
    }

    public bool IsEmulatorRunning()
    {
        return _dispatcher.GetContext().IsLocked();
    }

    public bool IsCaptureEnabled()
    {
        return _captureEnabled;
    }

    /// <summary>
    /// Wraps the command and its pointer-sized parameter in a Commands object and hands it to the
    /// dispatcher's Visit. The public methods below send commands this way, while the bound buttons
    /// raise theirs through _events.
    /// </summary>
    private void Execute(Commands.CommandId command, IntPtr parameter)
    {
        _dispatcher.Visit(new Commands(command, parameter));
    }

    private void RequestPropertyDescription(uint propertyId)
    {
        // The id is widened to long and then to IntPtr so it travels in the message's
        // pointer-sized parameter; RequestProperty does the same with a different message kind.
        _dispatcher.GetContext().Dispatch(new ErrorReport(ErrorReport.MessageKind.RequestPropertyDesc, (IntPtr)(long)propertyId));
    }

    private void RequestProperty(uint propertyId)
    {
        _dispatcher.GetContext().Dispatch(new ErrorReport(ErrorReport.MessageKind.RequestProperty, (IntPtr)(long)propertyId));
    }

    public void StartEmulation()
    {
        Execute(Commands.CommandId.StartLiveView, IntPtr.Zero);
    }

    public void StopEmulation()
    {
        Execute(Commands.CommandId.EndLiveView, IntPtr.Zero);
    }

    /// <summary>
    /// Marks capture enabled at once rather than waiting for UpdateCheckState. That call will also
    /// send StartLiveView because the restart flag is set.
    /// </summary>
    public void SuspendCapture()
    {
        _restartPending = true;
        Execute(Commands.CommandId.StillMode, IntPtr.Zero);
        _captureEnabled = true;
    }

    /// <summary>
    /// Leaves _captureEnabled unchanged; it turns false only when UpdateCheckState later receives a
    /// nonzero state.
    /// </summary>
    public void ResumeCapture()
    {
        _restartPending = true;
        Execute(Commands.CommandId.MovieMode, IntPtr.Zero);
    }

    /// <summary>
    /// If capture is disabled, first switches to still mode. While CaptureSettings.IsRecording is
    /// true it only sets PendingSnapshot and returns without sending TakePicture.
    /// </summary>
    public void TriggerReset()
    {
        if (!_captureEnabled)
        {
            SuspendCapture();
        }
        if (CaptureSettings.IsRecording)
        {
            CaptureSettings.PendingSnapshot = true;
            return;
        }
        Execute(Commands.CommandId.TakePicture, IntPtr.Zero);
    }

    public void ToggleSpeed()
    {
        // When capture is enabled, this requests movie mode and queues StartRecording, which
        // UpdateCheckState sends once the mode change is reported. Otherwise it sends
        // StartRecording directly.
        if (_captureEnabled)
        {
            ResumeCapture();
            StopQueued = true;
            return;
        }
        Execute(Commands.CommandId.StartRecording, IntPtr.Zero);
    }

    public void CancelSpeedChange()
    {
        Execute(Commands.CommandId.StopRecording, IntPtr.Zero);
        // Clearing the flag stops a mode change still in progress from starting recording in
        // UpdateCheckState.
        StopQueued = false;
    }

    public void SendKeyByName(string keyName)
    {
        uint keyCode;
        // If keyName is not in the dictionary, TryGetValue leaves keyCode at 0, and SendKey is
        // still sent with 0.
        CaptureSettings.KeyCodes.TryGetValue(keyName, out keyCode);
        Execute(Commands.CommandId.SendKey, (IntPtr)(long)keyCode);
    }

    public void SetRegionCode(string code)
    {
        uint key = _regionComboBox.FindKey(code);
        // The key from FindKey is passed on as the parameter without a check in this method.
        Execute(Commands.CommandId.SetRegion, (IntPtr)(long)key);
    }

    public bool CopyChannelItems(ComboBox target)
    {
        // Copies only when the item counts differ, so a list of the same length but different
        // items is left alone. For example, a target with 3 items and a source with 5 is cleared
        // and refilled with 5, and the method returns true.
        if (target.Items.Count != _sourceComboBox.Items.Count)
        {
            target.Items.Clear();
            for (int i = 0; i < _sourceComboBox.Items.Count; i++)
            {
                target.Items.Add(_sourceComboBox.Items[i]);
            }
            target.Enabled = _sourceComboBox.Enabled;
            return true;
        }
        return false;
    }

    public bool CopyRegionItems(ComboBox target)
    {
        // Same count-based copy as CopyChannelItems, using the region list as the source.
        if (target.Items.Count != _regionComboBox.Items.Count)
        {
            target.Items.Clear();
            for (int i = 0; i < _regionComboBox.Items.Count; i++)
            {
                target.Items.Add(_regionComboBox.Items[i]);
            }
            target.Enabled = _regionComboBox.Enabled;
            return true;
        }
        return false;
    }

    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Processes pending window messages before the teardown commands are raised.
        Application.DoEvents();
        if (!_dispatcher.GetContext().IsEnabled())
        {
            _events.Raise(Commands.CommandId.EndRemote, IntPtr.Zero);
        }
        // Teardown order: EndRemote when IsEnabled is false, then PressOff, AfOff and EndLiveView.
        // The listeners are removed only after all of these are raised.
        _events.Raise(Commands.CommandId.PressOff, IntPtr.Zero);
        _events.Raise(Commands.CommandId.AfOff, IntPtr.Zero);
        _events.Raise(Commands.CommandId.EndLiveView, IntPtr.Zero);
        _handlers.ForEach(UnregisterHandler);
    }

    private void ZoomTrackBar_ValueChanged(object sender, EventArgs e)
    {
        _zoomValueLabel.Text = _zoomTrackBar.Value.ToString();
    }

    private void StartLiveViewButton_Click(object sender, EventArgs e)
    {
        // Enables the track bar only when IsEnabled is false, matching the constructor's split of
        // controls.
        if (!_dispatcher.GetContext().IsEnabled())
        {
            _zoomTrackBar.Enabled = true;
        }
    }

    private void EndLiveViewButton_Click(object sender, EventArgs e)
    {
        _zoomTrackBar.Enabled = false;
    }

    public void SetPadEnabled(bool enabled)
    {
        // Called from any thread: off the UI thread it re-invokes itself synchronously through
        // Invoke and returns, so the controls are only touched on the UI thread. The other public
        // Update and Set methods use the same pattern.
        if (InvokeRequired)
        {
            Invoke(new Action(() => SetPadEnabled(enabled)));
            return;
        }
        _moveUpButton.Enabled = enabled;
        _moveLeftButton.Enabled = enabled;
        _moveRightButton.Enabled = enabled;
        _moveDownButton.Enabled = enabled;
    }

    public void UpdateInfoText(string first, string second, string third)
    {
        if (InvokeRequired)
        {
            Invoke(new Action(() => UpdateInfoText(first, second, third)));
            return;
        }
        _info1ValueLabel.Text = first;
        _info2ValueLabel.Text = second;
        _info3ValueLabel.Text = third;
        // Temperature 0 selects one toggle-button string; any other value restores the one set in
        // the constructor.
        if (_dispatcher.GetContext().Temperature() == 0u)
        {
            _displayToggleButton.Text = StringResolver.LookupString(1204559292);
            return;
        }
        _displayToggleButton.Text = StringResolver.LookupString(1204559272);
    }

    public void SetCrossCursor(bool cross)
    {
        if (InvokeRequired)
        {
            Invoke(new Action(() => SetCrossCursor(cross)));
            return;
        }
        if (cross)
        {
            Cursor = Cursors.Cross;
            return;
        }
        Cursor = Cursors.Default;
    }

    private void PreviewBox_MouseClick(object sender, MouseEventArgs e)
    {
        // Acts only while the form cursor is the cross that SetCrossCursor(true) sets.
        if (Cursor == Cursors.Cross)
        {
            // Default dimensions of 6720 by 4480, replaced when the context's Name matches one of
            // the looked-up strings.
            int sensorWidth = 6720;
            int sensorHeight = 4480;
            if (_dispatcher.GetContext().Name() == StringResolver.LookupString(1204559249))
            {
                sensorWidth = 6240;
                sensorHeight = 4160;
            }
            else if (_dispatcher.GetContext().Name() == StringResolver.LookupString(1204559332) || _dispatcher.GetContext().Name() == StringResolver.LookupString(1204559297))
            {
                sensorWidth = 5472;
                sensorHeight = 3648;
            }
            NativeApi.EdsPoint point;
            // Scales preview pixels to the chosen dimensions. For example, with the default 450 by
            // 325 box, a click at (225, 162) gives x = 6720 / 450 * 225 = 3360 and y = 4480 / 325
            // * 162 ≈ 2233.
            point.x = (int)((double)sensorWidth / _previewBox.Width * e.X);
            point.y = (int)((double)sensorHeight / _previewBox.Height * e.Y);
            // Clamps to the range 0 to size minus 1. A click at X = 450 would give 6720, which is
            // clamped to 6719.
            if (point.x > sensorWidth - 1)
            {
                point.x = sensorWidth - 1;
            }
            else if (point.x < 0)
            {
                point.x = 0;
            }
            if (point.y > sensorHeight - 1)
            {
                point.y = sensorHeight - 1;
            }
            else if (point.y < 0)
            {
                point.y = 0;
            }
            // Packs x into the high 16 bits and y into the low 16: 3360 << 16 | 2233 = 220203193.
            // The message below carries a zero parameter, so the position travels only through
            // SetFocusPosition.
            _dispatcher.GetContext().SetFocusPosition(point.x << 16 | point.y);
            _dispatcher.GetContext().Dispatch(new ErrorReport(ErrorReport.MessageKind.FocusPointChanged, IntPtr.Zero));
        }
    }

    public void UpdateCheckState(uint state)
    {
        if (InvokeRequired)
        {
            Invoke(new Action(() => UpdateCheckState(state)));
            return;
        }
        // State 0 checks still mode and marks capture enabled. Its focus buttons are enabled only
        // when IsEnabled is true. Any nonzero state checks movie mode, disables the six focus
        // buttons and marks capture disabled.
        if (state == 0u)
        {
            _stillModeRadioButton.Checked = true;
            if (_dispatcher.GetContext().IsEnabled())
            {
                _focusNear3Button.Enabled = true;
                _focusNear2Button.Enabled = true;
                _focusNear1Button.Enabled = true;
                _focusFar1Button.Enabled = true;
                _focusFar2Button.Enabled = true;
                _focusFar3Button.Enabled = true;
            }
            _captureEnabled = true;
        }
        else
        {
            _movieModeRadioButton.Checked = true;
            _focusNear3Button.Enabled = false;
            _focusNear2Button.Enabled = false;
            _focusNear1Button.Enabled = false;
            _focusFar1Button.Enabled = false;
            _focusFar2Button.Enabled = false;
            _focusFar3Button.Enabled = false;
            _captureEnabled = false;
        }
        // Acts on the flags set by SuspendCapture, ResumeCapture and ToggleSpeed, then clears both
        // even if neither command was sent.
        if (_restartPending)
        {
            Execute(Commands.CommandId.StartLiveView, IntPtr.Zero);
        }
        if (StopQueued)
        {
            Execute(Commands.CommandId.StartRecording, IntPtr.Zero);
        }
        _restartPending = false;
        StopQueued = false;
    }

    public void UpdateOptionCheck(uint state)
    {
        if (InvokeRequired)
        {
            Invoke(new Action(() => UpdateOptionCheck(state)));
            return;
        }
        // Any nonzero state checks On; only 0 checks Off.
        if (state != 0u)
        {
            _optionOnRadioButton.Checked = true;
            return;
        }
        _optionOffRadioButton.Checked = true;
    }

    private void MainForm_Load(object sender, EventArgs e)
    {
        // The form is created minimized in InitializeComponent and hides itself on Load.
        Hide();
    }

    protected override void Dispose(bool disposing)
    {
        // Disposes the designer container only when disposing from code and the container exists.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and lays out every control inside SuspendLayout and ResumeLayout, and takes names
    /// and texts from StringResolver. Every command target and radio value is set to None here, and
    /// the constructor binds the real ones. Only the track bar, the preview box, the live-view
    /// buttons and the form itself get event handlers. The track bar's Maximum of 20 with the
    /// default Minimum gives the range 0 to 20.
    /// </summary>
    private void InitializeComponent()
    {
        _liveViewAfModeLabel = new Label();
        _statusCaptionLabel = new Label();
        _errorCaptionLabel = new Label();
        _zoomCaptionLabel = new Label();
        _zoomValueLabel = new Label();
        _captureModeLabel = new Label();
        _focusLabel = new Label();
        _settingsPanel = new Panel();
        _listHandlerComboBox = new ListSelectionHandler();
        _listHandlerLabel = new Label();
        _modeComboBox = new ModeSelector();
        _contrastComboBox = new ContrastSelector();
        _brightnessComboBox = new BrightnessSelector();
        _presetComboBox = new PresetSelector();
        _regionComboBox = new KeyedComboBox();
        _sourceComboBox = new SourceSelector();
        _listSelectionComboBox = new ListSelectionBox();
        _errorCodeComboBox = new ErrorCodeComboBox();
        _deviceComboBox = new DeviceSelector();
        _saveToLabel = new Label();
        _modeLabel = new Label();
        _contrastLabel = new Label();
        _brightnessLabel = new Label();
        _presetLabel = new Label();
        _regionLabel = new Label();
        _sourceLabel = new Label();
        _listSelectionLabel = new Label();
        _errorCodeLabel = new Label();
        _deviceLabel = new Label();
        _settingsTitleLabel = new Label();
        _saveToComboBox = new SaveSelector();
        _captureModeComboBox = new CaptureModeSelector();
        _liveViewZoomLabel = new Label();
        _positionLabel = new Label();
        _statusTextCaptionLabel = new Label();
        _info1CaptionLabel = new Label();
        _info2CaptionLabel = new Label();
        _info3CaptionLabel = new Label();
        _info2ValueLabel = new Label();
        _info3ValueLabel = new Label();
        _info1ValueLabel = new Label();
        _shootingModeLabel = new Label();
        _shootingModePanel = new Panel();
        _stillModeRadioButton = new SelectableRadioButton();
        _movieModeRadioButton = new SelectableRadioButton();
        _applyOptionButton = new ClickableButton();
        _displayToggleButton = new ClickableButton();
        _stopRecordingButton = new ClickableButton();
        _startRecordingButton = new ClickableButton();
        _statusTextHandler = new StatusTextHandler();
        _stateChangeHandler = new StateChangeHandler();
        _moveDownButton = new ClickableButton();
        _moveRightButton = new ClickableButton();
        _moveLeftButton = new ClickableButton();
        _moveUpButton = new ClickableButton();
        _zoomInButton = new ClickableButton();
        _zoomFitButton = new ClickableButton();
        _pressCompletelyButton = new ClickableButton();
        _afOffButton = new ClickableButton();
        _afOnButton = new ClickableButton();
        _focusFar3Button = new ClickableButton();
        _focusFar2Button = new ClickableButton();
        _focusFar1Button = new ClickableButton();
        _focusNear1Button = new ClickableButton();
        _focusNear2Button = new ClickableButton();
        _focusNear3Button = new ClickableButton();
        _zoomTrackBar = new MouseForwardingControl();
        _errorValueLabel = new ErrorCodeHandler();
        _statusValueLabel = new MessageHandler();
        _liveViewAfModeComboBox = new ComboSelector();
        _endLiveViewButton = new ClickableButton();
        _startLiveViewButton = new ClickableButton();
        _pressOffButton = new ClickableButton();
        _pressHalfwayButton = new ClickableButton();
        _takePictureButton = new ClickableButton();
        _previewBox = new PreviewBox();
        _optionLabel = new Label();
        _optionPanel = new Panel();
        _optionOnRadioButton = new SelectableRadioButton();
        _optionOffRadioButton = new SelectableRadioButton();
        _settingsPanel.SuspendLayout();
        _shootingModePanel.SuspendLayout();
        ((ISupportInitialize)_zoomTrackBar).BeginInit();
        ((ISupportInitialize)_previewBox).BeginInit();
        _optionPanel.SuspendLayout();
        SuspendLayout();
        //
        // _liveViewAfModeLabel
        //
        _liveViewAfModeLabel.AutoSize = true;
        _liveViewAfModeLabel.Location = new Point(461, 76);
        _liveViewAfModeLabel.Name = StringResolver.LookupString(1204559327);
        _liveViewAfModeLabel.Size = new Size(76, 13);
        _liveViewAfModeLabel.TabIndex = 30;
        _liveViewAfModeLabel.Text = StringResolver.LookupString(1204559148);
        //
        // _statusCaptionLabel
        //
        _statusCaptionLabel.AutoSize = true;
        _statusCaptionLabel.Location = new Point(12, 554);
        _statusCaptionLabel.Name = StringResolver.LookupString(1204559167);
        _statusCaptionLabel.Size = new Size(75, 13);
        _statusCaptionLabel.TabIndex = 41;
        _statusCaptionLabel.Text = StringResolver.LookupString(1204559117);
        //
        // _errorCaptionLabel
        //
        _errorCaptionLabel.AutoSize = true;
        _errorCaptionLabel.Location = new Point(232, 554);
        _errorCaptionLabel.Name = StringResolver.LookupString(1204559202);
        _errorCaptionLabel.Size = new Size(69, 13);
        _errorCaptionLabel.TabIndex = 42;
        _errorCaptionLabel.Text = StringResolver.LookupString(1204559216);
        //
        // _zoomCaptionLabel
        //
        _zoomCaptionLabel.AutoSize = true;
        _zoomCaptionLabel.Location = new Point(451, 551);
        _zoomCaptionLabel.Name = StringResolver.LookupString(1204559172);
        _zoomCaptionLabel.Size = new Size(56, 13);
        _zoomCaptionLabel.TabIndex = 46;
        _zoomCaptionLabel.Text = StringResolver.LookupString(1204559186);
        //
        // _zoomValueLabel
        //
        _zoomValueLabel.AutoSize = true;
        _zoomValueLabel.Location = new Point(831, 553);
        _zoomValueLabel.Name = StringResolver.LookupString(1204559010);
        _zoomValueLabel.Size = new Size(70, 13);
        _zoomValueLabel.TabIndex = 48;
        _zoomValueLabel.Text = StringResolver.LookupString(1204559024);
        //
        // _captureModeLabel
        //
        _captureModeLabel.AutoSize = true;
        _captureModeLabel.Location = new Point(12, 385);
        _captureModeLabel.Name = StringResolver.LookupString(1204558980);
        _captureModeLabel.Size = new Size(59, 13);
        _captureModeLabel.TabIndex = 55;
        _captureModeLabel.Text = StringResolver.LookupString(1204558994);
        //
        // _focusLabel
        //
        _focusLabel.AutoSize = true;
        _focusLabel.Location = new Point(461, 194);
        _focusLabel.Name = StringResolver.LookupString(1204559075);
        _focusLabel.Size = new Size(39, 13);
        _focusLabel.TabIndex = 56;
        _focusLabel.Text = StringResolver.LookupString(1204559089);
        //
        // _settingsPanel
        //
        _settingsPanel.BorderStyle = BorderStyle.FixedSingle;
        _settingsPanel.Controls.Add(_listHandlerComboBox);
        _settingsPanel.Controls.Add(_listHandlerLabel);
        _settingsPanel.Controls.Add(_modeComboBox);
        _settingsPanel.Controls.Add(_contrastComboBox);
        _settingsPanel.Controls.Add(_brightnessComboBox);
        _settingsPanel.Controls.Add(_presetComboBox);
        _settingsPanel.Controls.Add(_regionComboBox);
        _settingsPanel.Controls.Add(_sourceComboBox);
        _settingsPanel.Controls.Add(_listSelectionComboBox);
        _settingsPanel.Controls.Add(_errorCodeComboBox);
        _settingsPanel.Controls.Add(_deviceComboBox);
        _settingsPanel.Controls.Add(_saveToLabel);
        _settingsPanel.Controls.Add(_modeLabel);
        _settingsPanel.Controls.Add(_contrastLabel);
        _settingsPanel.Controls.Add(_brightnessLabel);
        _settingsPanel.Controls.Add(_presetLabel);
        _settingsPanel.Controls.Add(_regionLabel);
        _settingsPanel.Controls.Add(_sourceLabel);
        _settingsPanel.Controls.Add(_listSelectionLabel);
        _settingsPanel.Controls.Add(_errorCodeLabel);
        _settingsPanel.Controls.Add(_deviceLabel);
        _settingsPanel.Controls.Add(_settingsTitleLabel);
        _settingsPanel.Controls.Add(_saveToComboBox);
        _settingsPanel.Controls.Add(_captureModeComboBox);
        _settingsPanel.Controls.Add(_captureModeLabel);
        _settingsPanel.Location = new Point(6, 13);
        _settingsPanel.Name = StringResolver.LookupString(1204559102);
        _settingsPanel.Size = new Size(330, 452);
        _settingsPanel.TabIndex = 78;
        //
        // _listHandlerComboBox
        //
        _listHandlerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        _listHandlerComboBox.Enabled = false;
        _listHandlerComboBox.FormattingEnabled = true;
        _listHandlerComboBox.Location = new Point(98, 416);
        _listHandlerComboBox.Name = StringResolver.LookupString(1204559051);
        _listHandlerComboBox.Size = new Size(221, 21);
        _listHandlerComboBox.TabIndex = 91;
        //
        // _listHandlerLabel
        //
        _listHandlerLabel.AutoSize = true;
        _listHandlerLabel.Location = new Point(12, 419);
        _listHandlerLabel.Name = StringResolver.LookupString(1204559071);
        _listHandlerLabel.Size = new Size(71, 13);
        _listHandlerLabel.TabIndex = 90;
        _listHandlerLabel.Text = StringResolver.LookupString(1204558893);
        //
        // _modeComboBox
        //
        _modeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        _modeComboBox.Enabled = false;
        _modeComboBox.FormattingEnabled = true;
        _modeComboBox.Location = new Point(98, 311);
        _modeComboBox.Name = StringResolver.LookupString(1204558849);
        _modeComboBox.Size = new Size(221, 21);
        _modeComboBox.TabIndex = 8;
        //
        // _contrastComboBox
        //
        _contrastComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        _contrastComboBox.Enabled = false;
        _contrastComboBox.FormattingEnabled = true;
        _contrastComboBox.Location = new Point(98, 275);
        _contrastComboBox.Name = StringResolver.LookupString(1204558866);
        _contrastComboBox.Size = new Size(221, 21);
        _contrastComboBox.TabIndex = 7;
        //
        // _brightnessComboBox
        //
        _brightnessComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        _brightnessComboBox.Enabled = false;
        _brightnessComboBox.FormattingEnabled = true;
        _brightnessComboBox.Location = new Point(98, 239);
        _brightnessComboBox.Name = StringResolver.LookupString(1204558950);
        _brightnessComboBox.Size = new Size(221, 21);
        _brightnessComboBox.TabIndex = 6;
        //
        // _presetComboBox
        //
        _presetComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        _presetComboBox.Enabled = false;
        _presetComboBox.FormattingEnabled = true;
        _presetComboBox.Location = new Point(98, 205);
        _presetComboBox.Name = StringResolver.LookupString(1204558970);
        _presetComboBox.Size = new Size(221, 21);
        _presetComboBox.TabIndex = 5;
        //
        // _regionComboBox
        //
        _regionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        _regionComboBox.Enabled = false;
        _regionComboBox.FormattingEnabled = true;
        _regionComboBox.Location = new Point(98, 170);
        _regionComboBox.Name = StringResolver.LookupString(1204558926);
        _regionComboBox.Size = new Size(221, 21);
        _regionComboBox.TabIndex = 4;
        //
        // _sourceComboBox
        //
        _sourceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        _sourceComboBox.Enabled = false;
        _sourceComboBox.FormattingEnabled = true;
        _sourceComboBox.Location = new Point(98, 135);
        _sourceComboBox.Name = StringResolver.LookupString(1204556706);
        _sourceComboBox.Size = new Size(221, 21);
        _sourceComboBox.TabIndex = 3;
        //
        // _listSelectionComboBox
        //
        _listSelectionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        _listSelectionComboBox.Enabled = false;
        _listSelectionComboBox.FormattingEnabled = true;
        _listSelectionComboBox.Location = new Point(98, 101);
        _listSelectionComboBox.Name = StringResolver.LookupString(1204556717);
        _listSelectionComboBox.Size = new Size(221, 21);
        _listSelectionComboBox.TabIndex = 2;
        //
        // _errorCodeComboBox
        //
        _errorCodeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        _errorCodeComboBox.Enabled = false;
        _errorCodeComboBox.FormattingEnabled = true;
        _errorCodeComboBox.Location = new Point(98, 66);
        _errorCodeComboBox.Name = StringResolver.LookupString(1204556727);
        _errorCodeComboBox.Size = new Size(221, 21);
        _errorCodeComboBox.TabIndex = 1;
        //
        // _deviceComboBox
        //
        _deviceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        _deviceComboBox.Enabled = false;
        _deviceComboBox.FormattingEnabled = true;
        _deviceComboBox.Location = new Point(98, 31);
        _deviceComboBox.Name = StringResolver.LookupString(1204556673);
        _deviceComboBox.Size = new Size(221, 21);
        _deviceComboBox.TabIndex = 0;
        //
        // _saveToLabel
        //
        _saveToLabel.AutoSize = true;
        _saveToLabel.Location = new Point(12, 350);
        _saveToLabel.Name = StringResolver.LookupString(1204556687);
        _saveToLabel.Size = new Size(50, 13);
        _saveToLabel.TabIndex = 89;
        _saveToLabel.Text = StringResolver.LookupString(1204556701);
        //
        // _modeLabel
        //
        _modeLabel.AutoSize = true;
        _modeLabel.Location = new Point(11, 314);
        _modeLabel.Name = StringResolver.LookupString(1204556779);
        _modeLabel.Size = new Size(62, 13);
        _modeLabel.TabIndex = 88;
        _modeLabel.Text = StringResolver.LookupString(1204556793);
        //
        // _contrastLabel
        //
        _contrastLabel.AutoSize = true;
        _contrastLabel.Location = new Point(12, 278);
        _contrastLabel.Name = StringResolver.LookupString(1204567582);
        _contrastLabel.Size = new Size(71, 13);
        _contrastLabel.TabIndex = 87;
        _contrastLabel.Text = StringResolver.LookupString(1204556746);
        //
        // _brightnessLabel
        //
        _brightnessLabel.AutoSize = true;
        _brightnessLabel.Location = new Point(12, 243);
        _brightnessLabel.Name = StringResolver.LookupString(1204556766);
        _brightnessLabel.Size = new Size(81, 13);
        _brightnessLabel.TabIndex = 86;
        _brightnessLabel.Text = StringResolver.LookupString(1204556587);
        //
        // _presetLabel
        //
        _presetLabel.AutoSize = true;
        _presetLabel.Location = new Point(12, 208);
        _presetLabel.Name = StringResolver.LookupString(1204556607);
        _presetLabel.Size = new Size(78, 13);
        _presetLabel.TabIndex = 85;
        _presetLabel.Text = StringResolver.LookupString(1204556556);
        //
        // _regionLabel
        //
        _regionLabel.AutoSize = true;
        _regionLabel.Location = new Point(12, 173);
        _regionLabel.Name = StringResolver.LookupString(1204556640);
        _regionLabel.Size = new Size(77, 13);
        _regionLabel.TabIndex = 84;
        _regionLabel.Text = StringResolver.LookupString(1204556654);
        //
        // _sourceLabel
        //
        _sourceLabel.AutoSize = true;
        _sourceLabel.Location = new Point(12, 139);
        _sourceLabel.Name = StringResolver.LookupString(1204556610);
        _sourceLabel.Size = new Size(28, 13);
        _sourceLabel.TabIndex = 83;
        _sourceLabel.Text = StringResolver.LookupString(1204556623);
        //
        // _listSelectionLabel
        //
        _listSelectionLabel.AutoSize = true;
        _listSelectionLabel.Location = new Point(11, 104);
        _listSelectionLabel.Name = StringResolver.LookupString(1204556634);
        _listSelectionLabel.Size = new Size(24, 13);
        _listSelectionLabel.TabIndex = 82;
        _listSelectionLabel.Text = StringResolver.LookupString(1204556455);
        //
        // _errorCodeLabel
        //
        _errorCodeLabel.AutoSize = true;
        _errorCodeLabel.Location = new Point(11, 69);
        _errorCodeLabel.Name = StringResolver.LookupString(1204559463);
        _errorCodeLabel.Size = new Size(24, 13);
        _errorCodeLabel.TabIndex = 81;
        _errorCodeLabel.Text = StringResolver.LookupString(1204556465);
        //
        // _deviceLabel
        //
        _deviceLabel.AutoSize = true;
        _deviceLabel.Location = new Point(11, 35);
        _deviceLabel.Name = StringResolver.LookupString(1204567638);
        _deviceLabel.Size = new Size(51, 13);
        _deviceLabel.TabIndex = 80;
        _deviceLabel.Text = StringResolver.LookupString(1204556475);
        //
        // _settingsTitleLabel
        //
        _settingsTitleLabel.AutoSize = true;
        _settingsTitleLabel.Location = new Point(4, 7);
        _settingsTitleLabel.Name = StringResolver.LookupString(1204556425);
        _settingsTitleLabel.Size = new Size(80, 13);
        _settingsTitleLabel.TabIndex = 79;
        _settingsTitleLabel.Text = StringResolver.LookupString(1204556439);
        //
        // _saveToComboBox
        //
        _saveToComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        _saveToComboBox.Enabled = false;
        _saveToComboBox.FormattingEnabled = true;
        _saveToComboBox.Location = new Point(98, 347);
        _saveToComboBox.Name = StringResolver.LookupString(1204556525);
        _saveToComboBox.Size = new Size(221, 21);
        _saveToComboBox.TabIndex = 9;
        //
        // _captureModeComboBox
        //
        _captureModeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        _captureModeComboBox.Enabled = false;
        _captureModeComboBox.FormattingEnabled = true;
        _captureModeComboBox.Location = new Point(98, 381);
        _captureModeComboBox.Name = StringResolver.LookupString(1204556539);
        _captureModeComboBox.Size = new Size(221, 21);
        _captureModeComboBox.TabIndex = 10;
        //
        // _liveViewZoomLabel
        //
        _liveViewZoomLabel.AutoSize = true;
        _liveViewZoomLabel.Location = new Point(461, 166);
        _liveViewZoomLabel.Name = StringResolver.LookupString(1204556492);
        _liveViewZoomLabel.Size = new Size(60, 13);
        _liveViewZoomLabel.TabIndex = 80;
        _liveViewZoomLabel.Text = StringResolver.LookupString(1204556506);
        //
        // _positionLabel
        //
        _positionLabel.AutoSize = true;
        _positionLabel.Location = new Point(756, 23);
        _positionLabel.Name = StringResolver.LookupString(1204556330);
        _positionLabel.Size = new Size(79, 13);
        _positionLabel.TabIndex = 83;
        _positionLabel.Text = StringResolver.LookupString(1204556344);
        //
        // _statusTextCaptionLabel
        //
        _statusTextCaptionLabel.AutoSize = true;
        _statusTextCaptionLabel.Location = new Point(12, 512);
        _statusTextCaptionLabel.Name = StringResolver.LookupString(1204556302);
        _statusTextCaptionLabel.Size = new Size(67, 13);
        _statusTextCaptionLabel.TabIndex = 89;
        _statusTextCaptionLabel.Text = StringResolver.LookupString(1204556315);
        //
        // _info1CaptionLabel
        //
        _info1CaptionLabel.AutoSize = true;
        _info1CaptionLabel.Location = new Point(742, 159);
        _info1CaptionLabel.Name = StringResolver.LookupString(1204556397);
        _info1CaptionLabel.Size = new Size(47, 13);
        _info1CaptionLabel.TabIndex = 92;
        _info1CaptionLabel.Text = StringResolver.LookupString(1204556411);
        //
        // _info2CaptionLabel
        //
        _info2CaptionLabel.AutoSize = true;
        _info2CaptionLabel.Location = new Point(742, 181);
        _info2CaptionLabel.Name = StringResolver.LookupString(1204556363);
        _info2CaptionLabel.Size = new Size(42, 13);
        _info2CaptionLabel.TabIndex = 93;
        _info2CaptionLabel.Text = StringResolver.LookupString(1204556377);
        //
        // _info3CaptionLabel
        //
        _info3CaptionLabel.AutoSize = true;
        _info3CaptionLabel.Location = new Point(742, 203);
        _info3CaptionLabel.Name = StringResolver.LookupString(1204556200);
        _info3CaptionLabel.Size = new Size(48, 13);
        _info3CaptionLabel.TabIndex = 94;
        _info3CaptionLabel.Text = StringResolver.LookupString(1204556214);
        //
        // _info2ValueLabel
        //
        _info2ValueLabel.AutoSize = true;
        _info2ValueLabel.Location = new Point(810, 181);
        _info2ValueLabel.Name = StringResolver.LookupString(1204556166);
        _info2ValueLabel.Size = new Size(61, 13);
        _info2ValueLabel.TabIndex = 96;
        _info2ValueLabel.Text = StringResolver.LookupString(1204556180);
        //
        // _info3ValueLabel
        //
        _info3ValueLabel.AutoSize = true;
        _info3ValueLabel.Location = new Point(810, 203);
        _info3ValueLabel.Name = StringResolver.LookupString(1204556263);
        _info3ValueLabel.Size = new Size(71, 13);
        _info3ValueLabel.TabIndex = 97;
        _info3ValueLabel.Text = StringResolver.LookupString(1204556277);
        //
        // _info1ValueLabel
        //
        _info1ValueLabel.AutoSize = true;
        _info1ValueLabel.Location = new Point(810, 159);
        _info1ValueLabel.Name = StringResolver.LookupString(1204556233);
        _info1ValueLabel.Size = new Size(70, 13);
        _info1ValueLabel.TabIndex = 95;
        _info1ValueLabel.Text = StringResolver.LookupString(1204556247);
        //
        // _shootingModeLabel
        //
        _shootingModeLabel.AutoSize = true;
        _shootingModeLabel.Location = new Point(343, 238);
        _shootingModeLabel.Name = StringResolver.LookupString(1204556075);
        _shootingModeLabel.Size = new Size(66, 13);
        _shootingModeLabel.TabIndex = 98;
        _shootingModeLabel.Text = StringResolver.LookupString(1204556089);
        //
        // _shootingModePanel
        //
        _shootingModePanel.Controls.Add(_stillModeRadioButton);
        _shootingModePanel.Controls.Add(_movieModeRadioButton);
        _shootingModePanel.Location = new Point(349, 254);
        _shootingModePanel.Name = StringResolver.LookupString(1204556046);
        _shootingModePanel.Size = new Size(96, 50);
        _shootingModePanel.TabIndex = 103;
        //
        // _stillModeRadioButton
        //
        _stillModeRadioButton.AutoSize = true;
        _stillModeRadioButton.SetValue(Commands.CommandId.None);
        _stillModeRadioButton.Location = new Point(7, 3);
        _stillModeRadioButton.Name = StringResolver.LookupString(1204556059);
        _stillModeRadioButton.Size = new Size(70, 17);
        _stillModeRadioButton.TabIndex = 99;
        _stillModeRadioButton.TabStop = true;
        _stillModeRadioButton.Text = StringResolver.LookupString(1204556148);
        _stillModeRadioButton.UseVisualStyleBackColor = true;
        //
        // _movieModeRadioButton
        //
        _movieModeRadioButton.AutoSize = true;
        _movieModeRadioButton.SetValue(Commands.CommandId.None);
        _movieModeRadioButton.Location = new Point(7, 27);
        _movieModeRadioButton.Name = StringResolver.LookupString(1204556101);
        _movieModeRadioButton.Size = new Size(81, 17);
        _movieModeRadioButton.TabIndex = 100;
        _movieModeRadioButton.TabStop = true;
        _movieModeRadioButton.Text = StringResolver.LookupString(1204556126);
        _movieModeRadioButton.UseVisualStyleBackColor = true;
        //
        // _applyOptionButton
        //
        _applyOptionButton.SetTarget(Commands.CommandId.None);
        _applyOptionButton.Location = new Point(345, 452);
        _applyOptionButton.Name = StringResolver.LookupString(1204555950);
        _applyOptionButton.Size = new Size(96, 25);
        _applyOptionButton.TabIndex = 105;
        _applyOptionButton.Text = StringResolver.LookupString(1204555907);
        _applyOptionButton.UseVisualStyleBackColor = true;
        //
        // _displayToggleButton
        //
        _displayToggleButton.SetTarget(Commands.CommandId.None);
        _displayToggleButton.Location = new Point(746, 130);
        _displayToggleButton.Name = StringResolver.LookupString(1204555922);
        _displayToggleButton.Size = new Size(112, 25);
        _displayToggleButton.TabIndex = 104;
        _displayToggleButton.Text = StringResolver.LookupString(1204556007);
        _displayToggleButton.UseVisualStyleBackColor = true;
        //
        // _stopRecordingButton
        //
        _stopRecordingButton.SetTarget(Commands.CommandId.None);
        _stopRecordingButton.Location = new Point(345, 342);
        _stopRecordingButton.Name = StringResolver.LookupString(1204556030);
        _stopRecordingButton.Size = new Size(96, 25);
        _stopRecordingButton.TabIndex = 102;
        _stopRecordingButton.Text = StringResolver.LookupString(1204555987);
        _stopRecordingButton.UseVisualStyleBackColor = true;
        //
        // _startRecordingButton
        //
        _startRecordingButton.SetTarget(Commands.CommandId.None);
        _startRecordingButton.Location = new Point(345, 310);
        _startRecordingButton.Name = StringResolver.LookupString(1204555810);
        _startRecordingButton.Size = new Size(96, 25);
        _startRecordingButton.TabIndex = 101;
        _startRecordingButton.Text = StringResolver.LookupString(1204555831);
        _startRecordingButton.UseVisualStyleBackColor = true;
        //
        // _statusTextHandler
        //
        _statusTextHandler.AutoSize = true;
        _statusTextHandler.Location = new Point(94, 512);
        _statusTextHandler.Name = StringResolver.LookupString(1204555783);
        _statusTextHandler.Size = new Size(113, 13);
        _statusTextHandler.TabIndex = 91;
        _statusTextHandler.Text = StringResolver.LookupString(1204555806);
        //
        // _stateChangeHandler
        //
        _stateChangeHandler.SetUpdateKind(Commands.CommandId.None);
        _stateChangeHandler.Location = new Point(345, 200);
        _stateChangeHandler.Name = StringResolver.LookupString(1204555897);
        _stateChangeHandler.Size = new Size(96, 25);
        _stateChangeHandler.TabIndex = 88;
        //
        // _moveDownButton
        //
        _moveDownButton.SetTarget(Commands.CommandId.None);
        _moveDownButton.Location = new Point(774, 103);
        _moveDownButton.Name = StringResolver.LookupString(1204555860);
        _moveDownButton.Size = new Size(52, 25);
        _moveDownButton.TabIndex = 20;
        _moveDownButton.Text = StringResolver.LookupString(1204557737);
        _moveDownButton.UseVisualStyleBackColor = true;
        //
        // _moveRightButton
        //
        _moveRightButton.SetTarget(Commands.CommandId.None);
        _moveRightButton.Location = new Point(806, 72);
        _moveRightButton.Name = StringResolver.LookupString(1204557748);
        _moveRightButton.Size = new Size(52, 25);
        _moveRightButton.TabIndex = 19;
        _moveRightButton.Text = StringResolver.LookupString(1204557705);
        _moveRightButton.UseVisualStyleBackColor = true;
        //
        // _moveLeftButton
        //
        _moveLeftButton.SetTarget(Commands.CommandId.None);
        _moveLeftButton.Location = new Point(744, 72);
        _moveLeftButton.Name = StringResolver.LookupString(1204557717);
        _moveLeftButton.Size = new Size(52, 25);
        _moveLeftButton.TabIndex = 18;
        _moveLeftButton.Text = StringResolver.LookupString(1204557802);
        _moveLeftButton.UseVisualStyleBackColor = true;
        //
        // _moveUpButton
        //
        _moveUpButton.SetTarget(Commands.CommandId.None);
        _moveUpButton.Location = new Point(774, 40);
        _moveUpButton.Name = StringResolver.LookupString(1204557813);
        _moveUpButton.Size = new Size(52, 25);
        _moveUpButton.TabIndex = 17;
        _moveUpButton.Text = StringResolver.LookupString(1204557770);
        _moveUpButton.UseVisualStyleBackColor = true;
        //
        // _zoomInButton
        //
        _zoomInButton.SetTarget(Commands.CommandId.None);
        _zoomInButton.Location = new Point(612, 157);
        _zoomInButton.Name = StringResolver.LookupString(1204557779);
        _zoomInButton.Size = new Size(75, 25);
        _zoomInButton.TabIndex = 10;
        _zoomInButton.Text = StringResolver.LookupString(1204557608);
        _zoomInButton.UseVisualStyleBackColor = true;
        //
        // _zoomFitButton
        //
        _zoomFitButton.SetTarget(Commands.CommandId.None);
        _zoomFitButton.Location = new Point(525, 157);
        _zoomFitButton.Name = StringResolver.LookupString(1204557619);
        _zoomFitButton.Size = new Size(75, 25);
        _zoomFitButton.TabIndex = 9;
        _zoomFitButton.Text = StringResolver.LookupString(1204557575);
        _zoomFitButton.UseVisualStyleBackColor = true;
        //
        // _pressCompletelyButton
        //
        _pressCompletelyButton.SetTarget(Commands.CommandId.None);
        _pressCompletelyButton.Location = new Point(345, 107);
        _pressCompletelyButton.Name = StringResolver.LookupString(1204557585);
        _pressCompletelyButton.Size = new Size(96, 39);
        _pressCompletelyButton.TabIndex = 2;
        _pressCompletelyButton.Text = StringResolver.LookupString(1204557669);
        _pressCompletelyButton.UseVisualStyleBackColor = true;
        //
        // _afOffButton
        //
        _afOffButton.SetTarget(Commands.CommandId.None);
        _afOffButton.Location = new Point(586, 105);
        _afOffButton.Name = StringResolver.LookupString(1204557689);
        _afOffButton.Size = new Size(101, 39);
        _afOffButton.TabIndex = 8;
        _afOffButton.Text = StringResolver.LookupString(1204557645);
        _afOffButton.UseVisualStyleBackColor = true;
        //
        // _afOnButton
        //
        _afOnButton.SetTarget(Commands.CommandId.None);
        _afOnButton.Location = new Point(463, 105);
        _afOnButton.Name = StringResolver.LookupString(1204557662);
        _afOnButton.Size = new Size(101, 39);
        _afOnButton.TabIndex = 7;
        _afOnButton.Text = StringResolver.LookupString(1204557490);
        _afOnButton.UseVisualStyleBackColor = true;
        //
        // _focusFar3Button
        //
        _focusFar3Button.SetTarget(Commands.CommandId.None);
        _focusFar3Button.Location = new Point(692, 189);
        _focusFar3Button.Name = StringResolver.LookupString(1204557442);
        _focusFar3Button.Size = new Size(35, 26);
        _focusFar3Button.TabIndex = 16;
        _focusFar3Button.Text = StringResolver.LookupString(1204557463);
        _focusFar3Button.UseVisualStyleBackColor = true;
        //
        // _focusFar2Button
        //
        _focusFar2Button.SetTarget(Commands.CommandId.None);
        _focusFar2Button.Location = new Point(655, 189);
        _focusFar2Button.Name = StringResolver.LookupString(1204557537);
        _focusFar2Button.Size = new Size(35, 26);
        _focusFar2Button.TabIndex = 15;
        _focusFar2Button.Text = StringResolver.LookupString(1204557558);
        _focusFar2Button.UseVisualStyleBackColor = true;
        //
        // _focusFar1Button
        //
        _focusFar1Button.SetTarget(Commands.CommandId.None);
        _focusFar1Button.Location = new Point(618, 189);
        _focusFar1Button.Name = StringResolver.LookupString(1204557567);
        _focusFar1Button.Size = new Size(35, 26);
        _focusFar1Button.TabIndex = 14;
        _focusFar1Button.Text = StringResolver.LookupString(1204557524);
        _focusFar1Button.UseVisualStyleBackColor = true;
        //
        // _focusNear1Button
        //
        _focusNear1Button.SetTarget(Commands.CommandId.None);
        _focusNear1Button.Location = new Point(579, 189);
        _focusNear1Button.Name = StringResolver.LookupString(1204557532);
        _focusNear1Button.Size = new Size(35, 26);
        _focusNear1Button.TabIndex = 13;
        _focusNear1Button.Text = StringResolver.LookupString(1204557361);
        _focusNear1Button.UseVisualStyleBackColor = true;
        //
        // _focusNear2Button
        //
        _focusNear2Button.SetTarget(Commands.CommandId.None);
        _focusNear2Button.Location = new Point(541, 189);
        _focusNear2Button.Name = StringResolver.LookupString(1204557369);
        _focusNear2Button.Size = new Size(35, 26);
        _focusNear2Button.TabIndex = 12;
        _focusNear2Button.Text = StringResolver.LookupString(1204557326);
        _focusNear2Button.UseVisualStyleBackColor = true;
        //
        // _focusNear3Button
        //
        _focusNear3Button.SetTarget(Commands.CommandId.None);
        _focusNear3Button.Location = new Point(503, 189);
        _focusNear3Button.Name = StringResolver.LookupString(1204557335);
        _focusNear3Button.Size = new Size(35, 26);
        _focusNear3Button.TabIndex = 11;
        _focusNear3Button.Text = StringResolver.LookupString(1204557420);
        _focusNear3Button.UseVisualStyleBackColor = true;
        //
        // _zoomTrackBar
        //
        _zoomTrackBar.AutoSize = false;
        _zoomTrackBar.Cursor = Cursors.Default;
        _zoomTrackBar.Enabled = false;
        _zoomTrackBar.LargeChange = 1;
        _zoomTrackBar.Location = new Point(510, 551);
        _zoomTrackBar.Maximum = 20;
        _zoomTrackBar.Name = StringResolver.LookupString(1204557430);
        _zoomTrackBar.Size = new Size(320, 31);
        _zoomTrackBar.SmallChange = 0;
        _zoomTrackBar.TabIndex = 21;
        _zoomTrackBar.TabStop = false;
        _zoomTrackBar.ValueChanged += ZoomTrackBar_ValueChanged;
        //
        // _errorValueLabel
        //
        _errorValueLabel.AutoSize = true;
        _errorValueLabel.Location = new Point(310, 554);
        _errorValueLabel.Name = StringResolver.LookupString(1204557378);
        _errorValueLabel.Size = new Size(118, 13);
        _errorValueLabel.TabIndex = 43;
        _errorValueLabel.Text = StringResolver.LookupString(1204557403);
        //
        // _statusValueLabel
        //
        _statusValueLabel.AutoSize = true;
        _statusValueLabel.Location = new Point(94, 554);
        _statusValueLabel.Name = StringResolver.LookupString(1204557240);
        _statusValueLabel.Size = new Size(124, 13);
        _statusValueLabel.TabIndex = 40;
        _statusValueLabel.Text = StringResolver.LookupString(1204557202);
        //
        // _liveViewAfModeComboBox
        //
        _liveViewAfModeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        _liveViewAfModeComboBox.Enabled = false;
        _liveViewAfModeComboBox.FormattingEnabled = true;
        _liveViewAfModeComboBox.Location = new Point(541, 73);
        _liveViewAfModeComboBox.Name = StringResolver.LookupString(1204557296);
        _liveViewAfModeComboBox.Size = new Size(146, 21);
        _liveViewAfModeComboBox.TabIndex = 6;
        //
        // _endLiveViewButton
        //
        _endLiveViewButton.SetTarget(Commands.CommandId.None);
        _endLiveViewButton.Location = new Point(586, 21);
        _endLiveViewButton.Name = StringResolver.LookupString(1204557249);
        _endLiveViewButton.Size = new Size(101, 39);
        _endLiveViewButton.TabIndex = 5;
        _endLiveViewButton.Text = StringResolver.LookupString(1204557269);
        _endLiveViewButton.UseVisualStyleBackColor = true;
        _endLiveViewButton.Click += EndLiveViewButton_Click;
        //
        // _startLiveViewButton
        //
        _startLiveViewButton.SetTarget(Commands.CommandId.None);
        _startLiveViewButton.Location = new Point(463, 21);
        _startLiveViewButton.Name = StringResolver.LookupString(1204557091);
        _startLiveViewButton.Size = new Size(101, 39);
        _startLiveViewButton.TabIndex = 4;
        _startLiveViewButton.Text = StringResolver.LookupString(1204557111);
        _startLiveViewButton.UseVisualStyleBackColor = true;
        _startLiveViewButton.Click += StartLiveViewButton_Click;
        //
        // _pressOffButton
        //
        _pressOffButton.SetTarget(Commands.CommandId.None);
        _pressOffButton.Location = new Point(345, 153);
        _pressOffButton.Name = StringResolver.LookupString(1204557063);
        _pressOffButton.Size = new Size(96, 39);
        _pressOffButton.TabIndex = 3;
        _pressOffButton.Text = StringResolver.LookupString(1204557083);
        _pressOffButton.UseVisualStyleBackColor = true;
        //
        // _pressHalfwayButton
        //
        _pressHalfwayButton.SetTarget(Commands.CommandId.None);
        _pressHalfwayButton.ImageAlign = ContentAlignment.TopRight;
        _pressHalfwayButton.Location = new Point(345, 63);
        _pressHalfwayButton.Name = StringResolver.LookupString(1204557163);
        _pressHalfwayButton.Size = new Size(96, 39);
        _pressHalfwayButton.TabIndex = 1;
        _pressHalfwayButton.Text = StringResolver.LookupString(1204557183);
        _pressHalfwayButton.UseVisualStyleBackColor = true;
        //
        // _takePictureButton
        //
        _takePictureButton.SetTarget(Commands.CommandId.None);
        _takePictureButton.Location = new Point(345, 20);
        _takePictureButton.Name = StringResolver.LookupString(1204557142);
        _takePictureButton.Size = new Size(96, 39);
        _takePictureButton.TabIndex = 0;
        _takePictureButton.Text = StringResolver.LookupString(1204556970);
        _takePictureButton.UseVisualStyleBackColor = true;
        //
        // _previewBox
        //
        _previewBox.BorderStyle = BorderStyle.FixedSingle;
        _previewBox.Location = new Point(451, 221);
        _previewBox.Name = StringResolver.LookupString(1204556989);
        _previewBox.Size = new Size(450, 325);
        _previewBox.SizeMode = PictureBoxSizeMode.Zoom;
        _previewBox.TabIndex = 9;
        _previewBox.TabStop = false;
        _previewBox.MouseClick += PreviewBox_MouseClick;
        //
        // _optionLabel
        //
        _optionLabel.AutoSize = true;
        _optionLabel.Location = new Point(343, 379);
        _optionLabel.Name = StringResolver.LookupString(1204556946);
        _optionLabel.Size = new Size(72, 13);
        _optionLabel.TabIndex = 106;
        _optionLabel.Text = StringResolver.LookupString(1204557024);
        //
        // _optionPanel
        //
        _optionPanel.Controls.Add(_optionOnRadioButton);
        _optionPanel.Controls.Add(_optionOffRadioButton);
        _optionPanel.Location = new Point(349, 395);
        _optionPanel.Name = StringResolver.LookupString(1204557044);
        _optionPanel.Size = new Size(96, 50);
        _optionPanel.TabIndex = 104;
        //
        // _optionOnRadioButton
        //
        _optionOnRadioButton.AutoSize = true;
        _optionOnRadioButton.SetValue(Commands.CommandId.None);
        _optionOnRadioButton.Location = new Point(7, 3);
        _optionOnRadioButton.Name = StringResolver.LookupString(1204556993);
        _optionOnRadioButton.Size = new Size(41, 17);
        _optionOnRadioButton.TabIndex = 99;
        _optionOnRadioButton.TabStop = true;
        _optionOnRadioButton.Text = StringResolver.LookupString(1204557018);
        _optionOnRadioButton.UseVisualStyleBackColor = true;
        //
        // _optionOffRadioButton
        //
        _optionOffRadioButton.AutoSize = true;
        _optionOffRadioButton.SetValue(Commands.CommandId.None);
        _optionOffRadioButton.Location = new Point(7, 27);
        _optionOffRadioButton.Name = StringResolver.LookupString(1204556835);
        _optionOffRadioButton.Size = new Size(45, 17);
        _optionOffRadioButton.TabIndex = 100;
        _optionOffRadioButton.TabStop = true;
        _optionOffRadioButton.Text = StringResolver.LookupString(1204556860);
        _optionOffRadioButton.UseVisualStyleBackColor = true;
        //
        // MainForm
        //
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(907, 598);
        Controls.Add(_optionPanel);
        Controls.Add(_optionLabel);
        Controls.Add(_applyOptionButton);
        Controls.Add(_displayToggleButton);
        Controls.Add(_shootingModePanel);
        Controls.Add(_stopRecordingButton);
        Controls.Add(_startRecordingButton);
        Controls.Add(_shootingModeLabel);
        Controls.Add(_info3ValueLabel);
        Controls.Add(_info2ValueLabel);
        Controls.Add(_info1ValueLabel);
        Controls.Add(_info3CaptionLabel);
        Controls.Add(_info2CaptionLabel);
        Controls.Add(_info1CaptionLabel);
        Controls.Add(_statusTextHandler);
        Controls.Add(_statusTextCaptionLabel);
        Controls.Add(_stateChangeHandler);
        Controls.Add(_moveDownButton);
        Controls.Add(_moveRightButton);
        Controls.Add(_moveLeftButton);
        Controls.Add(_moveUpButton);
        Controls.Add(_positionLabel);
        Controls.Add(_zoomInButton);
        Controls.Add(_zoomFitButton);
        Controls.Add(_liveViewZoomLabel);
        Controls.Add(_pressCompletelyButton);
        Controls.Add(_afOffButton);
        Controls.Add(_afOnButton);
        Controls.Add(_focusFar3Button);
        Controls.Add(_focusFar2Button);
        Controls.Add(_focusFar1Button);
        Controls.Add(_focusNear1Button);
        Controls.Add(_focusNear2Button);
        Controls.Add(_focusNear3Button);
        Controls.Add(_focusLabel);
        Controls.Add(_zoomTrackBar);
        Controls.Add(_zoomValueLabel);
        Controls.Add(_zoomCaptionLabel);
        Controls.Add(_errorValueLabel);
        Controls.Add(_errorCaptionLabel);
        Controls.Add(_statusCaptionLabel);
        Controls.Add(_statusValueLabel);
        Controls.Add(_liveViewAfModeLabel);
        Controls.Add(_liveViewAfModeComboBox);
        Controls.Add(_endLiveViewButton);
        Controls.Add(_startLiveViewButton);
        Controls.Add(_pressOffButton);
        Controls.Add(_pressHalfwayButton);
        Controls.Add(_takePictureButton);
        Controls.Add(_previewBox);
        Controls.Add(_settingsPanel);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        Name = StringResolver.LookupString(1204556806);
        Text = StringResolver.LookupString(1204567345);
        WindowState = FormWindowState.Minimized;
        FormClosing += MainForm_FormClosing;
        Load += MainForm_Load;
        _settingsPanel.ResumeLayout(false);
        _settingsPanel.PerformLayout();
        _shootingModePanel.ResumeLayout(false);
        _shootingModePanel.PerformLayout();
        ((ISupportInitialize)_zoomTrackBar).EndInit();
        ((ISupportInitialize)_previewBox).EndInit();
        _optionPanel.ResumeLayout(false);
        _optionPanel.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    private void RegisterHandler(IMessageHandler handler)
    {
        // The handler is passed by ref to the context; the constructor calls this for each entry
        // in _handlers.
        _dispatcher.GetContext().AddListener(ref handler);
    }

    private void UnregisterHandler(IMessageHandler handler)
    {
        // Called from FormClosing for each entry in _handlers, so it removes exactly the listeners
        // the constructor added.
        _dispatcher.GetContext().RemoveListener(ref handler);
    }
}
