/*
 * Exports the photos and videos of one event folder into a gallery folder that a browser can open,
 * and lets the user style the gallery's background and accent color on a live preview canvas. The
 * constructor collects the media files once, in creation-time order, into two parallel lists.
 * Picking a writable target in BrowseButton_Click starts exportTimer, and each ExportTimer_Tick
 * copies one file plus a preview image, then re-arms the timer. A video's preview comes from
 * playing the clip: VideoTimer_Tick grabs a frame and sets videoDone, which releases the tick's
 * wait loop. After the last file the tick writes the index page, the settings and the gallery
 * script, while cancel, closing and errors stop the run through the exporting and cancelRequested
 * flags.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Threading;

namespace Editor
{
    public sealed partial class ExportWindow : Window
    {

        /// <summary>
        /// The file list is built only here, so files added to the source folder while the window
        /// is open are not exported.
        /// </summary>
        public ExportWindow()
        {
            this.InitializeComponent();
            this.BackgroundSwatch.MouseDown += this.BackgroundSwatch_MouseDown;
            this.AccentSwatch.MouseDown += this.AccentSwatch_MouseDown;
            base.Title = ThemeManager.GetLocalizedString(1350);
            ThemeManager.ApplyWpfThemeTo(this, this.MainCanvas);
            if (ThemeManager.IsDarkTheme)
            {
                this.MainCanvas.Background = new SolidColorBrush(Color.FromRgb(44, 44, 47));
            }
            // The title suffix defaults to the event file's name and switches to the folder path
            // when a valid export source folder is configured; a missing folder is reported and
            // the output folder is kept.
            string text = Path.GetFileNameWithoutExtension(BoothScreens.EventFile);
            this.sourceFolder = BoothScreens.GetOutputFolder();
            if (BoothScreens.UseExportSourceFolder)
            {
                if (Directory.Exists(BoothScreens.ExportSourceFolder))
                {
                    this.sourceFolder = BoothScreens.ExportSourceFolder;
                    text = BoothScreens.ExportSourceFolder;
                }
                else
                {
                    Dialogs2.ShowMessage(ThemeManager.GetLocalizedString(4593) + StringResolver.LookupString(1204576752) + BoothScreens.ExportSourceFolder, false, false, false);
                }
            }
            base.Title = base.Title + StringResolver.LookupString(1204564566) + text;
            // Ordering by CreationTime keeps the export, and the file list later written to
            // gallery.js, in the order the files were created.
            List<FileInfo> list = (from d in new DirectoryInfo(this.sourceFolder).GetFiles()
                                   orderby d.CreationTime
                                   select d).ToList<FileInfo>();
            for (int i = 0; i < list.Count<FileInfo>(); i++)
            {
                // Paths are built by plain concatenation, so sourceFolder must already end with a
                // directory separator; the name is lowercased before the media checks.
                string text2 = this.sourceFolder + list[i].ToString().ToLower();
                // Skips names containing the same suffix that ExportTimer_Tick appends to form
                // preview paths, so previews written into this folder by an earlier export are not
                // listed as media; files that are neither movies nor photos are dropped.
                if (!text2.Contains(StringResolver.LookupString(1204613904)))
                {
                    if (BoothScreens.IsMovieFileName(text2))
                    {
                        // files and fileKinds grow together so that index i in both refers to the
                        // same file; kind 1 marks a movie and kind 0 a photo.
                        this.files.Add(text2);
                        this.fileKinds.Add(1);
                    }
                    else if (BoothScreens.IsPhotoFileName(text2))
                    {
                        this.files.Add(text2);
                        this.fileKinds.Add(0);
                    }
                }
            }
            this.StatusLabel.Content = ThemeManager.GetLocalizedString(1357) + StringResolver.LookupString(1204613915) + (BoothScreens.CountSecondaryFiles() + BoothScreens.CountPrimaryFiles()).ToString() + StringResolver.LookupString(1204613990);
        }

        /// <summary>
        /// Wires what ExportTimer_Tick depends on: manual playback so Play is driven from code,
        /// MediaOpened starting the frame-grab timer, and MediaFailed setting videoDone so a clip
        /// that cannot open does not leave the export waiting forever.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.BackgroundSwatch.SwatchColor = Color.FromRgb(40, 40, 40);
            this.AccentSwatch.SwatchColor = Colors.White;
            this.VideoPlayer.LoadedBehavior = MediaState.Manual;
            this.VideoPlayer.MediaOpened += this.VideoPlayer_MediaOpened;
            this.VideoPlayer.MediaFailed += (s, a) => this.videoDone = true;
            // PreviewImage takes the exact bounds of VideoPlayer so photo and video previews
            // occupy the same spot on the canvas.
            ElementExtensions.SetBounds(this.PreviewImage, ElementExtensions.GetLeft(this.VideoPlayer), ElementExtensions.GetTop(this.VideoPlayer), this.VideoPlayer.Width, this.VideoPlayer.Height);
            this.PreviewImage.Source = ImageLoader.LoadImage(BoothScreens.AppFolder + StringResolver.LookupString(1204613999));
            this.videoTimer.Tick += this.VideoTimer_Tick;
            // Half a second of playback passes before the frame grab; the export timer's 10 ms
            // interval just hands control back to the dispatcher between files.
            this.videoTimer.Interval = TimeSpan.FromSeconds(0.5);
            this.exportTimer.Tick += this.ExportTimer_Tick;
            this.exportTimer.Interval = TimeSpan.FromSeconds(0.01);
            this.SolidColorRadio.IsChecked = true;
            this.shadow.Direction = -45.0;
            this.shadow.ShadowDepth = 15.0;
            this.shadow.BlurRadius = 20.0;
            this.shadow.Color = Colors.Black;
            // One DropShadowEffect instance is shared by both preview elements, so changing it
            // affects both.
            this.PreviewImage.Effect = this.shadow;
            this.VideoPlayer.Effect = this.shadow;
            this.BrowseButton.Cursor = Cursors.Arrow;
            this.CancelButton.Cursor = Cursors.Arrow;
            this.PreviewCanvas.Background = new SolidColorBrush(this.BackgroundSwatch.SwatchColor);
            // Five accent-colored icons stacked in a column at x = 440, each 30 by 30, with tops
            // 50 apart: i = 0 sits at y = 40 and i = 4 at y = 240.
            for (int i = 0; i < 5; i++)
            {
                this.icons[i] = new HoverIconCanvas(this.PreviewCanvas, i);
                this.icons[i].Layout(440.0, (double)(40 + i * 50), 30.0, 30.0);
                this.icons[i].SetColor(this.AccentSwatch.SwatchColor);
            }
        }

        /// <summary>
        /// Starting the half-second timer only once media has opened measures the frame-grab delay
        /// from the moment playback can begin.
        /// </summary>
        private void VideoPlayer_MediaOpened(object sender, RoutedEventArgs e)
        {
            this.videoTimer.Start();
        }

        /// <summary>
        /// Exports the file at fileIndex, then either finalizes, stops on cancel, or restarts the
        /// timer for the next file; stopping the timer first keeps it from firing again while the
        /// DoEvents loop below pumps messages.
        /// </summary>
        private void ExportTimer_Tick(object sender, EventArgs e)
        {
            this.exportTimer.Stop();
            try
            {
                // With an empty file list this block is skipped and, while exporting, the index
                // goes from 0 to 1, which already meets Count, so the gallery files are written at
                // once.
                if (this.fileIndex < this.files.Count)
                {
                    ElementExtensions.Hide(this.OverlayCanvas);
                    ElementExtensions.Show(this.PreviewImage);
                    ElementExtensions.Show(this.VideoPlayer);
                    this.StatusLabel.Content = ThemeManager.GetLocalizedString(1358) + StringResolver.LookupString(1204613955) + (this.fileIndex + 1).ToString() + StringResolver.LookupString(1204616317) + this.files.Count.ToString() + StringResolver.LookupString(1204576752) + this.targetFolder;
                    string file = this.files[this.fileIndex];
                    // Overwrites any file of the same name already in the target.
                    File.Copy(file, this.targetFolder + Path.GetFileName(file), true);
                    this.previewPath = file + StringResolver.LookupString(1204613904);
                    // An existing preview beside the source file is reused; otherwise photos are
                    // scaled into a new 320 by 240 JPEG at quality 80, and videos get a frame
                    // grabbed from playback.
                    if (File.Exists(this.previewPath))
                    {
                        this.PreviewImage.Source = ImageLoader.LoadImage(this.previewPath);
                        Panel.SetZIndex(this.PreviewImage, 0);
                    }
                    else if (this.fileKinds[this.fileIndex] == 0)
                    {
                        ElementExtensions.Show(this.PreviewImage);
                        BoothScreens.ScaleImageFile(file, this.previewPath, 320, 240, System.Drawing.Imaging.ImageFormat.Jpeg, true, 80L, false);
                        this.PreviewImage.Source = ImageLoader.LoadImage(this.previewPath);
                    }
                    else
                    {
                        this.videoDone = false;
                        Panel.SetZIndex(this.VideoPlayer, 0);
                        this.VideoPlayer.Source = new Uri(file);
                        this.VideoPlayer.Play();
                        this.videoDone = false;
                        // Pumps the message queue so MediaOpened and VideoTimer_Tick can run on
                        // this same UI thread; the loop ends when the frame grab or MediaFailed
                        // sets videoDone, or when cancel or closing sets cancelRequested.
                        do
                        {
                            System.Windows.Forms.Application.DoEvents();
                        }
                        while (!this.videoDone && !this.cancelRequested);
                    }
                    // Checked again because a failed frame grab leaves no preview file, in which
                    // case only the media file reaches the target.
                    if (File.Exists(this.previewPath))
                    {
                        File.Copy(this.previewPath, this.targetFolder + Path.GetFileName(this.previewPath), true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure ends the whole run; setting cancelRequested routes control into the
                // reset block below, which replaces the status text after the message is
                // dismissed.
                this.exporting = false;
                this.cancelRequested = true;
                this.videoTimer.Stop();
                Dialogs2.ShowMessage(ThemeManager.GetLocalizedString(1359) + StringResolver.LookupString(1204576752) + ex.Message, false, false, false);
            }
            // A cancel that arrives between ticks still lets the pending tick copy its file before
            // this check stops the run without restarting the timer.
            if (this.cancelRequested)
            {
                this.StatusLabel.Content = ThemeManager.GetLocalizedString(1360);
                this.cancelRequested = false;
                this.exporting = false;
                this.CancelButton.Content = ThemeManager.GetLocalizedString(19);
                this.Cursor = Cursors.Arrow;
                return;
            }
            if (this.exporting)
            {
                // Below Count the timer is restarted for the next file; at or past Count the
                // gallery is finalized.
                this.fileIndex++;
                if (this.fileIndex >= this.files.Count)
                {
                    // The index page is copied unchanged from the application folder; all
                    // per-export data goes into the text files written next.
                    File.Copy(BoothScreens.AppFolder + this.indexFileName, this.targetFolder + this.indexFileName, true);
                    string backgroundCopy = string.Empty;
                    // The background image is copied under a fixed name with its original
                    // extension only when the image option is chosen and an image was picked;
                    // otherwise backgroundCopy stays empty and the settings end with an empty file
                    // name.
                    if (this.ImageRadio.IsChecked.Value && !string.IsNullOrEmpty(this.backgroundImagePath))
                    {
                        backgroundCopy = this.targetFolder + StringResolver.LookupString(1204613965) + Path.GetExtension(this.backgroundImagePath);
                        File.Copy(this.backgroundImagePath, backgroundCopy, true);
                    }
                    File.WriteAllText(this.targetFolder + StringResolver.LookupString(1204613982), StringResolver.LookupString(1204613808));
                    string settingsPath = this.targetFolder + StringResolver.LookupString(1204568087);
                    Color background = this.BackgroundSwatch.SwatchColor;
                    Color accent = this.AccentSwatch.SwatchColor;
                    // Settings layout: the solid-color flag as True or False, then the
                    // background's R, G and B, then the accent's R, G and B, then the background
                    // file name, with groups split by one separator string and channels within a
                    // group by another; with the defaults this gives the flag, then 40, 40, 40,
                    // then 255, 255, 255.
                    string[] parts = new string[]
                    {
                        this.SolidColorRadio.IsChecked.ToString(),
                        StringResolver.LookupString(1204576752),
                        background.R.ToString(),
                        StringResolver.LookupString(1204583433),
                        background.G.ToString(),
                        StringResolver.LookupString(1204583433),
                        background.B.ToString(),
                        StringResolver.LookupString(1204576752),
                        accent.R.ToString(),
                        StringResolver.LookupString(1204583433),
                        accent.G.ToString(),
                        StringResolver.LookupString(1204583433),
                        accent.B.ToString(),
                        StringResolver.LookupString(1204576752),
                        Path.GetFileName(backgroundCopy)
                    };
                    File.WriteAllText(settingsPath, string.Concat(parts));
                    // browsers read no files from disk: the page (index.html) gets the settings and the file list as a script
                    File.WriteAllText(this.targetFolder + "gallery.js", "var settings = \"" + string.Concat(parts).Replace(StringResolver.LookupString(1204576752), "\\n") + "\";\r\nvar files = [" + string.Join(", ", this.files.Select(file => "\"" + Path.GetFileName(file) + "\"")) + "];\r\n");
                    this.Cursor = Cursors.Arrow;
                    this.CancelButton.Content = ThemeManager.GetLocalizedString(19);
                    this.StatusLabel.Content = ThemeManager.GetLocalizedString(1361);
                    // Process.Start on the index page's path opens it with the program the system
                    // associates with that file type.
                    if (Dialogs2.Confirm(ThemeManager.GetLocalizedString(1362)))
                    {
                        System.Diagnostics.Process.Start(this.targetFolder + this.indexFileName);
                    }
                    // exporting stays true up to here, so the cancel button keeps its cancel role
                    // until the run is complete.
                    this.exporting = false;
                    return;
                }
                this.exportTimer.Start();
            }
        }

        /// <summary>
        /// Fires once per clip, half a second after MediaOpened: stopping the timer first keeps
        /// later ticks from saving again, and pausing freezes the frame that SaveAsImage writes to
        /// previewPath.
        /// </summary>
        private void VideoTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                this.videoTimer.Stop();
                this.VideoPlayer.Pause();
                ElementExtensions.SaveAsImage(this.VideoPlayer, this.previewPath, 1.0, 0, 90, null);
            }
            catch
            {
            }
            // Errors from the grab are swallowed so these steps always run: closing releases the
            // clip, and videoDone lets the wait loop in ExportTimer_Tick exit.
            this.VideoPlayer.Stop();
            this.VideoPlayer.Close();
            this.videoDone = true;
        }

        /// <summary>
        /// During an export this only raises flags, and the wait loop and the next tick in
        /// ExportTimer_Tick reset the UI; the window closes only when no export is running.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.exporting)
            {
                this.videoTimer.Stop();
                this.exporting = false;
                this.cancelRequested = true;
                return;
            }
            base.Close();
        }

        /// <summary>
        /// Shows the color swatch, hides the image button and repaints the preview with the current
        /// background color.
        /// </summary>
        private void SolidColorRadio_Checked(object sender, RoutedEventArgs e)
        {
            if (this.SolidColorRadio.IsChecked.Value)
            {
                this.PreviewCanvas.Background = new SolidColorBrush(this.BackgroundSwatch.SwatchColor);
                ElementExtensions.Show(this.BackgroundSwatch);
                ElementExtensions.Hide(this.ImageButton);
            }
        }

        /// <summary>
        /// Only the RGB channels of the dialog's color are kept, so the swatch is always opaque,
        /// and all five preview icons are recolored to match.
        /// </summary>
        private void AccentSwatch_MouseDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.AccentSwatch.SwatchColor = Color.FromRgb(colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B);
                for (int i = 0; i < 5; i++)
                {
                    this.icons[i].SetColor(this.AccentSwatch.SwatchColor);
                }
            }
        }

        /// <summary>
        /// Uses the image picked last; before any pick backgroundImagePath is still empty.
        /// </summary>
        private void ImageRadio_Checked(object sender, RoutedEventArgs e)
        {
            if (this.ImageRadio.IsChecked.Value)
            {
                this.PreviewCanvas.Background = ImageLoader.CreateImageBrush(this.backgroundImagePath, this.PreviewCanvas.Width, this.PreviewCanvas.Height);
                ElementExtensions.Hide(this.BackgroundSwatch);
                ElementExtensions.Show(this.ImageButton);
            }
        }

        /// <summary>
        /// The color only reaches the preview here; the export reads the swatch again when it
        /// writes the settings.
        /// </summary>
        private void BackgroundSwatch_MouseDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.BackgroundSwatch.SwatchColor = Color.FromRgb(colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B);
                this.PreviewCanvas.Background = new SolidColorBrush(this.BackgroundSwatch.SwatchColor);
            }
        }

        /// <summary>
        /// Sets the same flags as a cancel so a wait loop still running inside ExportTimer_Tick can
        /// exit.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.videoTimer.Stop();
            this.exporting = false;
            this.cancelRequested = true;
        }

        /// <summary>
        /// Only the first selected path is used, and the picker's folder is remembered for the next
        /// time it opens.
        /// </summary>
        private void ImageButton_Click(object sender, RoutedEventArgs e)
        {
            ImagePickerWindow imagePicker = new ImagePickerWindow(BoothScreens.ExportBackgroundFolder, true, BoothScreens.LastExportBackgroundFolder, true, true, false, true, false, false, false, true, false, false, 0);
            if (imagePicker.IsAccepted)
            {
                BoothScreens.LastExportBackgroundFolder = imagePicker.CurrentPath;
                this.backgroundImagePath = imagePicker.SelectedPaths[0];
                this.PreviewCanvas.Background = ImageLoader.CreateImageBrush(this.backgroundImagePath, this.PreviewCanvas.Width, this.PreviewCanvas.Height);
            }
        }

        /// <summary>
        /// Starts an export only when the chosen folder is writable: fileIndex restarts at 0, the
        /// browse button is disabled so a second run cannot start, and the first tick of
        /// exportTimer does the actual work.
        /// </summary>
        private void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            Ookii.Dialogs.WinForms.VistaFolderBrowserDialog vistaFolderBrowserDialog = new Ookii.Dialogs.WinForms.VistaFolderBrowserDialog();
            vistaFolderBrowserDialog.Description = ThemeManager.GetLocalizedString(1363);
            vistaFolderBrowserDialog.ShowNewFolderButton = true;
            if (vistaFolderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // A looked-up suffix is appended to the chosen path, and every target path built
                // later is concatenated onto targetFolder.
                this.targetFolder = vistaFolderBrowserDialog.SelectedPath + StringResolver.LookupString(1204564239);
                if (BoothScreens.IsFolderWritable(this.targetFolder, true))
                {
                    this.exporting = true;
                    this.StatusLabel.Content = ThemeManager.GetLocalizedString(1364);
                    this.CancelButton.Content = ThemeManager.GetLocalizedString(203);
                    ElementExtensions.DimAndDisable(this.BrowseButton);
                    this.Cursor = Cursors.Wait;
                    this.fileIndex = 0;
                    ElementExtensions.Hide(this.OverlayCanvas);
                    this.exportTimer.Start();
                }
            }
        }

        /// <summary>
        /// File name of the gallery page, copied from the application folder and opened at the end.
        /// </summary>
        private readonly string indexFileName = StringResolver.LookupString(1204613951);

        private string targetFolder;

        /// <summary>
        /// Shared by both timers' handlers: ExportTimer_Tick sets it before playback, and
        /// VideoTimer_Tick's frame grab writes to it.
        /// </summary>
        private string previewPath;

        /// <summary>
        /// Parallel to fileKinds; both are filled once in the constructor and read by index during
        /// export.
        /// </summary>
        private readonly List<string> files = new List<string>();

        private readonly List<int> fileKinds = new List<int>();

        /// <summary>
        /// Set by VideoTimer_Tick or MediaFailed to end the wait for a video frame.
        /// </summary>
        private bool videoDone;

        /// <summary>
        /// True from a successful folder pick until the run finishes, fails or is cancelled; it
        /// decides what the cancel button does.
        /// </summary>
        private bool exporting;

        /// <summary>
        /// Raised by cancel, closing or an error; the next pass through ExportTimer_Tick clears it
        /// after resetting the UI.
        /// </summary>
        private bool cancelRequested;

        private readonly DispatcherTimer videoTimer = new DispatcherTimer();

        private readonly DispatcherTimer exportTimer = new DispatcherTimer();

        private readonly DropShadowEffect shadow = new DropShadowEffect();

        /// <summary>
        /// Index into files of the item the next export tick handles.
        /// </summary>
        private int fileIndex;

        /// <summary>
        /// Empty until an image is picked; export copies it only when non-empty.
        /// </summary>
        private string backgroundImagePath = string.Empty;

        private readonly HoverIconCanvas[] icons = new HoverIconCanvas[5];

        private readonly string sourceFolder = string.Empty;

    }
}
