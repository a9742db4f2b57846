/*
 * A Windows Forms dialog that previews a capture device through the embedded grabber control,
 * records clips of a chosen length, optionally converts them, and keeps a history of recordings.
 * The constructor loads the history file into the grid and subscribes to grabber events, and Load
 * starts the preview. The record button switches the grabber into recording and starts a
 * one-second countdown that stops it. The completion handler converts the file if needed, adds a
 * history row, saves a settings snapshot keyed by the row id, shows the result and restarts the
 * preview. The apply cell loads such a snapshot back into the shared DisplayTarget and
 * BoothScreens settings, and closing writes the grid back to the history file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using VidGrab;

public sealed class RecordingForm : Form
{
    /// <summary>
    /// Set to true only in historyGrid_CellClick after a snapshot is applied, so the code that
    /// opened the form can tell whether the shared settings changed.
    /// </summary>
    public bool SettingsApplied;
    /// <summary>
    /// True from recordButton_Click starting a recording until Grabber_OnRecordingCompleted, so the
    /// record button acts as a stop button in between.
    /// </summary>
    private bool isRecording;
    /// <summary>
    /// Recording length in seconds, set from the track bar as (Value + 1) * 5, which gives 5 to 60
    /// for its range of 0 to 11.
    /// </summary>
    private int recordSeconds;
    /// <summary>
    /// Counts down from recordSeconds once per countdownTimer tick, and recordSeconds minus this
    /// value is the elapsed time shown in the results.
    /// </summary>
    private double secondsLeft;
    /// <summary>
    /// The latest counters from frame progress events during recording, held as double so the
    /// dropped-frame percentage uses floating-point division.
    /// </summary>
    private double totalFrames;
    private double droppedFrames;
    /// <summary>
    /// Set to the grabber's output path in ConfigureGrabber(false), and replaced by convertedFile
    /// when a conversion produces a file.
    /// </summary>
    private string recordedFile;
    /// <summary>
    /// Alternates between 0 and 1, so successive recordings take turns between two file names.
    /// </summary>
    private int fileIndex;
    private readonly string historyFile;
    /// <summary>
    /// Counted up by conversionTimer ticks and reset only in StartConversion, and included in the
    /// results text only when it is above zero.
    /// </summary>
    private int conversionSeconds;
    private MediaConverter converter;
    private string convertedFile;
    private IContainer components;
    private Button recordButton;
    private Button closeButton;
    private TrackBar durationTrackBar;
    private Label durationLabel;
    private Label durationValueLabel;
    private Timer countdownTimer;
    private Label statusLabel;
    private Timer enableTimer;
    private Button deleteButton;
    private Button clearButton;
    private Label infoLabel;
    /// <summary>
    /// Added to Controls but not to the components container, so FormClosing disposes it
    /// explicitly.
    /// </summary>
    public VideoGrabber Grabber;
    private Timer conversionTimer;
    private Label conversionLabel;
    private DataGridView historyGrid;
    private DataGridViewTextBoxColumn idColumn;
    private DataGridViewTextBoxColumn settingsColumn;
    private DataGridViewTextBoxColumn resultsColumn;
    private DataGridViewButtonColumn applyColumn;
    /// <summary>
    /// Filled with the raw lines read at construction, then cleared and rebuilt from the grid when
    /// the form closes.
    /// </summary>
    private readonly List<string> historyLines = new List<string>();

    public RecordingForm()
    {
        InitializeComponent();
        ThemeManager.ApplyDarkTheme(this);
        historyGrid.Columns[0].HeaderText = ThemeManager.GetLocalizedString(3205);
        historyGrid.Columns[1].HeaderText = ThemeManager.GetLocalizedString(3206);
        historyGrid.Columns[2].HeaderText = ThemeManager.GetLocalizedString(3207);
        // These three handlers are removed again in RecordingForm_FormClosing before the grabber
        // is disposed.
        Grabber.OnRecordingStarted += new OnRecordingStartedEventHandler(Grabber_OnRecordingStarted);
        Grabber.OnFrameProgress2 += new OnFrameProgress2EventHandler(Grabber_OnFrameProgress2);
        Grabber.OnRecordingCompleted += new OnRecordingCompletedEventHandler(Grabber_OnRecordingCompleted);
        historyFile = BoothScreens.DataFolder + StringResolver.LookupString(1204638682);
        if (File.Exists(historyFile))
        {
            using (StreamReader reader = File.OpenText(historyFile))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    historyLines.Add(line);
                    // Each history line is split on '#', and the first three parts fill the id,
                    // settings and results cells.
                    string[] parts = line.Split(new char[] { '#' });
                    historyGrid.Rows.Add();
                    // Rows.Add() appends a blank row, so the last row is the one just added.
                    DataGridViewRow row = historyGrid.Rows[historyGrid.Rows.Count - 1];
                    for (int i = 0; i < 3; i++)
                    {
                        row.Cells[i].Value = parts[i];
                    }
                    // The fourth column is the apply button column, which gets the same caption on
                    // every row.
                    row.Cells[3].Value = ThemeManager.GetLocalizedString(3208);
                }
            }
        }
    }

    /// <summary>
    /// Converts the finished recording to a file whose extension depends on ConvertMode (1 selects
    /// one extension, any other value the other). Width and height stay 0 unless resizing is
    /// enabled. It disables the record button and starts conversionTimer, whose ticks report
    /// progress and stop the timer at 100 percent.
    /// </summary>
    private void StartConversion()
    {
        string extension;
        if (BoothScreens.ConvertMode == 1)
        {
            extension = StringResolver.LookupString(1204583821);
        }
        else
        {
            extension = StringResolver.LookupString(1204583832);
        }
        convertedFile = BoothScreens.BuildOutputPath(recordedFile, extension);
        int width = 0;
        int height = 0;
        if (BoothScreens.ConvertResize)
        {
            width = BoothScreens.ConvertWidth;
            height = BoothScreens.ConvertHeight;
        }
        converter = new MediaConverter();
        converter.PrepareTileLayout(recordedFile, convertedFile, true, true, width, height, 0, 0, false, BoothScreens.ConvertOption1, BoothScreens.ConvertOption2, 0);
        // Re-enabled in Grabber_OnRecordingCompleted once the wait loop sees the timer stop.
        recordButton.Enabled = false;
        conversionLabel.Text = ThemeManager.GetLocalizedString(7009);
        conversionLabel.Show();
        conversionSeconds = 0;
        conversionTimer.Start();
    }

    /// <summary>
    /// Runs when the grabber finishes a recording. It resets the recording UI, optionally converts
    /// the file, adds a history row at the top with a settings summary and a results summary, and
    /// writes a settings snapshot named by the row id. It then shows the file in ResultForm and
    /// restarts the preview.
    /// </summary>
    private void Grabber_OnRecordingCompleted(object sender, TOnRecordingCompletedEventArgs e)
    {
        isRecording = false;
        countdownTimer.Stop();
        recordButton.Text = ThemeManager.GetLocalizedString(3201);
        statusLabel.Hide();
        // The forced-rate conversion runs only when forcing is enabled and the rate is non-zero.
        if (BoothScreens.ForceFrameRate && BoothScreens.ForcedFrameRate != 0d)
        {
            MediaConverter.StartFileConversion(recordedFile, BoothScreens.ForcedFrameRate.ToString());
        }
        if (BoothScreens.ConvertMode > 0)
        {
            StartConversion();
            // Pumps messages so conversionTimer can tick, and the handler does not continue until
            // that timer stops at 100 percent progress.
            do
            {
                Application.DoEvents();
            } while (conversionTimer.Enabled);
            // If no converted file exists, the history row and result dialog use the original
            // recording.
            if (File.Exists(convertedFile))
            {
                recordedFile = convertedFile;
            }
            recordButton.Enabled = true;
        }

        FileInfo fileInfo = new FileInfo(recordedFile);
        // A full countdown gives recordSeconds, for example 30 - 0 = 30. A stop at secondsLeft 12
        // gives 30 - 12 = 18.
        double duration = recordSeconds - secondsLeft;
        int id = 0;
        // The new id is the largest id in the grid plus one, so ids 3, 7 and 5 give 8, and an
        // empty grid gives 1.
        for (int i = 0; i < historyGrid.Rows.Count; i++)
        {
            if (Convert.ToInt32(historyGrid.Rows[i].Cells[0].Value) > id)
            {
                id = Convert.ToInt32(historyGrid.Rows[i].Cells[0].Value);
            }
        }
        id++;
        // Inserting at index 0 keeps the newest recording at the top.
        historyGrid.Rows.Insert(0, 1);
        historyGrid.Rows[0].Cells[0].Value = id;

        string separator = StringResolver.LookupString(1204563116);
        string text = DisplayTarget.Primary.GetText() + separator;
        // These branches on Rows match the container choice in ConfigureGrabber: 0 for AVI, 1 for
        // ASF, any other value for MP4.
        if (DisplayTarget.Primary.Rows == 0)
        {
            text += StringResolver.LookupString(1204625709);
        }
        else
        {
            text += StringResolver.LookupString(1204625761);
        }
        if (BoothScreens.ConvertMode > 0)
        {
            text += StringResolver.LookupString(1204638506);
            if (BoothScreens.ConvertMode == 1)
            {
                text += StringResolver.LookupString(1204645342);
            }
            else if (BoothScreens.ConvertMode == 2)
            {
                text += StringResolver.LookupString(1204645176);
            }
        }
        // Format 0 and 1 get fixed labels, and any other format also lists the video and audio
        // compressor names.
        if (DisplayTarget.Options.RecordingFormat == 0)
        {
            text = text + separator + ThemeManager.GetLocalizedString(3209);
        }
        else if (DisplayTarget.Options.RecordingFormat == 1)
        {
            text = text + separator + ThemeManager.GetLocalizedString(3210);
        }
        else
        {
            text = text + separator + ThemeManager.GetLocalizedString(3211) + StringResolver.LookupString(1204583433) + DisplayTarget.Options.VideoCompressorName + StringResolver.LookupString(1204583433) + DisplayTarget.Options.AudioCompressorName;
        }
        // The video subtype is listed only for the Rows == 0 container, the same case where
        // ConfigureGrabber can use compressors.
        if (DisplayTarget.Primary.Rows == 0)
        {
            text = text + separator + DisplayTarget.Options.VideoSubtypeName;
        }
        text = text + separator + DisplayTarget.Primary.Caption;
        text = text + separator + DisplayTarget.Options.FrameRate.ToString() + StringResolver.LookupString(1204638517);
        historyGrid.Rows[0].Cells[1].Value = text;

        text = duration.ToString() + StringResolver.LookupString(1204564566) + ThemeManager.GetLocalizedString(3212) + separator + totalFrames.ToString() + StringResolver.LookupString(1204564566) + ThemeManager.GetLocalizedString(3213) + separator;
        // Dropped frames as a percentage of total frames, for example 12 of 600 gives 2.
        double value = droppedFrames / totalFrames * 100d;
        string formatted = value.ToString(StringResolver.LookupString(1204576744));
        // If the formatted text comes out empty, a fixed looked-up text is shown instead.
        if (formatted == string.Empty)
        {
            formatted = StringResolver.LookupString(1204565416);
        }
        text = text + formatted + StringResolver.LookupString(1204638464) + ThemeManager.GetLocalizedString(3214) + separator;
        // File size in decimal megabytes, for example 25,000,000 bytes gives 25.
        value = Convert.ToDouble(fileInfo.Length) / 1e+06;
        formatted = value.ToString(StringResolver.LookupString(1204638473));
        text = text + formatted + StringResolver.LookupString(1204638483);
        // Average megabytes per second, for example 25 MB over 18 seconds gives about 1.39.
        value = Convert.ToDouble(fileInfo.Length) / 1e+06 / duration;
        formatted = value.ToString(StringResolver.LookupString(1204638473));
        text = text + formatted + StringResolver.LookupString(1204638495) + ThemeManager.GetLocalizedString(3212);
        if (conversionSeconds > 0)
        {
            text = text + StringResolver.LookupString(1204638570) + conversionSeconds.ToString() + StringResolver.LookupString(1204564566) + ThemeManager.GetLocalizedString(3212);
        }
        historyGrid.Rows[0].Cells[2].Value = text;
        historyGrid.Rows[0].Cells[3].Value = ThemeManager.GetLocalizedString(3208);
        historyGrid.Rows[0].Selected = true;
        // The grabber is stopped here, and ConfigureGrabber(true) restarts the preview after the
        // result dialog closes.
        Grabber.Stop();

        // One key and value line per setting, written to a file built from the new row's id, and
        // historyGrid_CellClick rebuilds the same name to apply it later.
        StringBuilder settings = new StringBuilder(2000);
        settings.AppendLine(StringResolver.LookupString(1204577475) + DisplayTarget.Primary.GetText());
        settings.AppendLine(StringResolver.LookupString(1204583314) + DisplayTarget.Primary.Rows.ToString());
        settings.AppendLine(StringResolver.LookupString(1204638585) + DisplayTarget.Options.VideoCompressorName);
        settings.AppendLine(StringResolver.LookupString(1204638539) + DisplayTarget.Options.AudioCompressorName);
        settings.AppendLine(StringResolver.LookupString(1204583420) + DisplayTarget.Primary.Caption);
        settings.AppendLine(StringResolver.LookupString(1204638557) + DisplayTarget.Options.VideoSubtypeName);
        settings.AppendLine(StringResolver.LookupString(1204638387) + DisplayTarget.Options.FrameRate.ToString());
        settings.AppendLine(StringResolver.LookupString(1204638340) + DisplayTarget.Options.RecordingFormat.ToString());
        settings.AppendLine(StringResolver.LookupString(1204638361) + DisplayTarget.Options.AsfProfileIndex.ToString());
        settings.AppendLine(StringResolver.LookupString(1204638449) + DisplayTarget.Options.AsfVideoBitRateKbps.ToString());
        settings.AppendLine(StringResolver.LookupString(1204592021) + BoothScreens.ConvertMode.ToString());
        settings.AppendLine(StringResolver.LookupString(1204590736) + BoothScreens.ConvertResize.ToString());
        settings.AppendLine(StringResolver.LookupString(1204590820) + BoothScreens.ConvertWidth.ToString());
        settings.AppendLine(StringResolver.LookupString(1204590845) + BoothScreens.ConvertHeight.ToString());
        settings.AppendLine(StringResolver.LookupString(1204590807) + BoothScreens.ConvertOption1.ToString());
        settings.AppendLine(StringResolver.LookupString(1204590644) + BoothScreens.ConvertOption2.ToString());
        // Encoding.Unicode writes UTF-16 text.
        File.WriteAllText(BoothScreens.DataFolder + StringResolver.LookupString(1204638408) + id.ToString() + StringResolver.LookupString(1204576661), settings.ToString(), Encoding.Unicode);

        new ResultForm { FilePath = recordedFile }.ShowDialog();
        ConfigureGrabber(true);
    }

    private void Grabber_OnFrameProgress2(object sender, TOnFrameProgress2EventArgs e)
    {
        // The event passes a pointer to native frame data, which is copied into FrameInfo to read
        // the counters.
        FrameInfo info = (FrameInfo)Marshal.PtrToStructure(e.frameInfo, typeof(FrameInfo));
        // Only frames counted during recording update the fields, so preview frames do not
        // overwrite the counts used in the results.
        if (info.CurrentState == TCurrentState.cs_Recording)
        {
            // The long count is cast to int before being stored as a double.
            totalFrames = (int)info.TotalFrames;
            droppedFrames = info.DroppedFrames;
        }
    }

    /// <summary>
    /// Shows the record button again, which recordButton_Click hid, so it comes back only once
    /// recording has actually begun.
    /// </summary>
    private void Grabber_OnRecordingStarted(object sender, TOnFileNotificationEventArgs e)
    {
        statusLabel.Text = string.Empty;
        statusLabel.Show();
        recordButton.Show();
    }

    private void closeButton_Click(object sender, EventArgs e)
    {
        Grabber.Stop();
        Close();
    }

    private void RecordingForm_Load(object sender, EventArgs e)
    {
        // With no device name set, the form shows a message and closes before the grabber is
        // configured.
        if (DisplayTarget.Primary.GetText() == string.Empty)
        {
            Dialogs2.ShowMessage(ThemeManager.GetLocalizedString(3215), false, false, false);
            Close();
            return;
        }
        ConfigureGrabber(true);
        // Setting the value from its default of 0 to 1 fires durationTrackBar_ValueChanged, so the
        // starting length is 10 seconds.
        durationTrackBar.Value = 1;
        statusLabel.Hide();
    }

    /// <summary>
    /// Applies the shared DisplayTarget and BoothScreens settings to the grabber on every call,
    /// selecting devices, formats, subtype and size by name from the grabber's lists. It then
    /// either starts the preview or starts recording to the next alternating file.
    /// </summary>
    private void ConfigureGrabber(bool previewOnly)
    {
        Application.UseWaitCursor = true;
        Grabber.SetQuickDeviceInitialization(true);
        Grabber.VideoDevice = Grabber.FindIndexInListByName(Grabber.VideoDevices, DisplayTarget.Primary.GetText(), false, true);
        Grabber.AudioDevice = Grabber.FindIndexInListByName(Grabber.AudioDevices, DisplayTarget.Options.AudioDeviceName, false, true);
        Grabber.AudioFormat = (TAudioFormat)Grabber.FindIndexInListByName(Grabber.AudioFormats, DisplayTarget.Options.AudioFormatName, false, true);
        Grabber.SetDisplayAspectRatio(0, TAspectRatio.ar_Box);
        Grabber.AudioRecording = true;
        Grabber.FrameRate = DisplayTarget.Options.FrameRate;
        Grabber.VideoRenderer = TVideoRenderer.vr_RecordingPriority;
        Grabber.FrameGrabber = TFrameGrabber.fg_Disabled;
        Grabber.VideoSubtype = Grabber.FindIndexInListByName(Grabber.VideoSubtypes, DisplayTarget.Options.VideoSubtypeName, false, true);
        Grabber.VideoSize = Grabber.FindIndexInListByName(Grabber.VideoSizes, DisplayTarget.Primary.Caption, false, true);
        // Rows 0 records AVI, where format 0 is native uncompressed, 1 is non-native uncompressed
        // and 2 compresses audio and video on the fly. Rows 1 records ASF, and other values record
        // MP4 with audio compression only.
        if (DisplayTarget.Primary.Rows == 0)
        {
            Grabber.RecordingMethod = TRecordingMethod.rm_AVI;
            switch (DisplayTarget.Options.RecordingFormat)
            {
                case 0:
                    Grabber.RecordingInNativeFormat = true;
                    Grabber.CompressionMode = TCompressionMode.cm_NoCompression;
                    break;
                case 1:
                    Grabber.RecordingInNativeFormat = false;
                    Grabber.CompressionMode = TCompressionMode.cm_NoCompression;
                    break;
                case 2:
                    Grabber.CompressionMode = TCompressionMode.cm_CompressOnTheFly;
                    Grabber.CompressionType = TCompressionType.ct_AudioVideo;
                    Grabber.VideoCompressor = Grabber.FindIndexInListByName(Grabber.VideoCompressors, DisplayTarget.Options.VideoCompressorName, false, true);
                    Grabber.AudioCompressor = Grabber.FindIndexInListByName(Grabber.AudioCompressors, DisplayTarget.Options.AudioCompressorName, false, true);
                    break;
            }
        }
        else if (DisplayTarget.Primary.Rows == 1)
        {
            Grabber.RecordingInNativeFormat = true;
            Grabber.RecordingMethod = TRecordingMethod.rm_ASF;
            // The stored bit rate is in kbps, so 2000 becomes 2,000,000.
            Grabber.ASFVideoBitRate = DisplayTarget.Options.AsfVideoBitRateKbps * 1000;
            if (DisplayTarget.Options.AsfProfileIndex == 0)
            {
                Grabber.ASFProfileVersion = TASFProfileVersion.apv_ProfileVersion_8;
            }
            else
            {
                Grabber.ASFProfileVersion = TASFProfileVersion.apv_ProfileVersion_9;
            }
        }
        else
        {
            Grabber.RecordingInNativeFormat = true;
            Grabber.CompressionMode = TCompressionMode.cm_CompressOnTheFly;
            Grabber.CompressionType = TCompressionType.ct_Audio;
            Grabber.AudioCompressor = Grabber.AudioCompressorIndex(StringResolver.LookupString(1204638418));
            Grabber.RecordingMethod = TRecordingMethod.rm_MP4;
        }
        Grabber.FrameGrabber = TFrameGrabber.fg_Disabled;
        Grabber.FrameGrabber = TFrameGrabber.fg_BothStreams;
        Grabber.SetVideoControlMode2(TVideoControl.vc_FlipHorizontal, false);
        Grabber.SetVideoControlMode2(TVideoControl.vc_FlipVertical, false);
        Grabber.VideoProcessing_FlipHorizontal = DisplayTarget.Primary.IsLocked;
        Grabber.VideoProcessing_FlipVertical = DisplayTarget.Primary.IsMuted;
        // Grouping 0, 1 and 2 map to 0, 90 and 270 degrees, and other values leave the rotation
        // set by the previous call.
        if (DisplayTarget.Primary.Grouping == 0)
        {
            Grabber.VideoProcessing_Rotation = TVideoRotation.rt_0_deg;
        }
        else if (DisplayTarget.Primary.Grouping == 1)
        {
            Grabber.VideoProcessing_Rotation = TVideoRotation.rt_90_deg;
        }
        else if (DisplayTarget.Primary.Grouping == 2)
        {
            Grabber.VideoProcessing_Rotation = TVideoRotation.rt_270_deg;
        }
        if (previewOnly)
        {
            Grabber.StartPreview();
        }
        else
        {
            // The file name is a base name plus fileIndex plus an extension that matches the
            // container chosen by Rows above.
            recordedFile = BoothScreens.DataFolder + StringResolver.LookupString(1204638253) + fileIndex.ToString();
            if (DisplayTarget.Primary.Rows == 0)
            {
                recordedFile += StringResolver.LookupString(1204581657);
            }
            else if (DisplayTarget.Primary.Rows == 1)
            {
                recordedFile += StringResolver.LookupString(1204581732);
            }
            else
            {
                recordedFile += StringResolver.LookupString(1204583821);
            }
            Grabber.RecordingFileName = recordedFile;
            if (BoothScreens.UseOutputFolder)
            {
                Grabber.StoragePath = BoothScreens.GetOutputFolder();
            }
            else
            {
                Grabber.StoragePath = BoothScreens.TempFolder;
            }
            Grabber.StartRecording();
            // The index wraps at 2, so a third recording reuses the first recording's name.
            fileIndex++;
            if (fileIndex == 2)
            {
                fileIndex = 0;
            }
            // The input level is set only after recording has started, and only when the option is
            // enabled.
            if (DisplayTarget.Options.UseAudioInputLevel)
            {
                Grabber.AudioInputLevel = DisplayTarget.Options.AudioInputLevel;
            }
        }
        Application.UseWaitCursor = false;
    }

    /// <summary>
    /// While recording, a click only stops the grabber, and the rest is done by
    /// Grabber_OnRecordingCompleted. Otherwise it stops the preview, waits, hides the button until
    /// recording starts, configures the grabber for recording and starts the countdown.
    /// </summary>
    private void recordButton_Click(object sender, EventArgs e)
    {
        if (isRecording)
        {
            Grabber.Stop();
            return;
        }
        Grabber.Stop();
        BoothScreens.WaitWithMessagePump();
        isRecording = true;
        recordButton.Hide();
        ConfigureGrabber(false);
        countdownTimer.Start();
        secondsLeft = recordSeconds;
        recordButton.Text = ThemeManager.GetLocalizedString(3217);
    }

    /// <summary>
    /// Every 1000 ms it decrements the remaining time and shows it with the frame counters. On
    /// reaching zero it calls recordButton_Click while isRecording is true, which stops the
    /// grabber. For example, 10 seconds takes ten ticks.
    /// </summary>
    private void countdownTimer_Tick(object sender, EventArgs e)
    {
        secondsLeft--;
        statusLabel.Text = ThemeManager.GetLocalizedString(3218) + StringResolver.LookupString(1204568750) + secondsLeft.ToString() + StringResolver.LookupString(1204587807) + ThemeManager.GetLocalizedString(3219) + StringResolver.LookupString(1204582977) + totalFrames.ToString() + StringResolver.LookupString(1204638270) + droppedFrames.ToString();
        // Exact comparison works because secondsLeft starts from an int and drops by exactly 1 on
        // each tick.
        if (secondsLeft == 0d)
        {
            recordButton_Click(null, null);
        }
    }

    private void durationTrackBar_ValueChanged(object sender, EventArgs e)
    {
        // For example, Value 3 gives (3 + 1) * 5 = 20 seconds.
        recordSeconds = (durationTrackBar.Value + 1) * 5;
        statusLabel.Text = recordSeconds.ToString();
        durationValueLabel.Text = recordSeconds.ToString() + StringResolver.LookupString(1204564566) + ThemeManager.GetLocalizedString(3212);
    }

    /// <summary>
    /// Rebuilds each history line from the id, settings and results cells joined with a looked-up
    /// separator, leaving out the button cell. Null cells become empty text. It writes the lines as
    /// UTF-16, then stops the grabber, unsubscribes and disposes it.
    /// </summary>
    private void RecordingForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        Cursor.Current = Cursors.WaitCursor;
        historyLines.Clear();
        for (int rowIndex = 0; rowIndex < historyGrid.Rows.Count; rowIndex++)
        {
            string line = string.Empty;
            for (int cellIndex = 0; cellIndex < 3; cellIndex++)
            {
                line += historyGrid.Rows[rowIndex].Cells[cellIndex].Value?.ToString();
                if (cellIndex < 2)
                {
                    line += StringResolver.LookupString(1204576744);
                }
            }
            historyLines.Add(line);
        }
        File.WriteAllLines(historyFile, historyLines, Encoding.Unicode);
        countdownTimer.Stop();
        Grabber.Stop();
        // Removal works with new delegate instances because delegates compare equal by target and
        // method.
        Grabber.OnRecordingStarted -= new OnRecordingStartedEventHandler(Grabber_OnRecordingStarted);
        Grabber.OnFrameProgress2 -= new OnFrameProgress2EventHandler(Grabber_OnFrameProgress2);
        Grabber.OnRecordingCompleted -= new OnRecordingCompletedEventHandler(Grabber_OnRecordingCompleted);
        ((Component)Grabber).Dispose();
    }

    private void enableTimer_Tick(object sender, EventArgs e)
    {
        // Stops on its first tick, so each start re-enables the record button once.
        enableTimer.Stop();
        recordButton.Enabled = true;
    }

    /// <summary>
    /// A click on the apply cell of a data row reads that row's settings snapshot into the shared
    /// settings, writes the report, restarts the preview with the new settings and sets
    /// SettingsApplied.
    /// </summary>
    private void historyGrid_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        if (historyGrid.CurrentRow != null)
        {
            historyGrid.CurrentRow.Selected = true;
        }
        // Column 3 is the apply button column, and RowIndex -1 is the header row.
        if (e.ColumnIndex == 3 && e.RowIndex >= 0)
        {
            string settingsFile = string.Concat(BoothScreens.DataFolder, StringResolver.LookupString(1204638408), historyGrid.Rows[e.RowIndex].Cells[0].Value?.ToString(), StringResolver.LookupString(1204576661));
            if (File.Exists(settingsFile))
            {
                using (StreamReader reader = File.OpenText(settingsFile))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line != string.Empty)
                        {
                            try
                            {
                                // Splitting into at most two parts keeps any separators inside the
                                // value. A line without a separator has no parts[1], so it throws
                                // and the catch skips that line.
                                string[] parts = line.Split(BoothScreens.keyValueSeparator, 2);
                                parts[0] = parts[0].Trim();
                                parts[1] = parts[1].Trim();
                                bool flag;
                                // Both parses run on every value. A failed parse leaves false or
                                // 0, so a non-numeric value for a numeric key stores 0.
                                bool.TryParse(parts[1], out flag);
                                int number;
                                int.TryParse(parts[1], out number);
                                if (parts[0] == StringResolver.LookupString(1204598832))
                                {
                                    DisplayTarget.All[0].SetText(parts[1]);
                                }
                                else if (parts[0] == StringResolver.LookupString(1204598781))
                                {
                                    DisplayTarget.Primary.Rows = number;
                                }
                                else if (parts[0] == StringResolver.LookupString(1204586670))
                                {
                                    DisplayTarget.Options.VideoCompressorName = parts[1];
                                }
                                else if (parts[0] == StringResolver.LookupString(1204586687))
                                {
                                    DisplayTarget.Options.AudioCompressorName = parts[1];
                                }
                                else if (parts[0] == StringResolver.LookupString(1204598565))
                                {
                                    DisplayTarget.All[0].Caption = parts[1];
                                }
                                else if (parts[0] == StringResolver.LookupString(1204586640))
                                {
                                    DisplayTarget.Options.VideoSubtypeName = parts[1];
                                }
                                else if (parts[0] == StringResolver.LookupString(1204596820))
                                {
                                    DisplayTarget.Options.FrameRate = BoothScreens.ParseDouble(parts[1]);
                                }
                                else if (parts[0] == StringResolver.LookupString(1204596800))
                                {
                                    DisplayTarget.Options.RecordingFormat = number;
                                }
                                else if (parts[0] == StringResolver.LookupString(1204586725))
                                {
                                    DisplayTarget.Options.AsfProfileIndex = number;
                                }
                                else if (parts[0] == StringResolver.LookupString(1204586748))
                                {
                                    DisplayTarget.Options.AsfVideoBitRateKbps = number;
                                }
                                else if (parts[0] == StringResolver.LookupString(1204587191))
                                {
                                    // The convert mode is applied only when the license check
                                    // passes, and otherwise the current mode stays.
                                    if (BoothScreens.IsLicensedFor(2, false, true))
                                    {
                                        BoothScreens.ConvertMode = number;
                                    }
                                }
                                else if (parts[0] == StringResolver.LookupString(1204597599))
                                {
                                    BoothScreens.ConvertResize = flag;
                                }
                                else if (parts[0] == StringResolver.LookupString(1204597426))
                                {
                                    BoothScreens.ConvertWidth = number;
                                }
                                else if (parts[0] == StringResolver.LookupString(1204597386))
                                {
                                    BoothScreens.ConvertHeight = number;
                                }
                                else if (parts[0] == StringResolver.LookupString(1204597475))
                                {
                                    BoothScreens.ConvertOption1 = number;
                                }
                                else if (parts[0] == StringResolver.LookupString(1204597503))
                                {
                                    BoothScreens.ConvertOption2 = number;
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            // These steps run even when no settings file exists for the row.
            BoothScreens.WriteReport();
            Grabber.Stop();
            ConfigureGrabber(true);
            Dialogs2.ShowMessage(ThemeManager.GetLocalizedString(3220), false, false, false);
            SettingsApplied = true;
        }
    }

    private void clearButton_Click(object sender, EventArgs e)
    {
        if (Dialogs2.Confirm(ThemeManager.GetLocalizedString(3221)))
        {
            // Deleting the history file clears only what is already saved, and closing the form
            // writes the grid contents again.
            historyGrid.Rows.Clear();
            BoothScreens.DeleteIfExists(historyFile);
        }
    }

    private void deleteButton_Click(object sender, EventArgs e)
    {
        // MultiSelect is false, so at most one row is selected. Removal changes only the grid, and
        // the row's settings file stays on disk.
        if (historyGrid.SelectedRows.Count > 0)
        {
            DataGridViewSelectedRowCollection selected = historyGrid.SelectedRows;
            for (int i = 0; i <= selected.Count - 1; i++)
            {
                historyGrid.Rows.Remove(selected[i]);
            }
        }
    }

    /// <summary>
    /// Counts elapsed conversion seconds and shows MediaConverter's progress. Stopping at 100
    /// percent ends the wait loop in Grabber_OnRecordingCompleted, so 7 ticks report 7 seconds.
    /// </summary>
    private void conversionTimer_Tick(object sender, EventArgs e)
    {
        conversionSeconds++;
        conversionLabel.Text = ThemeManager.GetLocalizedString(7009) + StringResolver.LookupString(1204564566) + MediaConverter.ProgressPercent.ToString() + StringResolver.LookupString(1204568058);
        if (MediaConverter.ProgressPercent == 100)
        {
            conversionTimer.Stop();
            conversionLabel.Hide();
        }
    }

    private void RecordingForm_Resize(object sender, EventArgs e)
    {
        // The grid is docked to the bottom, so fixing its bottom and setting this height places
        // its top 2 pixels below the status label.
        historyGrid.Height = historyGrid.Bottom - statusLabel.Top - statusLabel.Height - 2;
        // The settings and results columns share the width left after 100 pixels, so a width of
        // 915 gives 407 each.
        historyGrid.Columns[1].Width = (historyGrid.Width - 100) / 2;
        historyGrid.Columns[2].Width = historyGrid.Columns[1].Width;
    }

    protected override void Dispose(bool disposing)
    {
        // The components container owns the three timers, and the grabber is disposed separately
        // in FormClosing.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls, grabber defaults and grid columns, and wires the event handlers used
    /// above. The grid's column order (id, settings, results, apply button) is the order the
    /// indexes 0 to 3 in the handlers rely on.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(RecordingForm));
        recordButton = new Button();
        closeButton = new Button();
        durationTrackBar = new TrackBar();
        durationLabel = new Label();
        durationValueLabel = new Label();
        countdownTimer = new Timer(components);
        statusLabel = new Label();
        enableTimer = new Timer(components);
        deleteButton = new Button();
        clearButton = new Button();
        infoLabel = new Label();
        Grabber = new VideoGrabber();
        conversionTimer = new Timer(components);
        conversionLabel = new Label();
        historyGrid = new DataGridView();
        idColumn = new DataGridViewTextBoxColumn();
        settingsColumn = new DataGridViewTextBoxColumn();
        resultsColumn = new DataGridViewTextBoxColumn();
        applyColumn = new DataGridViewButtonColumn();
        ((ISupportInitialize)durationTrackBar).BeginInit();
        ((ISupportInitialize)historyGrid).BeginInit();
        SuspendLayout();
        // 
        // recordButton
        // 
        recordButton.BackColor = Color.Silver;
        recordButton.Cursor = Cursors.Default;
        recordButton.FlatAppearance.BorderSize = 0;
        recordButton.FlatStyle = FlatStyle.Flat;
        recordButton.ForeColor = Color.Black;
        recordButton.Location = new Point(516, 200);
        recordButton.Name = StringResolver.LookupString(1204638229);
        recordButton.Size = new Size(134, 42);
        recordButton.TabIndex = 160;
        recordButton.Tag = StringResolver.LookupString(1204638310);
        recordButton.Text = StringResolver.LookupString(1204638321);
        recordButton.UseVisualStyleBackColor = false;
        recordButton.Click += new EventHandler(recordButton_Click);
        // 
        // closeButton
        // 
        closeButton.BackColor = Color.Silver;
        closeButton.Cursor = Cursors.Default;
        closeButton.FlatAppearance.BorderSize = 0;
        closeButton.FlatStyle = FlatStyle.Flat;
        closeButton.ForeColor = Color.Black;
        closeButton.Location = new Point(822, 350);
        closeButton.Name = StringResolver.LookupString(1204567459);
        closeButton.Size = new Size(82, 32);
        closeButton.TabIndex = 163;
        closeButton.Tag = StringResolver.LookupString(1204577231);
        closeButton.Text = StringResolver.LookupString(1204564432);
        closeButton.UseVisualStyleBackColor = false;
        closeButton.Click += new EventHandler(closeButton_Click);
        // 
        // durationTrackBar
        // 
        durationTrackBar.AutoSize = false;
        durationTrackBar.BackColor = Color.White;
        durationTrackBar.LargeChange = 1;
        durationTrackBar.Location = new Point(565, 285);
        durationTrackBar.Maximum = 11;
        durationTrackBar.Name = StringResolver.LookupString(1204638283);
        durationTrackBar.Size = new Size(85, 28);
        durationTrackBar.TabIndex = 168;
        durationTrackBar.TickStyle = TickStyle.None;
        durationTrackBar.ValueChanged += new EventHandler(durationTrackBar_ValueChanged);
        // 
        // durationLabel
        // 
        durationLabel.AutoSize = true;
        durationLabel.BackColor = Color.Transparent;
        durationLabel.ForeColor = Color.Black;
        durationLabel.Location = new Point(514, 264);
        durationLabel.Name = StringResolver.LookupString(1204559327);
        durationLabel.Size = new Size(91, 15);
        durationLabel.TabIndex = 169;
        durationLabel.Tag = StringResolver.LookupString(1204638296);
        durationLabel.Text = StringResolver.LookupString(1204638115);
        durationLabel.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // durationValueLabel
        // 
        durationValueLabel.BackColor = Color.Transparent;
        durationValueLabel.ForeColor = Color.Black;
        durationValueLabel.Location = new Point(654, 290);
        durationValueLabel.Name = StringResolver.LookupString(1204556302);
        durationValueLabel.Size = new Size(38, 23);
        durationValueLabel.TabIndex = 170;
        durationValueLabel.Tag = StringResolver.LookupString(1204648473);
        durationValueLabel.Text = StringResolver.LookupString(1204648548);
        // 
        // countdownTimer
        // 
        countdownTimer.Interval = 1000;
        countdownTimer.Tick += new EventHandler(countdownTimer_Tick);
        // 
        // statusLabel
        // 
        statusLabel.BackColor = Color.MistyRose;
        statusLabel.Font = new Font(StringResolver.LookupString(1204577216), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        statusLabel.ForeColor = Color.Black;
        statusLabel.Location = new Point(7, 352);
        statusLabel.Name = StringResolver.LookupString(1204556779);
        statusLabel.Size = new Size(499, 31);
        statusLabel.TabIndex = 171;
        statusLabel.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // enableTimer
        // 
        enableTimer.Interval = 1000;
        enableTimer.Tick += new EventHandler(enableTimer_Tick);
        // 
        // deleteButton
        // 
        deleteButton.BackColor = Color.Silver;
        deleteButton.Cursor = Cursors.Default;
        deleteButton.FlatAppearance.BorderSize = 0;
        deleteButton.FlatStyle = FlatStyle.Flat;
        deleteButton.ForeColor = Color.Black;
        deleteButton.Location = new Point(516, 348);
        deleteButton.Name = StringResolver.LookupString(1204567534);
        deleteButton.Size = new Size(82, 35);
        deleteButton.TabIndex = 186;
        deleteButton.Tag = StringResolver.LookupString(1204638137);
        deleteButton.Text = StringResolver.LookupString(1204644845);
        deleteButton.UseVisualStyleBackColor = false;
        deleteButton.Click += new EventHandler(deleteButton_Click);
        // 
        // clearButton
        // 
        clearButton.BackColor = Color.Silver;
        clearButton.Cursor = Cursors.Default;
        clearButton.FlatAppearance.BorderSize = 0;
        clearButton.FlatStyle = FlatStyle.Flat;
        clearButton.ForeColor = Color.Black;
        clearButton.Location = new Point(622, 348);
        clearButton.Name = StringResolver.LookupString(1204567612);
        clearButton.Size = new Size(82, 35);
        clearButton.TabIndex = 187;
        clearButton.Tag = StringResolver.LookupString(1204616418);
        clearButton.Text = StringResolver.LookupString(1204635123);
        clearButton.UseVisualStyleBackColor = false;
        clearButton.Click += new EventHandler(clearButton_Click);
        // 
        // infoLabel
        // 
        infoLabel.BackColor = Color.Transparent;
        infoLabel.ForeColor = Color.Black;
        infoLabel.Location = new Point(512, 8);
        infoLabel.Name = StringResolver.LookupString(1204638084);
        infoLabel.Size = new Size(392, 175);
        infoLabel.TabIndex = 188;
        infoLabel.Tag = StringResolver.LookupString(1204638099);
        // 
        // Grabber
        // 
        Grabber.AdjustOverlayAspectRatio = true;
        Grabber.AdjustPixelAspectRatio = true;
        Grabber.Aero = TAero.ae_Default;
        Grabber.AnalogVideoStandard = -1;
        Grabber.ApplicationPriority = TApplicationPriority.ap_default;
        Grabber.ASFAudioBitRate = -1;
        Grabber.ASFAudioChannels = -1;
        Grabber.ASFBufferWindow = -1;
        Grabber.ASFDeinterlaceMode = TASFDeinterlaceMode.adm_NotInterlaced;
        Grabber.ASFDirectStreamingKeepClientsConnected = false;
        Grabber.ASFFixedFrameRate = true;
        Grabber.ASFMediaServerPublishingPoint = string.Empty;
        Grabber.ASFMediaServerRemovePublishingPointAfterDisconnect = false;
        Grabber.ASFMediaServerTemplatePublishingPoint = string.Empty;
        Grabber.ASFNetworkMaxUsers = 5;
        Grabber.ASFNetworkPort = 0;
        Grabber.ASFProfile = -1;
        Grabber.ASFProfileFromCustomFile = string.Empty;
        Grabber.ASFProfileVersion = TASFProfileVersion.apv_ProfileVersion_8;
        Grabber.ASFVideoBitRate = -1;
        Grabber.ASFVideoFrameRate = 0d;
        Grabber.ASFVideoHeight = -1;
        Grabber.ASFVideoMaxKeyFrameSpacing = -1;
        Grabber.ASFVideoQuality = -1;
        Grabber.ASFVideoWidth = -1;
        Grabber.AspectRatioToUse = -1d;
        Grabber.AssociateAudioAndVideoDevices = false;
        Grabber.AudioBalance = 0;
        Grabber.AudioChannelRenderMode = TAudioChannelRenderMode.acrm_Normal;
        Grabber.AudioCompressor = 0;
        Grabber.AudioDevice = -1;
        Grabber.AudioDeviceRendering = false;
        Grabber.AudioFormat = TAudioFormat.af_default;
        Grabber.AudioInput = -1;
        Grabber.AudioInputBalance = 0;
        Grabber.AudioInputLevel = 65535;
        Grabber.AudioInputMono = false;
        Grabber.AudioPeakEvent = false;
        Grabber.AudioRecording = false;
        Grabber.AudioRenderer = -1;
        Grabber.AudioSource = TAudioSource.as_Default;
        Grabber.AudioStreamNumber = -1;
        Grabber.AudioSyncAdjustment = 0;
        Grabber.AudioSyncAdjustmentEnabled = false;
        Grabber.AudioVolume = 32767;
        Grabber.AutoConnectRelatedPins = true;
        Grabber.AutoFileName = TAutoFileName.fn_Sequential;
        Grabber.AutoFileNameDateTimeFormat = StringResolver.LookupString(1204590454);
        Grabber.AutoFileNameMinDigits = 6;
        Grabber.AutoFilePrefix = StringResolver.LookupString(1204590414);
        Grabber.AutoFileSuffix = string.Empty;
        Grabber.AutoRefreshPreview = false;
        Grabber.AutoStartPlayer = true;
        Grabber.AVIDurationUpdated = true;
        Grabber.AVIFormatOpenDML = true;
        Grabber.AVIFormatOpenDMLCompatibilityIndex = true;
        ((Control)Grabber).BackColor = Color.DarkGray;
        Grabber.BackgroundColor = 0;
        Grabber.BufferCount = -1;
        Grabber.BurstCount = 3;
        Grabber.BurstInterval = 0;
        Grabber.BurstMode = false;
        Grabber.BurstType = TFrameCaptureDest.fc_TBitmap;
        Grabber.BusyCursor = TCursors.cr_HourGlass;
        Grabber.CameraControlSettings = true;
        Grabber.CaptureFileExt = string.Empty;
        Grabber.ColorKey = 1048592;
        Grabber.ColorKeyEnabled = false;
        Grabber.CompressionMode = TCompressionMode.cm_NoCompression;
        Grabber.CompressionType = TCompressionType.ct_Video;
        Grabber.Cropping_Enabled = false;
        Grabber.Cropping_Height = 120;
        Grabber.Cropping_Outbounds = true;
        Grabber.Cropping_Width = 160;
        Grabber.Cropping_X = 0;
        Grabber.Cropping_Y = 0;
        Grabber.Cropping_Zoom = 1d;
        Grabber.Display_Active = true;
        Grabber.Display_AlphaBlendEnabled = false;
        Grabber.Display_AlphaBlendValue = 180;
        Grabber.Display_AspectRatio = TAspectRatio.ar_Stretch;
        Grabber.Display_AutoSize = false;
        Grabber.Display_Embedded = true;
        Grabber.Display_FullScreen = false;
        Grabber.Display_Height = 240;
        Grabber.Display_Left = 10;
        Grabber.Display_Monitor = 0;
        Grabber.Display_MouseMovesWindow = true;
        Grabber.Display_PanScanRatio = 50;
        Grabber.Display_StayOnTop = false;
        Grabber.Display_Top = 10;
        Grabber.Display_TransparentColorEnabled = false;
        Grabber.Display_TransparentColorValue = 255;
        Grabber.Display_VideoPortEnabled = true;
        Grabber.Display_Visible = true;
        Grabber.Display_Width = 320;
        Grabber.DoubleBuffered = false;
        Grabber.DroppedFramesPollingInterval = -1;
        Grabber.DualDisplay_Active = false;
        Grabber.DualDisplay_AlphaBlendEnabled = false;
        Grabber.DualDisplay_AlphaBlendValue = 180;
        Grabber.DualDisplay_AspectRatio = TAspectRatio.ar_Stretch;
        Grabber.DualDisplay_AutoSize = false;
        Grabber.DualDisplay_Embedded = false;
        Grabber.DualDisplay_FullScreen = false;
        Grabber.DualDisplay_Height = 240;
        Grabber.DualDisplay_Left = 20;
        Grabber.DualDisplay_Monitor = 0;
        Grabber.DualDisplay_MouseMovesWindow = true;
        Grabber.DualDisplay_PanScanRatio = 50;
        Grabber.DualDisplay_StayOnTop = false;
        Grabber.DualDisplay_Top = 400;
        Grabber.DualDisplay_TransparentColorEnabled = false;
        Grabber.DualDisplay_TransparentColorValue = 255;
        Grabber.DualDisplay_VideoPortEnabled = false;
        Grabber.DualDisplay_Visible = true;
        Grabber.DualDisplay_Width = 320;
        Grabber.DVDateTimeEnabled = true;
        Grabber.DVDiscontinuityMinimumInterval = 3;
        Grabber.DVDTitle = 0;
        Grabber.DVEncoder_VideoFormat = TDVVideoFormat.dvf_DVSD;
        Grabber.DVEncoder_VideoResolution = TDVSize.dv_Full;
        Grabber.DVEncoder_VideoStandard = TDVVideoStandard.dvs_Default;
        Grabber.DVRecordingInNativeFormatSeparatesStreams = false;
        Grabber.DVReduceFrameRate = false;
        Grabber.DVRgb219 = false;
        Grabber.DVTimeCodeEnabled = true;
        Grabber.EventNotificationSynchrone = true;
        Grabber.ExtraDLLPath = string.Empty;
        Grabber.FixFlickerOrBlackCapture = false;
        Grabber.FrameCaptureHeight = -1;
        Grabber.FrameCaptureWidth = -1;
        Grabber.FrameCaptureWithoutOverlay = false;
        Grabber.FrameCaptureZoomSize = 100;
        Grabber.FrameGrabber = TFrameGrabber.fg_BothStreams;
        Grabber.FrameGrabberRGBFormat = TFrameGrabberRGBFormat.fgf_Default;
        Grabber.FrameNumberStartsFromZero = false;
        Grabber.FrameRate = 0d;
        Grabber.FrameRateDivider = 0;
        Grabber.HoldRecording = false;
        Grabber.ImageOverlay_AlphaBlend = false;
        Grabber.ImageOverlay_AlphaBlendValue = 180;
        Grabber.ImageOverlay_ChromaKey = false;
        Grabber.ImageOverlay_ChromaKeyLeewayPercent = 25;
        Grabber.ImageOverlay_ChromaKeyRGBColor = 0;
        Grabber.ImageOverlay_Height = -1;
        Grabber.ImageOverlay_LeftLocation = 10;
        Grabber.ImageOverlay_RotationAngle = 0d;
        Grabber.ImageOverlay_StretchToVideoSize = false;
        Grabber.ImageOverlay_TargetDisplay = -1;
        Grabber.ImageOverlay_TopLocation = 10;
        Grabber.ImageOverlay_Transparent = false;
        Grabber.ImageOverlay_TransparentColorValue = 0;
        Grabber.ImageOverlay_UseTransparentColor = false;
        Grabber.ImageOverlay_VideoAlignment = TVideoAlignment.oa_LeftTop;
        Grabber.ImageOverlay_Width = -1;
        Grabber.ImageOverlayEnabled = false;
        Grabber.ImageOverlaySelector = 0;
        Grabber.IPCameraURL = string.Empty;
        Grabber.JPEGPerformance = TJPEGPerformance.jpBestQuality;
        Grabber.JPEGProgressiveDisplay = false;
        Grabber.JPEGQuality = 100;
        Grabber.LicenseString = StringResolver.LookupString(1204590423);
        ((Control)Grabber).Location = new Point(7, 8);
        Grabber.LogoDisplayed = false;
        Grabber.LogoLayout = TLogoLayout.lg_Stretched;
        ((Control)Grabber).Margin = new Padding(5);
        Grabber.MixAudioSamples_CurrentSourceLevel = 100;
        Grabber.MixAudioSamples_ExternalSourceLevel = 100;
        Grabber.Mixer_MosaicColumns = 1;
        Grabber.Mixer_MosaicLines = 1;
        Grabber.MotionDetector_CompareBlue = true;
        Grabber.MotionDetector_CompareGreen = true;
        Grabber.MotionDetector_CompareRed = true;
        Grabber.MotionDetector_Enabled = false;
        Grabber.MotionDetector_GreyScale = false;
        Grabber.MotionDetector_Grid = StringResolver.LookupString(1204590241);
        Grabber.MotionDetector_MaxDetectionsPerSecond = 0d;
        Grabber.MotionDetector_ReduceCPULoad = 1;
        Grabber.MotionDetector_ReduceVideoNoise = false;
        Grabber.MotionDetector_Triggered = false;
        Grabber.MouseWheelEventEnabled = true;
        Grabber.MpegStreamType = TMpegStreamType.mpst_Default;
        Grabber.MultiplexedInputEmulation = true;
        Grabber.MultiplexedRole = TMultiplexedRole.mr_NotMultiplexed;
        Grabber.MultiplexedStabilizationDelay = 100;
        Grabber.MultiplexedSwitchDelay = 0;
        Grabber.Multiplexer = -1;
        Grabber.MuteAudioRendering = false;
        Grabber.Name = StringResolver.LookupString(1204590223);
        Grabber.NetworkStreaming = TNetworkStreaming.ns_Disabled;
        Grabber.NetworkStreamingType = TNetworkStreamingType.nst_AudioVideoStreaming;
        Grabber.NormalCursor = TCursors.cr_Default;
        Grabber.NotificationMethod = TNotificationMethod.nm_Thread;
        Grabber.NotificationPriority = TThreadPriority.tpNormal;
        Grabber.NotificationSleepTime = -1;
        Grabber.OnFrameBitmapEventSynchrone = false;
        Grabber.OpenURLAsync = true;
        Grabber.OverlayAfterTransform = false;
        Grabber.OwnerObject = null;
        Grabber.PlayerAudioRendering = true;
        Grabber.PlayerDuration = 1L;
        Grabber.PlayerDVSize = TDVSize.dv_Full;
        Grabber.PlayerFastSeekSpeedRatio = 4;
        Grabber.PlayerFileName = string.Empty;
        Grabber.PlayerForcedCodec = string.Empty;
        Grabber.PlayerFramePosition = 1L;
        Grabber.PlayerRefreshPausedDisplay = false;
        Grabber.PlayerRefreshPausedDisplayFrameRate = 0d;
        Grabber.PlayerSpeedRatio = 1d;
        Grabber.PlayerTimePosition = 0L;
        Grabber.PlayerTrackBarSynchrone = false;
        Grabber.PlaylistIndex = 0;
        Grabber.PreallocCapFileCopiedAfterRecording = true;
        Grabber.PreallocCapFileEnabled = false;
        Grabber.PreallocCapFileName = string.Empty;
        Grabber.PreallocCapFileSizeInMB = 100;
        Grabber.PreviewZoomSize = 100;
        Grabber.QuickDeviceInitialization = false;
        Grabber.RawAudioSampleCapture = false;
        Grabber.RawCaptureAsyncEvent = true;
        Grabber.RawSampleCaptureLocation = TRawSampleCaptureLocation.rl_SourceFormat;
        Grabber.RawVideoSampleCapture = false;
        Grabber.RecordingAudioBitRate = -1;
        Grabber.RecordingBacktimedFramesCount = 0;
        Grabber.RecordingCanPause = false;
        Grabber.RecordingFileName = string.Empty;
        Grabber.RecordingInNativeFormat = true;
        Grabber.RecordingMethod = TRecordingMethod.rm_AVI;
        Grabber.RecordingOnMotion_Enabled = false;
        Grabber.RecordingOnMotion_MotionThreshold = 0d;
        Grabber.RecordingOnMotion_NoMotionPauseDelayMs = 5000;
        Grabber.RecordingPauseCreatesNewFile = false;
        Grabber.RecordingSize = TRecordingSize.rs_Default;
        Grabber.RecordingTimer = TRecordingTimer.rt_Disabled;
        Grabber.RecordingTimerInterval = 0;
        Grabber.RecordingVideoBitRate = -1;
        Grabber.Reencoding_IncludeAudioStream = true;
        Grabber.Reencoding_IncludeVideoStream = true;
        Grabber.Reencoding_Method = TRecordingMethod.rm_ASF;
        Grabber.Reencoding_NewVideoClip = string.Empty;
        Grabber.Reencoding_SourceVideoClip = string.Empty;
        Grabber.Reencoding_StartFrame = -1L;
        Grabber.Reencoding_StartTime = -1L;
        Grabber.Reencoding_StopFrame = -1L;
        Grabber.Reencoding_StopTime = -1L;
        Grabber.Reencoding_UseAudioCompressor = false;
        Grabber.Reencoding_UseFrameGrabber = true;
        Grabber.Reencoding_UseVideoCompressor = false;
        Grabber.Reencoding_WMVOutput = false;
        Grabber.ScreenRecordingLayeredWindows = false;
        Grabber.ScreenRecordingMonitor = 0;
        Grabber.ScreenRecordingNonVisibleWindows = false;
        Grabber.ScreenRecordingThroughClipboard = false;
        Grabber.ScreenRecordingWithCursor = true;
        Grabber.SendToDV_DeviceIndex = -1;
        ((Control)Grabber).Size = new Size(499, 342);
        Grabber.SpeakerBalance = 0;
        Grabber.SpeakerControl = false;
        Grabber.SpeakerVolume = 65535;
        Grabber.StoragePath = string.Empty;
        Grabber.StoreDeviceSettingsInRegistry = true;
        Grabber.SyncCommands = true;
        Grabber.SynchronizationRole = TSynchronizationRole.sr_Master;
        Grabber.Synchronized = false;
        Grabber.SyncPreview = TSyncPreview.sp_Auto;
        ((Control)Grabber).TabIndex = 190;
        Grabber.TextOverlay_Align = TTextOverlayAlign.tf_Left;
        Grabber.TextOverlay_AlphaBlend = false;
        Grabber.TextOverlay_AlphaBlendValue = 180;
        Grabber.TextOverlay_BkColor = 16777215;
        Grabber.TextOverlay_Enabled = false;
        Grabber.TextOverlay_FontColor = 16776960;
        Grabber.TextOverlay_FontSize = 12;
        Grabber.TextOverlay_GradientColor = 8388608;
        Grabber.TextOverlay_GradientMode = TTextOverlayGradientMode.gm_Disabled;
        Grabber.TextOverlay_HighResFont = true;
        Grabber.TextOverlay_Left = 0;
        Grabber.TextOverlay_Orientation = TTextOrientation.to_Horizontal;
        Grabber.TextOverlay_Right = -1;
        Grabber.TextOverlay_Scrolling = false;
        Grabber.TextOverlay_ScrollingSpeed = 1;
        Grabber.TextOverlay_Selector = 0;
        Grabber.TextOverlay_Shadow = true;
        Grabber.TextOverlay_ShadowColor = 0;
        Grabber.TextOverlay_ShadowDirection = TCardinalDirection.cd_Center;
        Grabber.TextOverlay_String = resources.GetString(StringResolver.LookupString(1204590234));
        Grabber.TextOverlay_TargetDisplay = -1;
        Grabber.TextOverlay_Top = 0;
        Grabber.TextOverlay_Transparent = true;
        Grabber.TextOverlay_VideoAlignment = TVideoAlignment.oa_LeftTop;
        Grabber.ThirdPartyDeinterlacer = string.Empty;
        Grabber.TranslateMouseCoordinates = true;
        Grabber.TunerFrequency = -1;
        Grabber.TunerMode = TTunerMode.tm_TVTuner;
        Grabber.TVChannel = 0;
        Grabber.TVCountryCode = 0;
        Grabber.TVTunerInputType = TTunerInputType.TC_Cable;
        Grabber.TVUseFrequencyOverrides = false;
        Grabber.UseClock = true;
        Grabber.VCRHorizontalLocking = false;
        Grabber.Version = StringResolver.LookupString(1204590328);
        Grabber.VideoCompression_DataRate = -1;
        Grabber.VideoCompression_KeyFrameRate = 15;
        Grabber.VideoCompression_PFramesPerKeyFrame = 0;
        Grabber.VideoCompression_Quality = 1d;
        Grabber.VideoCompression_WindowSize = -1;
        Grabber.VideoCompressor = 0;
        Grabber.VideoControlSettings = true;
        Grabber.VideoCursor = TCursors.cr_Default;
        Grabber.VideoDelay = 0L;
        Grabber.VideoDevice = -1;
        Grabber.VideoFormat = -1;
        Grabber.VideoFromImages_BitmapsSortedBy = TFileSort.fs_TimeModified;
        Grabber.VideoFromImages_RepeatIndefinitely = false;
        Grabber.VideoFromImages_SourceDirectory = StringResolver.LookupString(1204590131);
        Grabber.VideoFromImages_TemporaryFile = StringResolver.LookupString(1204590109);
        Grabber.VideoInput = -1;
        Grabber.VideoProcessing_Brightness = 0;
        Grabber.VideoProcessing_Contrast = 0;
        Grabber.VideoProcessing_Deinterlacing = TVideoDeinterlacing.di_Disabled;
        Grabber.VideoProcessing_FlipHorizontal = false;
        Grabber.VideoProcessing_FlipVertical = false;
        Grabber.VideoProcessing_GrayScale = false;
        Grabber.VideoProcessing_Hue = 0;
        Grabber.VideoProcessing_InvertColors = false;
        Grabber.VideoProcessing_Pixellization = 1;
        Grabber.VideoProcessing_Rotation = TVideoRotation.rt_0_deg;
        Grabber.VideoProcessing_RotationCustomAngle = 45.5;
        Grabber.VideoProcessing_Saturation = 0;
        Grabber.VideoQualitySettings = true;
        Grabber.VideoRenderer = TVideoRenderer.vr_AutoSelect;
        Grabber.VideoRendererExternal = TVideoRendererExternal.vre_None;
        Grabber.VideoRendererExternalIndex = -1;
        Grabber.VideoRendererPriority = TVideoRendererPriority.vrp_Auto;
        Grabber.VideoSize = -1;
        Grabber.VideoSource = TVideoSource.vs_VideoCaptureDevice;
        Grabber.VideoSource_FileOrURL = string.Empty;
        Grabber.VideoSource_FileOrURL_StartTime = -1L;
        Grabber.VideoSource_FileOrURL_StopTime = -1L;
        Grabber.VideoStreamNumber = -1;
        Grabber.VideoSubtype = -1;
        Grabber.VideoVisibleWhenStopped = false;
        Grabber.VirtualAudioStreamControl = -1;
        Grabber.VirtualVideoStreamControl = -1;
        Grabber.VuMeter = TVuMeter.vu_Disabled;
        Grabber.WebcamStillCaptureButton = TWebcamStillCaptureButton.wb_Disabled;
        Grabber.ZoomCoeff = 1000;
        Grabber.ZoomXCenter = 0;
        Grabber.ZoomYCenter = 0;
        // 
        // conversionTimer
        // 
        conversionTimer.Interval = 1000;
        conversionTimer.Tick += new EventHandler(conversionTimer_Tick);
        // 
        // conversionLabel
        // 
        conversionLabel.BackColor = Color.MistyRose;
        conversionLabel.Font = new Font(StringResolver.LookupString(1204577216), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        conversionLabel.ForeColor = Color.Black;
        conversionLabel.Location = new Point(7, 168);
        conversionLabel.Name = StringResolver.LookupString(1204567638);
        conversionLabel.Size = new Size(499, 31);
        conversionLabel.TabIndex = 192;
        conversionLabel.TextAlign = ContentAlignment.MiddleCenter;
        conversionLabel.Visible = false;
        // 
        // historyGrid
        // 
        historyGrid.AllowUserToAddRows = false;
        historyGrid.AllowUserToResizeRows = false;
        historyGrid.BackgroundColor = Color.White;
        historyGrid.BorderStyle = BorderStyle.None;
        historyGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        historyGrid.Columns.AddRange(new DataGridViewColumn[] { idColumn, settingsColumn, resultsColumn, applyColumn });
        historyGrid.Dock = DockStyle.Bottom;
        historyGrid.Location = new Point(0, 390);
        historyGrid.MultiSelect = false;
        historyGrid.Name = StringResolver.LookupString(1204638110);
        historyGrid.RowHeadersVisible = false;
        historyGrid.RowHeadersWidth = 20;
        historyGrid.Size = new Size(915, 257);
        historyGrid.TabIndex = 193;
        historyGrid.CellClick += new DataGridViewCellEventHandler(historyGrid_CellClick);
        // 
        // idColumn
        // 
        idColumn.HeaderText = StringResolver.LookupString(1204619828);
        idColumn.Name = StringResolver.LookupString(1204612016);
        idColumn.ReadOnly = true;
        idColumn.Visible = false;
        idColumn.Width = 30;
        // 
        // settingsColumn
        // 
        settingsColumn.HeaderText = StringResolver.LookupString(1204638185);
        settingsColumn.Name = StringResolver.LookupString(1204638206);
        settingsColumn.Width = 390;
        // 
        // resultsColumn
        // 
        resultsColumn.HeaderText = StringResolver.LookupString(1204638157);
        resultsColumn.Name = StringResolver.LookupString(1204611979);
        resultsColumn.Width = 260;
        // 
        // applyColumn
        // 
        applyColumn.HeaderText = string.Empty;
        applyColumn.Name = StringResolver.LookupString(1204637984);
        applyColumn.Resizable = DataGridViewTriState.True;
        applyColumn.SortMode = DataGridViewColumnSortMode.Automatic;
        applyColumn.Width = 40;
        // 
        // RecordingForm
        // 
        AcceptButton = closeButton;
        AutoScaleDimensions = new SizeF(96f, 96f);
        AutoScaleMode = AutoScaleMode.Dpi;
        BackColor = Color.White;
        ClientSize = new Size(915, 647);
        Controls.Add(conversionLabel);
        Controls.Add(Grabber);
        Controls.Add(infoLabel);
        Controls.Add(clearButton);
        Controls.Add(deleteButton);
        Controls.Add(statusLabel);
        Controls.Add(durationValueLabel);
        Controls.Add(durationLabel);
        Controls.Add(durationTrackBar);
        Controls.Add(closeButton);
        Controls.Add(recordButton);
        Controls.Add(historyGrid);
        Font = new Font(StringResolver.LookupString(1204577216), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        Icon = (Icon)resources.GetObject(StringResolver.LookupString(1204577014));
        MinimizeBox = false;
        MinimumSize = new Size(931, 686);
        Name = StringResolver.LookupString(1204637999);
        StartPosition = FormStartPosition.CenterScreen;
        Tag = StringResolver.LookupString(1204552527);
        FormClosing += new FormClosingEventHandler(RecordingForm_FormClosing);
        Load += new EventHandler(RecordingForm_Load);
        Resize += new EventHandler(RecordingForm_Resize);
        ((ISupportInitialize)durationTrackBar).EndInit();
        ((ISupportInitialize)historyGrid).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// Must match the native frame data that Grabber_OnFrameProgress2 copies from, field for field,
    /// because the offsets of TotalFrames, DroppedFrames and CurrentState depend on every field
    /// before them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    private struct FrameInfo
    {
        public long Timestamp;
        public long Duration;
        public long Position;
        public long Length;
        public long TotalFrames;
        public int DroppedFrames;
        public int Width;
        public int Height;
        public int BitRate;
        public int FrameRateNumerator;
        public int FrameRateDenominator;
        public int ChannelCount;
        public int SampleRate;
        public int BitsPerSample;
        public int VideoFormat;
        public int AudioFormat;
        public int Flags;
        public int BufferCount;
        public int BufferSize;
        public int Reserved1;
        public int Reserved2;
        public int Reserved3;
        public int Reserved4;
        /// <summary>
        /// Compared against cs_Recording to decide whether the frame counters are taken.
        /// </summary>
        public TCurrentState CurrentState;
        public TGraphState GraphState;
        public TPlayerState PlayerState;
        public int Reserved5;
        public int Reserved6;
    }
}
