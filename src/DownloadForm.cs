/*
 * Dialog that downloads one file from a URL to a local path with a WebClient and reports the
 * outcome through Succeeded. The download starts from the button, or from the Shown event when
 * autoStart is set. The visible loading circle acts as the busy flag that the button, completion
 * and closing handlers all check. Progress events drive the bar and percent label, and the
 * completion handler sets Succeeded, shows the result and closes the form. If the user closes the
 * form during a download, they are asked to confirm before it is cancelled.
 */
using MRG.Controls.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

public sealed class DownloadForm : Form
{
    /// <summary>
    /// Set only by the completion handler or the timer, and false after an error or a cancellation,
    /// so callers read it once the dialog has closed.
    /// </summary>
    public bool Succeeded;

    public string DestinationPath = string.Empty;

    private readonly WebClient client = new WebClient();

    private readonly string itemName = string.Empty;

    private readonly string url = string.Empty;

    private readonly bool autoStart;

    private readonly int maximum = 1;

    private readonly int current;

    private readonly bool showSuccessMessage = true;

    private IContainer components;

    private LoadingCircle loadingCircle;

    private Button downloadButton;

    private ProgressBar progressBar;

    private Label messageLabel;

    private Label percentLabel;

    private Timer timer;

    private PictureBox pictureBox;

    /// <summary>
    /// With showButton false, the download can only begin through autoStart in the Shown handler.
    /// </summary>
    public DownloadForm(string name, string sourceUrl, string destinationPath, bool autoStart = false, bool unused = false, bool showButton = true, bool showSuccessMessage = true)
    {
        InitializeComponent();
        ThemeManager.ApplyDarkTheme(this);
        if (ThemeManager.IsDarkTheme)
        {
            loadingCircle.Color = Color.White;
        }
        if (!showButton)
        {
            downloadButton.Hide();
        }
        Text = name + StringResolver.LookupString(1204564566) + Text;
        itemName = name;
        downloadButton.Text += name;
        url = sourceUrl;
        this.showSuccessMessage = showSuccessMessage;
        DestinationPath = destinationPath;
        client.DownloadProgressChanged += OnDownloadProgressChanged;
        client.DownloadFileCompleted += OnDownloadFileCompleted;
        this.autoStart = autoStart;
        pictureBox.Image = (Image)BoothScreens.GetLogo(true);
    }

    private void OnDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
    {
        // Hiding the busy circle first means the Close below passes FormClosing without the
        // confirmation prompt.
        HideBusy();
        if (e.Error != null && !e.Cancelled)
        {
            Dialogs2.ShowMessage(ThemeManager.GetLocalizedString(560) + StringResolver.LookupString(1204579411) + e.Error.ToString(), false, false, false);
            Succeeded = false;
        }
        else
        {
            // A cancelled download counts as a failure but shows no error message.
            Succeeded = !e.Cancelled;
        }
        if (Succeeded && showSuccessMessage)
        {
            Dialogs2.ShowMessage(itemName + StringResolver.LookupString(1204564566) + ThemeManager.GetLocalizedString(561), false, false, false);
            // The downloaded path is recorded in BoothScreens only when the success message is
            // shown.
            BoothScreens.DownloadedFile = DestinationPath;
        }
        Close();
    }

    private void ShowBusy()
    {
        loadingCircle.Show();
        loadingCircle.Active = true;
    }

    private void HideBusy()
    {
        loadingCircle.Hide();
        loadingCircle.Active = false;
    }

    private void CancelAndClose()
    {
        HideBusy();
        timer.Stop();
        Close();
    }

    private async void DownloadButton_Click(object sender, EventArgs e)
    {
        // A visible circle means a download is running, so a second click cancels it and closes
        // the form instead of starting another.
        if (loadingCircle.Visible)
        {
            client.CancelAsync();
            CancelAndClose();
            return;
        }
        ShowBusy();
        downloadButton.Text = ThemeManager.GetLocalizedString(203);
        // Errors and cancellation reach OnDownloadFileCompleted, which sets Succeeded, and the
        // exception from the awaited task is discarded here.
        try
        {
            await client.DownloadFileTaskAsync(new Uri(url), DestinationPath);
        }
        catch
        {
        }
    }

    public void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
    {
        progressBar.Value = e.ProgressPercentage;
        percentLabel.Text = progressBar.Value.ToString() + StringResolver.LookupString(1204568058);
    }

    private void Timer_Tick(object sender, EventArgs e)
    {
        progressBar.Maximum = maximum;
        progressBar.Value = current;
        // The percentage is current over maximum, scaled to 100 and rounded, so 1 of 2 gives 50.
        percentLabel.Text = Convert.ToInt32((double)current / (double)maximum * 100.0).ToString() + StringResolver.LookupString(1204568058);
        if (current == maximum)
        {
            timer.Enabled = false;
            Succeeded = true;
            Close();
        }
    }

    private void DownloadForm_Shown(object sender, EventArgs e)
    {
        if (autoStart)
        {
            DownloadButton_Click(null, null);
        }
    }

    private void DownloadForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Declining the prompt sets e.Cancel and keeps the download running, while confirming
        // cancels it and closes the form.
        if (e.CloseReason == CloseReason.UserClosing && loadingCircle.Visible)
        {
            if (Dialogs2.Confirm(ThemeManager.GetLocalizedString(563)))
            {
                client.CancelAsync();
                CancelAndClose();
            }
            else
            {
                e.Cancel = true;
            }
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

    private void InitializeComponent()
    {
        components = new Container();
        loadingCircle = new LoadingCircle();
        downloadButton = new Button();
        progressBar = new ProgressBar();
        messageLabel = new Label();
        percentLabel = new Label();
        timer = new Timer(components);
        pictureBox = new PictureBox();
        ((ISupportInitialize)pictureBox).BeginInit();
        SuspendLayout();
        loadingCircle.Active = false;
        loadingCircle.BackColor = Color.Transparent;
        loadingCircle.Color = Color.Black;
        loadingCircle.ForeColor = SystemColors.HotTrack;
        loadingCircle.InnerCircleRadius = 8;
        loadingCircle.Location = new Point(514, 12);
        loadingCircle.Name = StringResolver.LookupString(1204583778);
        loadingCircle.NumberSpoke = 24;
        loadingCircle.OuterCircleRadius = 9;
        loadingCircle.RotationSpeed = 80;
        loadingCircle.Size = new Size(40, 40);
        loadingCircle.SpokeThickness = 4;
        loadingCircle.StylePreset = LoadingCircle.StylePresets.IE7;
        loadingCircle.TabIndex = 17;
        loadingCircle.Visible = false;
        downloadButton.AutoSize = true;
        downloadButton.BackColor = Color.Silver;
        downloadButton.FlatAppearance.BorderSize = 0;
        downloadButton.FlatStyle = FlatStyle.Flat;
        downloadButton.Font = new Font(StringResolver.LookupString(1204577216), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        downloadButton.ForeColor = Color.Black;
        downloadButton.Location = new Point(232, 85);
        downloadButton.Name = StringResolver.LookupString(1204567612);
        downloadButton.Size = new Size(177, 40);
        downloadButton.TabIndex = 18;
        downloadButton.Tag = StringResolver.LookupString(1204583798);
        downloadButton.UseVisualStyleBackColor = false;
        downloadButton.Click += DownloadButton_Click;
        progressBar.Location = new Point(121, 52);
        progressBar.Name = StringResolver.LookupString(1204559380);
        progressBar.Size = new Size(382, 27);
        progressBar.TabIndex = 19;
        messageLabel.BackColor = Color.Transparent;
        messageLabel.Font = new Font(StringResolver.LookupString(1204577216), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        messageLabel.ForeColor = Color.Black;
        messageLabel.Location = new Point(121, 13);
        messageLabel.Margin = new Padding(2, 0, 2, 0);
        messageLabel.Name = StringResolver.LookupString(1204559463);
        messageLabel.Size = new Size(382, 36);
        messageLabel.TabIndex = 93;
        messageLabel.Tag = StringResolver.LookupString(1204583744);
        messageLabel.TextAlign = ContentAlignment.MiddleLeft;
        percentLabel.AutoEllipsis = true;
        percentLabel.BackColor = Color.Transparent;
        percentLabel.Font = new Font(StringResolver.LookupString(1204577216), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        percentLabel.ForeColor = Color.Black;
        percentLabel.Location = new Point(509, 55);
        percentLabel.Name = StringResolver.LookupString(1204567638);
        percentLabel.Size = new Size(53, 20);
        percentLabel.TabIndex = 94;
        percentLabel.Text = StringResolver.LookupString(1204568058);
        percentLabel.TextAlign = ContentAlignment.MiddleCenter;
        timer.Interval = 10;
        timer.Tick += Timer_Tick;
        pictureBox.Location = new Point(12, 12);
        pictureBox.Name = StringResolver.LookupString(1204576935);
        pictureBox.Size = new Size(90, 90);
        pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
        pictureBox.TabIndex = 151;
        pictureBox.TabStop = false;
        base.AutoScaleDimensions = new SizeF(7f, 15f);
        base.AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.White;
        ClientSize = new Size(570, 134);
        Controls.Add(pictureBox);
        Controls.Add(percentLabel);
        Controls.Add(messageLabel);
        Controls.Add(progressBar);
        Controls.Add(downloadButton);
        Controls.Add(loadingCircle);
        Font = new Font(StringResolver.LookupString(1204577216), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        ForeColor = Color.White;
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = StringResolver.LookupString(1204583754);
        StartPosition = FormStartPosition.CenterScreen;
        Tag = StringResolver.LookupString(1204583771);
        FormClosing += DownloadForm_FormClosing;
        Shown += DownloadForm_Shown;
        ((ISupportInitialize)pictureBox).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
