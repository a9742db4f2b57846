/*
 * A modal WPF dialog that lists the folders under a root path and shows the files of the chosen
 * folder as a paged grid of thumbnails the user can check and confirm. The constructor builds a
 * fixed pool of thumbnail slots on the canvas, each with a frame rectangle, an image and, in
 * overlay mode, an overlay viewer and a caption, and every page reuses that pool. LoadItems
 * rebuilds the item names and their parallel checked flags whenever the folder, home button or
 * match filters change. The scroll bar value is the index of the first item on the page, and a
 * dispatcher timer fills one slot per tick. ShowDialog runs inside the constructor, so callers
 * read IsAccepted, IsReset and SelectedPaths once construction returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.IO;
using System.Windows.Threading;

namespace Editor
{
    public sealed partial class ImagePickerWindow : Window
    {
        public bool IsAccepted = false;
        public bool IsReset = false;
        public string RootPath;
        public List<string> SelectedPaths = new List<string>();
        public int SelectionLimit = 0;
        public string CurrentPath;
        /// <summary>
        /// Number of pooled slots on one page: 12 with the folder list, 16 without, 4 for template
        /// kinds.
        /// </summary>
        private readonly int thumbnailCount;
        /// <summary>
        /// Next slot for Timer_Tick to fill, restarted at 0 by StartLoading.
        /// </summary>
        private int loadIndex;
        private readonly bool singleSelect;
        private readonly int thumbWidth = 150, thumbHeight = 100;
        private readonly double canvasWidth, leftMargin;
        public List<string> FolderPaths = new List<string>();
        /// <summary>
        /// ItemNames and ItemChecked run in parallel and are indexed by item across all pages,
        /// while the slot lists below are indexed by position on the page.
        /// </summary>
        public List<string> ItemNames = new List<string>();
        public List<bool> ItemChecked = new List<bool>();
        public List<System.Windows.Controls.Label> LabelList = new List<System.Windows.Controls.Label>();
        public List<BannerItem> ThumbnailImages = new List<BannerItem>();
        public List<ImageViewer> ThumbnailOverlays = new List<ImageViewer>();
        public List<System.Windows.Controls.TextBlock> CaptionBlocks = new List<System.Windows.Controls.TextBlock>();
        public List<Rectangle> SelectionFrames = new List<Rectangle>();
        /// <summary>
        /// Running index handed out as each folder item's Tag, so a Tag maps straight into
        /// FolderPaths.
        /// </summary>
        private int folderCount;
        private readonly int columns;
        private readonly bool overlayMode;
        /// <summary>
        /// 0 lists images directly, and any other value lists filtered spec files; 1 uses the
        /// diagram's page ratio.
        /// </summary>
        private readonly int templateKind;

        private readonly DispatcherTimer loadTimer = new DispatcherTimer();

        /// <summary>
        /// Only clears visible frames; ItemChecked keeps the selections, so Timer_Tick can redraw
        /// them per page.
        /// </summary>
        private void ClearFrames()
        {
            for (int i = 0; i < thumbnailCount; i++)
            {
                SelectionFrames[i].StrokeThickness = 0;
            }
        }
        private void UncheckAll()
        {
            ClearFrames();
            for (int i = 0; i < ItemChecked.Count; i++)
            {
                ItemChecked[i] = false;
            }
            ElementExtensions.DimAndDisable(ConfirmButton);
        }
        /// <summary>
        /// Empties the flag list rather than resetting it, so LoadItems must add one flag per item
        /// afterwards.
        /// </summary>
        private void ResetChecks()
        {
            ItemChecked.Clear();
            ClearFrames();
            ElementExtensions.DimAndDisable(ConfirmButton);
        }
        /// <summary>
        /// The first checked flag found enables the Confirm button, and none found disables it.
        /// </summary>
        private void UpdateConfirmState()
        {
            IsAccepted = false;
            for (int i = 0; i < ItemChecked.Count; i++)
            {
                if (ItemChecked[i])
                {
                    IsAccepted = true;
                    ElementExtensions.ShowFully(ConfirmButton);
                    return;
                }
            }
            ElementExtensions.DimAndDisable(ConfirmButton);
        }
        /// <summary>
        /// A frame's Tag is its slot number, and adding the page start gives the item index: slot 3
        /// on a page starting at 12 is item 15. Clicks on slots past the last item are ignored by
        /// the bounds check.
        /// </summary>
        private void Thumbnail_MouseDown(object sender, RoutedEventArgs e)
        {
            if (ItemNames.Count > 0)
            {
                int index = Convert.ToInt32((e.Source as Rectangle).Tag);
                int j = (index + (int)PageScrollBar.Value);
                if (j < ItemChecked.Count)
                {
                    // In single-select mode, checking a new item first clears every other check,
                    // while clicking the checked item just unchecks it.
                    if (singleSelect && !ItemChecked[j])
                    {
                        UncheckAll();
                    }
                    ItemChecked[j] = !ItemChecked[j];
                    if (ItemChecked[j])
                    {
                        SelectionFrames[index].StrokeThickness = 2;
                    }
                    else
                    {
                        SelectionFrames[index].StrokeThickness = 0;
                    }
                }
                UpdateConfirmState();
            }
            e.Handled = true;
        }
        /// <summary>
        /// Frames are cleared because the slots are about to show other items, and the timer
        /// redraws frames from ItemChecked.
        /// </summary>
        private void PageScrollBar_ValueChanged(object sender, RoutedEventArgs e)
        {
            ClearFrames();
            StartLoading();
        }
        /// <summary>
        /// Discards all selections and rebuilds the item list from CurrentPath, falling back to
        /// RootPath when that folder no longer exists.
        /// </summary>
        private void LoadItems()
        {
            SelectedPaths.Clear();
            ItemNames.Clear();
            ResetChecks();
            ClearThumbnails();

            string[] files;
            string[] returnFiles = new string[0];
            ElementExtensions.Hide(MatchTypeCheck);
            if (templateKind == 0)
            {
                ElementExtensions.Hide(MatchRatioCheck);
                ElementExtensions.Hide(MatchTypeCheck);
                if (!Directory.Exists(CurrentPath))
                {
                    CurrentPath = RootPath;
                }
                files = BoothScreens.GetFilePaths(CurrentPath, BoothScreens.ImageSearchPattern, SearchOption.TopDirectoryOnly, 0);
            }
            else
            {
                // Target aspect ratio for the ratio filter, taken from the diagram's page size for
                // kind 1 and from the diagram size otherwise.
                double at;
                if (templateKind == 1)
                {
                    at = (MainWindow.Diagram.GetPageWidth() / MainWindow.Diagram.GetPageHeight()) * 1.0;
                    ElementExtensions.Hide(MatchRatioCheck);
                    // For kind 1 the ratio box is hidden and unchecked, so the ratio test below is
                    // skipped in that branch.
                    MatchRatioCheck.IsChecked = false;
                }
                else
                {
                    at = (MainWindow.Diagram.GetWidth() / MainWindow.Diagram.GetHeight()) * 1.0;
                    ElementExtensions.Show(MatchRatioCheck);
                    MatchRatioCheck.Content = ThemeManager.GetLocalizedString(1007);
                }
                if (!Directory.Exists(CurrentPath))
                {
                    CurrentPath = RootPath;
                }
                files = BoothScreens.GetFilePaths(CurrentPath, StringResolver.LookupString(1204581487), SearchOption.TopDirectoryOnly, 0);
                foreach (string file in files)
                {
                    // The first two entries of each spec file form its ratio, and the third is
                    // compared as an integer with the current template type.
                    string[] contents = BoothScreens.SplitSpecList(File.ReadAllText(file));
                    bool ok;
                    if (templateKind == 1)
                    {
                        ok = true;
                        if (MatchTypeCheck.IsChecked.Value)
                        {
                            ok = (Convert.ToInt32(contents[2]) == BoothScreens.CurrentTemplateType);
                        }
                        if (ok)
                        {
                            if (MatchRatioCheck.IsChecked.Value)
                            {
                                double ms = BoothScreens.ParseDouble(contents[0]) / BoothScreens.ParseDouble(contents[1]);
                                // Either orientation passes within 0.2. For example, with ms = 1.5
                                // and at = 0.7, the first test gives 0.8 and fails, but 1/1.5 ≈
                                // 0.667 is 0.033 away, so it passes.
                                ok = (Math.Abs(ms - at) < 0.2 || Math.Abs((1 / (double)ms) - at) < 0.2);
                            }
                        }
                    }
                    else
                    {
                        ok = true;

                        if (MatchRatioCheck.IsChecked.Value)
                        {
                            double ms = BoothScreens.ParseDouble(contents[0]) / BoothScreens.ParseDouble(contents[1]);

                            // Here only the same orientation is accepted.
                            ok = (Math.Abs(ms - at) < 0.2);
                        }
                    }

                    if (ok)
                    {
                        Array.Resize(ref returnFiles, returnFiles.Length + 1);
                        // Drops the last four characters of the spec file's path and appends a
                        // looked-up suffix, so the list holds that derived path instead of the
                        // spec file.
                        returnFiles[returnFiles.Length - 1] = BoothScreens.TakeLeft(file, file.Length - 4) + StringResolver.LookupString(1204564247);
                    }
                }
                files = returnFiles;
            }
            foreach (string file in files)
            {
                ItemNames.Add(file);
                ItemChecked.Add(false);
            }
            if (ItemNames.Count > thumbnailCount)
            {
                ElementExtensions.Show(PageScrollBar);
                // Rounds the count down to a whole number of pages. With 30 items and 12 slots the
                // maximum is 24, and that page shows items 24–29.
                PageScrollBar.Maximum = ((ItemNames.Count / thumbnailCount) * thumbnailCount);
            }
            else
            {
                ElementExtensions.Hide(PageScrollBar);
            }
            // Setting a nonzero value back to 0 raises ValueChanged, which starts loading. A value
            // already at 0 raises nothing, so loading is started here instead.
            if (PageScrollBar.Value > 0)
            {
                PageScrollBar.Value = 0;
            }
            else
            {
                StartLoading();
            }
        }
        /// <summary>
        /// The path is lowercased before loading. In overlay mode a name with more than four
        /// '#'-separated parts gives a caption colour from part 1, an overlay video path from part
        /// 2 and a stamp from part 3. Otherwise the overlay and caption are hidden.
        /// </summary>
        private void ShowItem(BannerItem image, ImageViewer overlay, System.Windows.Controls.TextBlock caption, string path)
        {
            path = path.ToLower();

            image.Reset();
            image.LoadImage(path);
            if (overlayMode)
            {
                string[] parts = path.Split('#');
                if (parts.Count() > 4)
                {
                    overlay.SetFilePath(BoothScreens.ResolvePath(parts[2]));
                    overlay.Kind = MediaKind.Video;
                    overlay.SetStamp(parts[3]);

                    caption.Foreground = (SolidColorBrush)new BrushConverter().ConvertFromString(parts[1]);

                    ElementExtensions.Show(overlay);
                    ElementExtensions.Show(caption);
                }
                else
                {
                    ElementExtensions.Hide(overlay);
                    ElementExtensions.Hide(caption);
                }

            }
        }
        /// <summary>
        /// Fills one slot per 1 ms tick so a page appears gradually without one long block of the
        /// UI thread. The timer stops after the last slot or when the items run out.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            if (loadIndex == thumbnailCount)
            {
                loadTimer.Stop();
                return;
            }
            // Item index for the current slot: page start plus slot number.
            int i = (int)PageScrollBar.Value + loadIndex;
            if (i < ItemNames.Count)
            {
                if (overlayMode)
                {
                    ShowItem(ThumbnailImages[loadIndex], ThumbnailOverlays[loadIndex], CaptionBlocks[loadIndex], ItemNames[i]);
                }
                else
                {
                    ShowItem(ThumbnailImages[loadIndex], null, null, ItemNames[i]);
                }
                ElementExtensions.Show(ThumbnailImages[loadIndex]);
                if (ItemChecked[i])
                {
                    SelectionFrames[loadIndex].StrokeThickness = 2;
                }
                else
                {
                    SelectionFrames[loadIndex].StrokeThickness = 0;
                }
                loadIndex++;
            }
            else
            {
                // Past the last item, the remaining slots are hidden and reset. With 30 items on
                // the page starting at 24, slots 0–5 are filled and slots 6–11 are hidden.
                loadTimer.Stop();
                for (int j = loadIndex; j < thumbnailCount; j++)
                {
                    ElementExtensions.Hide(ThumbnailImages[j]);
                    // The overlay and caption lists stay empty outside overlay mode, hence the
                    // count checks.
                    if (ThumbnailOverlays.Count > 0)
                    {
                        ElementExtensions.Hide(ThumbnailOverlays[j]);
                    }
                    if (CaptionBlocks.Count > 0)
                    {
                        ElementExtensions.Hide(CaptionBlocks[j]);
                    }
                    SelectionFrames[j].StrokeThickness = 0;

                    ThumbnailImages[j].Reset();
                }
            }
        }
        private void ClearThumbnails()
        {
            for (int i = 0; i < ThumbnailImages.Count; i++)
            {
                ThumbnailImages[i].Reset();
            }
            ElementExtensions.Hide(PageScrollBar);
        }
        /// <summary>
        /// Restarts filling from the first slot, using the current scroll value as the page start.
        /// </summary>
        private void StartLoading()
        {
            loadIndex = 0;
            loadTimer.Start();
        }
        /// <summary>
        /// Walks the tree depth-first, so each folder's subfolders follow it directly, indented by
        /// five spaces per level. A folder whose lowercased name equals SpecialFolderName is
        /// skipped with its whole subtree unless overlay mode is on.
        /// </summary>
        public void ListFolders(string path, int depth)
        {
            foreach (string d in Directory.GetDirectories(path, StringResolver.LookupString(1204560626), SearchOption.TopDirectoryOnly))
            {
                DirectoryInfo di = new DirectoryInfo(d);
                if (di.Name.ToLower() != BoothScreens.SpecialFolderName || overlayMode)
                {
                    FolderPaths.Add(d.ToLower());
                    // The Tag equals this folder's position in FolderPaths, because both advance
                    // together.
                    ListBoxItem item = new ListBoxItem { Content = string.Empty.PadLeft(depth * 5) + di.Name, Tag = folderCount, Padding = new Thickness(4, 0, 0, 0), MinHeight = 24, Height = 24 };
                    FolderList.Items.Add(item);
                    try
                    {
                        // The entry matching CurrentPath, ignoring case, starts out selected.
                        item.IsSelected = string.Equals(d.ToLower(), CurrentPath, StringComparison.OrdinalIgnoreCase);
                    }
                    catch { }

                    folderCount++;
                    ListFolders(d, depth + 1);
                }
            }
        }
        private void FolderList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // SelectedItem is null when the selection is cleared, and then there is no folder to
            // load.
            if (FolderList.SelectedItem == null)
            {
                return;
            }
            var li = (ListBoxItem)FolderList.SelectedItem;
            CurrentPath = FolderPaths[Convert.ToInt32(li.Tag)];

            LoadItems();
        }
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            IsAccepted = false;

            Close();
        }
        /// <summary>
        /// Gathers the checked items in list order into SelectedPaths.
        /// </summary>
        private void ConfirmButton_Click(object sender, RoutedEventArgs e)
        {
            SelectedPaths.Clear();
            for (int i = 0; i < ItemChecked.Count; i++)
            {
                if (ItemChecked[i])
                {
                    SelectedPaths.Add(ItemNames[i]);
                    IsAccepted = true;
                }
            }

            if (overlayMode)
            {
                // In overlay mode only the first selection is checked: it needs at least five '#'
                // parts, or a message is shown and the window stays open with IsAccepted false.
                string[] parts = SelectedPaths[0].Split('#');
                if (parts.Count() < 5)
                {
                    Dialogs2.ShowMessage(ThemeManager.GetLocalizedString(1009), false, false, false);
                    IsAccepted = false;
                    return;
                }
                // Records whether the chosen path lies under the special folder, by substring
                // match on the lowercased path.
                BoothScreens.SpecialFolderSelected = SelectedPaths[0].ToLower().Contains(BoothScreens.SpecialFolderName);
            }

            Close();
        }
        /// <summary>
        /// Any close that leaves no selection reports IsAccepted as false.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            this.Hide();
            if (SelectedPaths.Count == 0)
            {
                IsAccepted = false;
            }

            // The timer is stopped and unhooked before the slot pool is emptied, so no tick
            // reaches into the cleared ThumbnailImages list.
            loadTimer.Stop();
            loadTimer.Tick -= Timer_Tick;

            ClearThumbnails();
            ThumbnailImages.Clear();


        }
        /// <summary>
        /// Lays out the slot grid, fills the folder list and the first page, then blocks in
        /// ShowDialog until the window closes.
        /// </summary>
        public ImagePickerWindow(string folderPath, bool showFolders, string startPath, bool single, bool unusedFlag, bool overlays = false, bool showCancel = true, bool hideBrowse = false, bool hideFolders = false, bool showHome = false, bool unusedFlag2 = true, bool unusedFlag3 = false, bool showClear = false, int kind = 0)
        {
            InitializeComponent();

            ThemeManager.ApplyWpfThemeTo(this, ThumbnailCanvas);

            if (ThemeManager.IsDarkTheme)
            {
                ThumbnailCanvas.Background = new SolidColorBrush(Color.FromRgb(44, 44, 47));
            }

            if (overlays)
            {
                Title = ThemeManager.GetLocalizedString(1010);
            }
            else if (single)
            {
                Title = ThemeManager.GetLocalizedString(1000);
            }
            else
            {
                Title = ThemeManager.GetLocalizedString(1011);
            }


            ElementExtensions.DimAndDisable(ConfirmButton);
            overlayMode = overlays;
            if (!showClear)
            {
                ElementExtensions.Hide(ClearButton);
            }
            if (!showHome)
            {
                ElementExtensions.Hide(HomeButton);
            }
            if (showFolders)
            {
                
                canvasWidth = 800;
                leftMargin = 170;
                columns = 3;
                thumbnailCount = 12;
            }
            else
            {
                canvasWidth = 800;
                leftMargin = 10;
                columns = 4;
                thumbnailCount = 16;
            }
            // Template kinds override the grid with two columns of four large 320×200 slots.
            if (kind > 0)
            {
                thumbWidth = 320;
                thumbHeight = 200;
                columns = 2;
                thumbnailCount = 4;
                templateKind = kind;
            }
            else
            {
                if (overlays)
                {
                    ElementExtensions.Hide(BrowseButton);
                }
            }
            if (hideBrowse)
            {
                ElementExtensions.Hide(BrowseButton);
            }
            if (hideFolders)
            {
                ElementExtensions.Hide(TitleLabel);
                ElementExtensions.Hide(FolderList);
            }
            SelectedPaths.Clear();
            singleSelect = single;
            RootPath = folderPath;
            // CurrentPath is kept lowercased to match the lowercased FolderPaths entries.
            CurrentPath = startPath.ToLower();
            ThumbnailCanvas.Width = canvasWidth;
            ThumbnailCanvas.Height = 600;
            Left = (BoothScreens.screenWidth - canvasWidth) / 2;
            Top = (BoothScreens.screenHeight - 700) / 2;
            ListFolders(folderPath, 0);
            if (FolderList.SelectedItem != null)
            {
                FolderList.ScrollIntoView(FolderList.SelectedItem);
            }

            for (int i = 0; i < thumbnailCount; i++)
            {
                // The frame is added before the image so the image draws above it. The image
                // ignores hits, so clicks land on the frame's filled area, which covers the whole
                // slot.
                Rectangle r = new Rectangle();
                r.Stroke = Brushes.Red;
                r.StrokeThickness = 0;
                if (ThemeManager.IsDarkTheme)
                {
                    r.Fill = new SolidColorBrush(Color.FromRgb(44, 44, 47));
                }
                else
                {
                    r.Fill = new SolidColorBrush(Colors.White);
                }
                ThumbnailCanvas.Children.Add(r);
                r.Tag = i;
                r.MouseDown += Thumbnail_MouseDown;
                SelectionFrames.Add(r);

                BannerItem x1;
                x1 = new BannerItem();
                x1.IsHitTestVisible = false;
                x1.SetStretch(Stretch.Uniform);
                ThumbnailCanvas.Children.Add(x1);
                ThumbnailImages.Add(x1);
                // Slot i sits at column i % columns and row i / columns with 5 px gaps. With
                // folders shown, slot 4 is column 1, row 1, at x = 170 + 155 = 325 and y = 20 +
                // 105 = 125.
                ElementExtensions.SetBounds(x1, leftMargin + ((i % columns) * (thumbWidth + 5)), 20 + ((i / columns) * (thumbHeight + 5)), thumbWidth, thumbHeight);
                // The frame extends 3 px beyond the image on every side, so a 2 px red stroke
                // shows around a checked thumbnail.
                ElementExtensions.SetBounds(r, ElementExtensions.GetLeft(x1) - 3, ElementExtensions.GetTop(x1) - 3, x1.Width + 6, x1.Height + 6);

                if (overlays)
                {
                    ImageViewer z1 = new ImageViewer();
                    z1.Tag = i;
                    z1.IsHitTestVisible = false;
                    ThumbnailCanvas.Children.Add(z1);
                    ThumbnailOverlays.Add(z1);
                    // A square a third of the slot width (50 px for 150-wide slots), inset 5 px
                    // from the slot's bottom-left corner.
                    z1.SetPlacement(leftMargin + ((i % columns) * (thumbWidth + 5)) + 5, 20 + ((i / columns) * (thumbHeight + 5)) + (thumbHeight - (thumbWidth / 3)) - 5, (thumbWidth / 3), (thumbWidth / 3), 1, 0);

                    System.Windows.Controls.TextBlock txt = new System.Windows.Controls.TextBlock();
                    txt.Text = ThemeManager.GetLocalizedString(1008);
                    txt.FontFamily = new FontFamily(BoothScreens.DefaultFontName);
                    txt.FontSize = 28;
                    txt.FontWeight = FontWeights.Bold;
                    txt.IsHitTestVisible = false;
                    ThumbnailCanvas.Children.Add(txt);
                    CaptionBlocks.Add(txt);
                    ElementExtensions.SetBounds(txt, leftMargin + ((i % columns) * (thumbWidth + 5)), 20 + ((i / columns) * (thumbHeight + 5)), thumbWidth, thumbHeight);
                }
            }
            // A placeholder range until LoadItems sets the real maximum. A large step moves a page
            // and a small step moves a row.
            PageScrollBar.Minimum = 0;
            PageScrollBar.Maximum = 100;
            PageScrollBar.LargeChange = thumbnailCount;
            PageScrollBar.SmallChange = columns;
            PageScrollBar.Orientation = System.Windows.Controls.Orientation.Vertical;
            PageScrollBar.ValueChanged += PageScrollBar_ValueChanged;

            loadTimer.Tick += Timer_Tick;
            loadTimer.Interval = TimeSpan.FromMilliseconds(1);

            // Selects the entry whose stored path equals startPath exactly.
            for (int i = 0; i < FolderPaths.Count; i++)
            {
                if (startPath == FolderPaths[i])
                {
                    FolderList.SelectedIndex = i;
                    break;
                }
            }
            LoadItems();
            if (!showFolders)
            {
                ElementExtensions.Hide(FolderList);

            }

            ElementExtensions.SetVisible(CancelButton, showCancel);

            // Blocks until the window closes, so callers read the result fields as soon as the
            // constructor returns.
            ShowDialog();
        }
        private void HomeButton_Click(object sender, RoutedEventArgs e)
        {
            // Jumps to the home folder. LoadItems falls back to RootPath if that folder is
            // missing.
            CurrentPath = BoothScreens.HomeFolder;
            LoadItems();
        }
        /// <summary>
        /// Toggling a match filter reloads from scratch, which discards any checks already made.
        /// </summary>
        private void MatchCheck_Click(object sender, RoutedEventArgs e)
        {
            LoadItems();
        }
        /// <summary>
        /// Sets IsReset and leaves SelectedPaths empty, so closing also reports IsAccepted as
        /// false.
        /// </summary>
        private void ClearButton_Click(object sender, RoutedEventArgs e)
        {
            IsReset = true;
            SelectedPaths.Clear();
            Close();
        }
        private void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            string[] z;
            // Picks files outside the grid, allowing several only when not in single-select mode.
            // A null result leaves the window open.
            z = BoothScreens.ShowOpenFileDialog(ref BoothScreens.LastBrowseFolder, BoothScreens.ImageFileDialogFilter, !singleSelect);
            if (z != null)
            {
                if (singleSelect)
                {
                    // In single-select mode only the first returned file is kept, and the window
                    // closes as accepted.
                    SelectedPaths.Add(z[0]);
                }
                else
                {
                    for (int i = 0; i < z.Length; i++)
                    {
                        SelectedPaths.Add(z[i]);
                    }
                }
                IsAccepted = true;
                Close();
            }
        }
    }
}
