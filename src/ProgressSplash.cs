/*
 * Shows a progress form whose label and bar are refreshed from the static StatusText and
 * ProgressValue on each timer tick, so other code can update them without touching the form. Once
 * ProgressValue reaches 100, the timer restarts at 500 ms and the next tick closes the form. The
 * cancel button sets the static wasCancelled and closes the form at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class ProgressSplash : Form
{
    public static int ProgressValue;
    private bool closing;
    private IContainer components;
    private Label messageLabel;
    private PictureBox logoPictureBox;
    private ProgressBar progressBar;
    private Timer refreshTimer;
    private Button cancelButton;

    public ProgressSplash(string message, bool showCancel = false)
    {
        InitializeComponent();
        ThemeManager.ApplyDarkTheme(this);
        StatusText = message;
        messageLabel.Text = message;
        if (!showCancel)
        {
            cancelButton.Hide();
        }
        // ProgressValue is reset for each dialog, but wasCancelled keeps any earlier true value.
        ProgressValue = 0;
        Cursor.Current = Cursors.WaitCursor;
    }

    public static string StatusText = string.Empty;
    public static bool wasCancelled = false;

    private void ProgressSplash_Load(object sender, EventArgs e)
    {
        logoPictureBox.Image = (Image)BoothScreens.GetLogo(true);
    }

    private void RefreshTimer_Tick(object sender, EventArgs e)
    {
        if (closing)
        {
            refreshTimer.Stop();
            Close();
            return;
        }
        messageLabel.Text = StatusText;
        // ProgressValue must stay within the bar's default range of 0 to 100, or setting Value
        // throws ArgumentOutOfRangeException.
        progressBar.Value = ProgressValue;
        if (ProgressValue >= 100)
        {
            closing = true;
            refreshTimer.Stop();
            refreshTimer.Interval = 500;
            refreshTimer.Start();
        }
    }

    private void CancelButton_Click(object sender, EventArgs e)
    {
        refreshTimer.Stop();
        wasCancelled = true;
        Close();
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
        components = new Container();
        messageLabel = new Label();
        logoPictureBox = new PictureBox();
        progressBar = new ProgressBar();
        refreshTimer = new Timer(components);
        cancelButton = new Button();
        ((ISupportInitialize)logoPictureBox).BeginInit();
        SuspendLayout();
        messageLabel.BackColor = Color.Transparent;
        messageLabel.Font = new Font(StringResolver.LookupString(1204577216), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        messageLabel.ForeColor = Color.Black;
        messageLabel.Location = new Point(140, 24);
        messageLabel.Name = StringResolver.LookupString(1204567638);
        messageLabel.Size = new Size(530, 80);
        messageLabel.TabIndex = 0;
        messageLabel.UseMnemonic = false;
        logoPictureBox.Location = new Point(14, 22);
        logoPictureBox.Name = StringResolver.LookupString(1204576935);
        logoPictureBox.Size = new Size(117, 115);
        logoPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
        logoPictureBox.TabIndex = 150;
        logoPictureBox.TabStop = false;
        progressBar.Location = new Point(140, 114);
        progressBar.MarqueeAnimationSpeed = 1;
        progressBar.Name = StringResolver.LookupString(1204559380);
        progressBar.Size = new Size(530, 21);
        progressBar.TabIndex = 152;
        refreshTimer.Enabled = true;
        refreshTimer.Tick += RefreshTimer_Tick;
        cancelButton.BackColor = Color.Silver;
        cancelButton.Cursor = Cursors.Default;
        cancelButton.FlatAppearance.BorderSize = 0;
        cancelButton.FlatStyle = FlatStyle.Flat;
        cancelButton.Font = new Font(StringResolver.LookupString(1204577216), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        cancelButton.ForeColor = Color.Black;
        cancelButton.Location = new Point(330, 144);
        cancelButton.Name = StringResolver.LookupString(1204567659);
        cancelButton.Size = new Size(117, 40);
        cancelButton.TabIndex = 153;
        cancelButton.Tag = StringResolver.LookupString(1204582739);
        cancelButton.Text = StringResolver.LookupString(1204564441);
        cancelButton.UseVisualStyleBackColor = false;
        cancelButton.Click += CancelButton_Click;
        AutoScaleDimensions = new SizeF(96f, 96f);
        AutoScaleMode = AutoScaleMode.Dpi;
        BackColor = Color.White;
        ClientSize = new Size(683, 196);
        ControlBox = false;
        Controls.Add(cancelButton);
        Controls.Add(progressBar);
        Controls.Add(logoPictureBox);
        Controls.Add(messageLabel);
        Cursor = Cursors.WaitCursor;
        Font = new Font(StringResolver.LookupString(1204577216), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = StringResolver.LookupString(1204583934);
        StartPosition = FormStartPosition.CenterScreen;
        Load += ProgressSplash_Load;
        ((ISupportInitialize)logoPictureBox).EndInit();
        ResumeLayout(false);
    }
}
