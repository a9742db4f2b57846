/*
 * Holds the state and sizing rules of one display target, and static registries of every target
 * built at start-up. InitializeDisplays fills All with four PreviewRecorder entries and one
 * AdSizingButton (Extra), and the selection methods then point Current at Primary or Extra from
 * media kind and capture settings. Width and height getters resolve an effective size from the
 * layout mode and global fixed or alternate sizes, then from per-target overrides, capped by
 * MaxWidth and MaxHeight. TryAssignFile checks that size against the template and the file, and
 * loads a photo overlay or opens a video preview. FlushPreview, ResetState and CancelPending
 * release that preview afterwards.
 */
using System.Collections.Generic;
using Editor;
using System.Text;

public class DisplayTarget
{
    /// <summary>
    /// Set by InitializeDisplays to the first PreviewRecorder, and returned by the selection
    /// methods when the matching capture setting is off.
    /// </summary>
    public static PreviewRecorder Primary;
    /// <summary>
    /// The fifth entry of All. RefreshImages, ShouldShowOverlay and the selection methods compare
    /// against it by reference.
    /// </summary>
    public static AdSizingButton Extra;
    /// <summary>
    /// Chosen by SelectDefaultDisplay or SelectAlternateDisplay; it is either Primary or Extra.
    /// </summary>
    public static DisplayTarget Current;
    /// <summary>
    /// Taken from the first recorder's grabber during InitializeDisplays, so it is null until that
    /// runs.
    /// </summary>
    public static RecordingController Options;

    public int Index;
    public string Caption;
    public string Detail;
    /// <summary>
    /// Nonzero Grouping swaps width and height in every getter called with isTrim true.
    /// </summary>
    public int Slot;
    public int Phase;
    public bool IsPending;
    public bool IsLocked;
    public bool IsMuted;
    public bool IsQueued;
    public bool IsReady;
    public bool IsLoaded;
    public bool IsDirty;
    /// <summary>
    /// Configured sizes. The getters return these as they are when isConfig is true, and
    /// TryAssignFile compares video files against them exactly.
    /// </summary>
    public int PrimaryWidth;
    public int PrimaryHeight;
    public int SecondaryWidth;
    public int SecondaryHeight;
    public bool IsDrawn;
    /// <summary>
    /// Upper bounds for effective primary sizes; any requested width or height that is zero or
    /// larger falls back to these.
    /// </summary>
    public int MaxWidth;
    public int MaxHeight;
    public int SecondaryMaxWidth;
    public int SecondaryMaxHeight;
    public bool HasSizeOverride;
    public bool HasSecondarySizeOverride;
    /// <summary>
    /// Nonzero means the output is rotated: trimmed getters report the opposite dimension.
    /// </summary>
    public int Grouping;
    /// <summary>
    /// Path of the last file TryAssignFile loaded. A repeat call with the same path returns early
    /// while IsLoaded stays true.
    /// </summary>
    public string LastKey;
    public bool NeedsRefresh;
    public bool IsHidden;
    /// <summary>
    /// Created lazily by TryAssignFile for video files and then reused, with only its frame size
    /// changed.
    /// </summary>
    public VideoFrameGrabber Preview;

    public int Order = 3;

    public string PendingText = string.Empty;

    /// <summary>
    /// Chooses between the primary size chain and the secondary size chain in TryGetSize,
    /// TryAssignFile, RequestUpdate and ShouldShowOverlay.
    /// </summary>
    public bool IsPrimary = true;

    public int Rows = 1;

    public int Columns = 1;

    /// <summary>
    /// PictureBoxの集合
    /// </summary>
    public HashSet<System.Windows.Forms.PictureBox> PictureBoxes = new HashSet<System.Windows.Forms.PictureBox>();

    /// <summary>
    /// Filled only through AddImage with WPF Image controls; RefreshImages casts every element back
    /// to that type.
    /// </summary>
    public HashSet<object> Images = new HashSet<object>();

    public bool IsEnabled = true;

    public bool IsVisible = true;

    /// <summary>
    /// Per-target sizes used only when HasSizeOverride (or HasSecondarySizeOverride) is set. Zero
    /// counts as "use the maximum".
    /// </summary>
    public int WidthOverride = 160;
    public int HeightOverride = 160;

    public int SecondaryWidthOverride = 160;
    public int SecondaryHeightOverride = 160;

    /// <summary>
    /// Backing store for the virtual GetText and SetText, which subclasses may override.
    /// </summary>
    internal string Text = string.Empty;

    public DisplayTarget(int index)
    {
        Index = index;
    }

    public static List<DisplayTarget> All = new List<DisplayTarget>();

    public static List<PreviewRecorder> Primaries = new List<PreviewRecorder>();

    #region ===Flow_Image===

    /// <summary>
    /// Assumes All already holds at least four entries, which InitializeDisplays provides.
    /// </summary>
    public static void SetAllOrder(int order)
    {
        for (int i = 0; i < 4; i++)
        {
            All[i].Order = order;
        }
    }

    /// <summary>
    /// Call once at start-up; the static fields below depend on the order of entries added here.
    /// </summary>
    public static void InitializeDisplays()
    {
        for (int i = 0; i < 4; i++)
        {
            PreviewRecorder recorder = new PreviewRecorder(i);
            All.Add(recorder);
            Primaries.Add(recorder);
        }
        // Index 4 must be the AdSizingButton, because the cast on the next line reads All[4].
        All.Add(new AdSizingButton(4));
        Extra = (AdSizingButton)All[4];
        Extra.Order = 3;
        Primary = Primaries[0];
        Options = Primaries[0].grabber;
    }

    /// <summary>
    /// For the default kind, the choice follows which capture types are enabled: videos or GIFs
    /// take the default display, photos alone take the alternate one, and nothing enabled takes the
    /// default. Video, answer video and karaoke take the default, Photo takes the alternate, and
    /// any other kind takes the default.
    /// </summary>
    public static void SelectDisplayForMedia(MediaKind kind)
    {
        if (kind == default(MediaKind))
        {
            if (BoothScreens.VideosEnabled || BoothScreens.GifsEnabled)
            {
                SelectDefaultDisplay();
            }
            else if (BoothScreens.PhotosEnabled)
            {
                SelectAlternateDisplay();
            }
            else
            {
                SelectDefaultDisplay();
            }
        }
        else if (kind == MediaKind.Video || kind == MediaKind.Video_Answer || kind == MediaKind.Karaoke)
        {
            SelectDefaultDisplay();
        }
        else if (kind == MediaKind.Photo)
        {
            SelectAlternateDisplay();
        }
        else
        {
            SelectDefaultDisplay();
        }
    }

    /// <summary>
    /// ClearOnStart decides the target for video-type media, and ClearOnExit (below) decides it for
    /// photos.
    /// </summary>
    public static void SelectDefaultDisplay()
    {
        if (CaptureSettings.ClearOnStart)
        {
            Current = Extra;
        }
        else
        {
            Current = Primary;
        }
    }

    public static void SelectAlternateDisplay()
    {
        if (CaptureSettings.ClearOnExit)
        {
            Current = Extra;
        }
        else
        {
            Current = Primary;
        }
    }

    /// <summary>
    /// Passing false skips the last entry of All, which is Extra after InitializeDisplays. With
    /// five entries, only indices 0 to 3 are reset and refreshed.
    /// </summary>
    public static void ResetDisplays(bool includeExtra)
    {
        int count = All.Count;
        if (!includeExtra)
        {
            count--;
        }
        for (int i = 0; i < count; i++)
        {
            All[i].ResetState();
            All[i].OnRefresh();
        }
    }

    /// <summary>
    /// Forgets every registered WPF Image and PictureBox on every target. The controls themselves
    /// are left untouched.
    /// </summary>
    public static void ClearAllTargets()
    {
        for (int i = 0; i < All.Count; i++)
        {
            All[i].ClearImages();
            All[i].ClearPictureBoxes();
        }
    }
    #endregion

    /// <summary>
    /// Clears the load and ready flags and empties LastKey, so the next TryAssignFile reloads even
    /// the same path. PendingText and the preview are not touched here.
    /// </summary>
    public void ResetFlags()
    {
        IsReady = false;
        IsLoaded = false;
        IsQueued = false;
        IsDirty = false;
        LastKey = string.Empty;
    }

    /// <summary>
    /// Builds one line per setting, each being a looked-up label followed by the current value,
    /// ending with Caption and Detail.
    /// </summary>
    public string BuildReport()
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        builder.AppendLine(StringResolver.LookupString(1204577475) + GetText());
        builder.AppendLine(StringResolver.LookupString(1204577493) + IsEnabled.ToString());
        builder.AppendLine(StringResolver.LookupString(1204577317) + IsVisible.ToString());
        builder.AppendLine(StringResolver.LookupString(1204577333) + HasSizeOverride.ToString());
        builder.AppendLine(StringResolver.LookupString(1204577287) + WidthOverride.ToString());
        builder.AppendLine(StringResolver.LookupString(1204577305) + HeightOverride.ToString());
        builder.AppendLine(StringResolver.LookupString(1204577387) + HasSecondarySizeOverride.ToString());
        builder.AppendLine(StringResolver.LookupString(1204577405) + SecondaryWidthOverride.ToString());
        builder.AppendLine(StringResolver.LookupString(1204577359) + SecondaryHeightOverride.ToString());
        builder.AppendLine(StringResolver.LookupString(1204583329) + IsLocked.ToString());
        builder.AppendLine(StringResolver.LookupString(1204583343) + IsMuted.ToString());
        builder.AppendLine(StringResolver.LookupString(1204583358) + Grouping.ToString());
        builder.AppendLine(StringResolver.LookupString(1204583314) + Rows.ToString());
        builder.AppendLine(StringResolver.LookupString(1204583399) + Columns.ToString());
        builder.AppendLine(StringResolver.LookupString(1204583420) + Caption);
        builder.AppendLine(StringResolver.LookupString(1204583373) + Detail);
        return builder.ToString();
    }

    public void AddImage(System.Windows.Controls.Image image)
    {
        Images.Add(image);
    }

    public void RemoveImage(System.Windows.Controls.Image image)
    {
        Images.Remove(image);
    }

    public void ClearImages()
    {
        Images.Clear();
    }

    public void AddPictureBox(System.Windows.Forms.PictureBox pictureBox)
    {
        PictureBoxes.Add(pictureBox);
    }

    public void RemovePictureBox(System.Windows.Forms.PictureBox pictureBox)
    {
        PictureBoxes.Remove(pictureBox);
    }

    public void ClearPictureBoxes()
    {
        PictureBoxes.Clear();
    }

    /// <summary>
    /// Clears the drawn flag and the text, then loads the same image into every registered Image.
    /// The resource subfolder depends on whether this target is Extra, and the file name is
    /// appended to it. ImageLoader is called with a second argument of 0.
    /// </summary>
    public void RefreshImages()
    {
        IsDrawn = false;
        SetText(string.Empty);

        string path = BoothScreens.resourceFolder;
        if (this == Extra)
        {
            path += StringResolver.LookupString(1204583390);
        }
        else
        {
            path += StringResolver.LookupString(1204583212);
        }

        foreach (System.Windows.Controls.Image image in Images)
        {
            image.Source = ImageLoader.LoadImage(path + StringResolver.LookupString(1204564247), 0);
        }
    }

    public virtual string GetText()
    {
        return Text;
    }
    public virtual void SetText(string value)
    {
        Text = value;
    }

    public virtual bool TakePhoto(string path)
    {
        return false;
    }
    #region ===Method===

    /// <summary>
    /// Base targets report no source; subclasses may override this.
    /// </summary>
    public virtual bool IsSourceAvailable()
    {
        return false;
    }

    /// <summary>
    /// Uses the effective, rotation-aware size. It is true only when limiting is on, both limits
    /// are positive and either side exceeds its limit. Example: limit 1920x1080, Grouping set,
    /// effective width 1080 and height 1920 gives trimmed 1920x1080, so the result is false.
    /// </summary>
    public bool ExceedsLimits()
    {
        int width = GetWidth(false, true);
        int height = GetHeight(false, true);

        return BoothScreens.LimitSize && BoothScreens.LimitWidth > 0 && BoothScreens.LimitHeight > 0 && (BoothScreens.LimitWidth < width || BoothScreens.LimitHeight < height);
    }

    /// <summary>
    /// On false, xValue and yValue keep whatever the caller passed in.
    /// </summary>
    public virtual bool TryGetSize(ref int xValue, ref int yValue)
    {
        if (IsPrimary)
        {
            return TryGetPrimarySize(ref xValue, ref yValue);
        }
        else
        {
            return TryGetSecondarySize(ref xValue, ref yValue);
        }
    }

    #region ==Scanner==
    /// <summary>
    /// Follows the same layout-mode branching as TryGetPrimarySize: mode 0 picks by ClearOnStart,
    /// mode 1 uses the fixed size, and any other mode uses the alternate size. It reports only
    /// whether some size applies, without producing it.
    /// </summary>
    public bool CanShowPrimary()
    {
        if (MainWindow.PrimaryLayoutMode == 0)
        {
            if (CaptureSettings.ClearOnStart)
            {
                return CanUseAlternateLayout();
            }
            else
            {
                return HasAlternateOverride();
            }
        }
        else if (MainWindow.PrimaryLayoutMode == 1)
        {
            return HasAlternateOverride();
        }
        else
        {
            return CanUseAlternateLayout();
        }
    }
    public bool CanUseAlternateLayout()
    {
        if (MainWindow.UsePrimaryAltSize)
        {
            return true;
        }
        return HasSizeOverride;
    }
    public bool HasAlternateOverride()
    {
        if (MainWindow.UsePrimaryFixedSize)
        {
            return true;
        }
        return HasSizeOverride;
    }
    /// <summary>
    /// Either branch falls back to the per-target override when the global size flag is off, and
    /// returns false if no override is set either.
    /// </summary>
    public bool TryGetPrimarySize(ref int xValue, ref int yValue)
    {
        if (MainWindow.PrimaryLayoutMode == 0)
        {
            if (CaptureSettings.ClearOnStart)
            {
                return TryGetOverrideSize(ref xValue, ref yValue);
            }
            else
            {
                return TryGetAlternateSize(ref xValue, ref yValue);
            }
        }
        else if (MainWindow.PrimaryLayoutMode == 1)
        {
            return TryGetAlternateSize(ref xValue, ref yValue);
        }
        else
        {
            return TryGetOverrideSize(ref xValue, ref yValue);
        }
    }
    public bool TryGetOverrideSize(ref int x, ref int y)
    {
        if (MainWindow.UsePrimaryAltSize)
        {
            x = MainWindow.PrimaryAltWidth;
            y = MainWindow.PrimaryAltHeight;
            return true;
        }
        return TryGetConfiguredSize(ref x, ref y);
    }
    private bool TryGetAlternateSize(ref int xValue, ref int yValue)
    {
        if (MainWindow.UsePrimaryFixedSize)
        {
            xValue = MainWindow.PrimaryFixedWidth;
            yValue = MainWindow.PrimaryFixedHeight;
            return true;
        }
        return TryGetConfiguredSize(ref xValue, ref yValue);
    }
    private bool TryGetConfiguredSize(ref int x, ref int y)
    {
        if (HasSizeOverride)
        {
            x = WidthOverride;
            y = HeightOverride;
            return true;
        }
        return false;
    }
    #endregion
    #region ==Camera==
    /// <summary>
    /// True when the global secondary fixed size is on or this target has its own secondary
    /// override.
    /// </summary>
    public bool HasSecondaryOverride()
    {
        if (MainWindow.UseSecondaryFixedSize)
        {
            return true;
        }
        return HasSecondarySizeOverride;
    }
    /// <summary>
    /// Secondary counterpart of TryGetPrimarySize. Mode 0 branches on ClearOnExit instead of
    /// ClearOnStart.
    /// </summary>
    public bool TryGetSecondarySize(ref int x, ref int y)
    {
        if (MainWindow.SecondaryLayoutMode == 0)
        {
            if (CaptureSettings.ClearOnExit)
            {
                return TryGetSecondaryOverrideSize(ref x, ref y);
            }
            else
            {
                return TryGetSecondaryAlternateSize(ref x, ref y);
            }
        }
        else if (MainWindow.SecondaryLayoutMode == 1)
        {
            return TryGetSecondaryAlternateSize(ref x, ref y);
        }
        else
        {
            return TryGetSecondaryOverrideSize(ref x, ref y);
        }
    }
    public bool TryGetSecondaryOverrideSize(ref int xValue, ref int yValue)
    {
        if (MainWindow.UseSecondaryAltSize)
        {
            xValue = MainWindow.SecondaryAltWidth;
            yValue = MainWindow.SecondaryAltHeight;
            return true;
        }
        return TryGetSecondaryDefaultSize(ref xValue, ref yValue);
    }
    public bool TryGetSecondaryAlternateSize(ref int xValue, ref int yValue)
    {
        if (MainWindow.UseSecondaryFixedSize)
        {
            xValue = MainWindow.SecondaryFixedWidth;
            yValue = MainWindow.SecondaryFixedHeight;
            return true;
        }
        return TryGetSecondaryDefaultSize(ref xValue, ref yValue);
    }

    public bool TryGetSecondaryDefaultSize(ref int xValue, ref int yValue)
    {
        if (HasSecondarySizeOverride)
        {
            xValue = SecondaryWidthOverride;
            yValue = SecondaryHeightOverride;
            return true;
        }
        return false;
    }
    #endregion

    /// <summary>
    /// With isTrim and a nonzero Grouping, the height is returned instead. Passing false for isTrim
    /// in the swapped call stops the two getters from calling each other without end. Otherwise the
    /// method resolves by layout mode in the same way as TryGetPrimarySize, but always yields a
    /// number.
    /// </summary>
    public int GetWidth(bool isConfig, bool isTrim)
    {
        if (isTrim && Grouping != 0)
        {
            return GetHeight(isConfig, false);
        }
        if (isConfig)
        {
            return PrimaryWidth;
        }
        if (MainWindow.PrimaryLayoutMode == 0)
        {
            if (CaptureSettings.ClearOnStart)
            {
                return GetMaxWidth(isConfig, false);
            }
            return GetAlternateWidth(isConfig, false);
        }
        else if (MainWindow.PrimaryLayoutMode == 1)
        {
            return GetAlternateWidth(isConfig, false);
        }
        else
        {
            return GetMaxWidth(isConfig, false);
        }
    }

    /// <summary>
    /// Uses the global alternate width if enabled, else the per-target override. Either one is
    /// replaced by MaxWidth when it is zero or exceeds it.
    /// </summary>
    public int GetMaxWidth(bool isConfig, bool isTrim)
    {
        if (isTrim && Grouping != 0)
        {
            return GetMaxHeight(isConfig, false);
        }
        if (isConfig)
        {
            return PrimaryWidth;
        }
        if (MainWindow.UsePrimaryAltSize)
        {
            if (MainWindow.PrimaryAltWidth == 0 || MainWindow.PrimaryAltWidth > MaxWidth)
            {
                return MaxWidth;
            }
            return MainWindow.PrimaryAltWidth;
        }
        return ClampWidthOverride();
    }

    /// <summary>
    /// Same as GetMaxWidth but driven by the global fixed-size setting instead of the alternate
    /// one.
    /// </summary>
    public int GetAlternateWidth(bool isConfig, bool isTrim)
    {
        if (isTrim && Grouping != 0)
        {
            return GetAlternateHeight(isConfig, false);
        }
        if (isConfig)
        {
            return PrimaryWidth;
        }
        if (MainWindow.UsePrimaryFixedSize)
        {
            if (MainWindow.PrimaryFixedWidth == 0 || MainWindow.PrimaryFixedWidth > MaxWidth)
            {
                return MaxWidth;
            }
            return MainWindow.PrimaryFixedWidth;
        }
        return ClampWidthOverride();
    }

    /// <summary>
    /// Example: with MaxWidth 1920, an override of 0 gives 1920, an override of 2560 gives 1920,
    /// and an override of 1280 gives 1280. With no override set, the result is MaxWidth.
    /// </summary>
    private int ClampWidthOverride()
    {
        if (HasSizeOverride)
        {
            if (WidthOverride == 0 || WidthOverride > MaxWidth)
            {
                return MaxWidth;
            }
            return WidthOverride;
        }
        return MaxWidth;
    }

    /// <summary>
    /// Mirror of GetWidth for height; its trim swap calls GetWidth with isTrim false.
    /// </summary>
    public int GetHeight(bool isConfig, bool isTrim)
    {
        if (isTrim && Grouping != 0)
        {
            return GetWidth(isConfig, false);
        }
        if (isConfig)
        {
            return PrimaryHeight;
        }
        if (MainWindow.PrimaryLayoutMode == 0)
        {
            if (CaptureSettings.ClearOnStart)
            {
                return GetMaxHeight(isConfig, false);
            }
            return GetAlternateHeight(isConfig, false);
        }
        else if (MainWindow.PrimaryLayoutMode == 1)
        {
            return GetAlternateHeight(isConfig, false);
        }
        else
        {
            return GetMaxHeight(isConfig, false);
        }
    }

    /// <summary>
    /// Same as GetMaxWidth for height, capped by MaxHeight.
    /// </summary>
    public int GetMaxHeight(bool isConfig, bool isTrim)
    {
        if (isTrim && Grouping != 0)
        {
            return GetMaxWidth(isConfig, false);
        }
        if (isConfig)
        {
            return PrimaryHeight;
        }
        if (MainWindow.UsePrimaryAltSize)
        {
            if (MainWindow.PrimaryAltHeight == 0 || MainWindow.PrimaryAltHeight > MaxHeight)
            {
                return MaxHeight;
            }
            return MainWindow.PrimaryAltHeight;
        }
        return ClampHeightOverride();
    }

    /// <summary>
    /// Same as GetAlternateWidth for height, capped by MaxHeight.
    /// </summary>
    public int GetAlternateHeight(bool isConfig, bool isTrim)
    {
        if (isTrim && Grouping != 0)
        {
            return GetAlternateWidth(isConfig, false);
        }
        if (isConfig)
        {
            return PrimaryHeight;
        }
        if (MainWindow.UsePrimaryFixedSize)
        {
            if (MainWindow.PrimaryFixedHeight == 0 || MainWindow.PrimaryFixedHeight > MaxHeight)
            {
                return MaxHeight;
            }
            return MainWindow.PrimaryFixedHeight;
        }
        return ClampHeightOverride();
    }

    /// <summary>
    /// Same as ClampWidthOverride for height: zero or oversized overrides become MaxHeight.
    /// </summary>
    private int ClampHeightOverride()
    {
        if (HasSizeOverride)
        {
            if (HeightOverride == 0 || HeightOverride > MaxHeight)
            {
                return MaxHeight;
            }
            return HeightOverride;
        }
        return MaxHeight;
    }

    /// <summary>
    /// Secondary counterpart of GetWidth, using SecondaryLayoutMode and ClearOnExit, with caps from
    /// SecondaryMaxWidth.
    /// </summary>
    public int GetSecondaryWidth(bool isConfig, bool isTrim)
    {
        if (isTrim && Grouping != 0)
        {
            return GetSecondaryHeight(isConfig, false);
        }
        if (isConfig)
        {
            return SecondaryWidth;
        }
        if (MainWindow.SecondaryLayoutMode == 0)
        {
            if (CaptureSettings.ClearOnExit)
            {
                return GetSecondaryMaxWidth(isConfig, false);
            }
            return GetSecondaryAlternateWidth(isConfig, false);
        }
        else if (MainWindow.SecondaryLayoutMode == 1)
        {
            return GetSecondaryAlternateWidth(isConfig, false);
        }
        else
        {
            return GetSecondaryMaxWidth(isConfig, false);
        }
    }

    /// <summary>
    /// Secondary alternate width, or the secondary override, capped at SecondaryMaxWidth with zero
    /// meaning the cap.
    /// </summary>
    public int GetSecondaryMaxWidth(bool isConfig, bool isTrim)
    {
        if (isTrim && Grouping != 0)
        {
            return GetSecondaryMaxHeight(isConfig, false);
        }
        if (isConfig)
        {
            return SecondaryWidth;
        }
        if (MainWindow.UseSecondaryAltSize)
        {
            if (MainWindow.SecondaryAltWidth == 0 || MainWindow.SecondaryAltWidth > SecondaryMaxWidth)
            {
                return SecondaryMaxWidth;
            }
            return MainWindow.SecondaryAltWidth;
        }
        return ClampSecondaryWidthOverride();
    }

    /// <summary>
    /// Secondary fixed width, or the secondary override, capped at SecondaryMaxWidth with zero
    /// meaning the cap.
    /// </summary>
    public int GetSecondaryAlternateWidth(bool isConfig, bool isTrim)
    {
        if (isTrim && Grouping != 0)
        {
            return GetSecondaryAlternateHeight(isConfig, false);
        }
        if (isConfig)
        {
            return SecondaryWidth;
        }
        if (MainWindow.UseSecondaryFixedSize)
        {
            if (MainWindow.SecondaryFixedWidth == 0 || MainWindow.SecondaryFixedWidth > SecondaryMaxWidth)
            {
                return SecondaryMaxWidth;
            }
            return MainWindow.SecondaryFixedWidth;
        }
        return ClampSecondaryWidthOverride();
    }

    /// <summary>
    /// Secondary version of ClampWidthOverride, bounded by SecondaryMaxWidth.
    /// </summary>
    private int ClampSecondaryWidthOverride()
    {
        if (HasSecondarySizeOverride)
        {
            if (SecondaryWidthOverride == 0 || SecondaryWidthOverride > SecondaryMaxWidth)
            {
                return SecondaryMaxWidth;
            }
            return SecondaryWidthOverride;
        }
        return SecondaryMaxWidth;
    }

    /// <summary>
    /// Secondary counterpart of GetHeight; the trim swap calls GetSecondaryWidth.
    /// </summary>
    public int GetSecondaryHeight(bool isConfig, bool isTrim)
    {
        if (isTrim && Grouping != 0)
        {
            return GetSecondaryWidth(isConfig, false);
        }
        if (isConfig)
        {
            return SecondaryHeight;
        }
        if (MainWindow.SecondaryLayoutMode == 0)
        {
            if (CaptureSettings.ClearOnExit)
            {
                return GetSecondaryMaxHeight(isConfig, false);
            }
            return GetSecondaryAlternateHeight(isConfig, false);
        }
        else if (MainWindow.SecondaryLayoutMode == 1)
        {
            return GetSecondaryAlternateHeight(isConfig, false);
        }
        else
        {
            return GetSecondaryMaxHeight(isConfig, false);
        }
    }

    /// <summary>
    /// Secondary alternate height, or the override, capped at SecondaryMaxHeight.
    /// </summary>
    public int GetSecondaryMaxHeight(bool isConfig, bool isTrim)
    {
        if (isTrim && Grouping != 0)
        {
            return GetSecondaryMaxWidth(isConfig, false);
        }
        if (isConfig)
        {
            return SecondaryHeight;
        }
        if (MainWindow.UseSecondaryAltSize)
        {
            if (MainWindow.SecondaryAltHeight == 0 || MainWindow.SecondaryAltHeight > SecondaryMaxHeight)
            {
                return SecondaryMaxHeight;
            }
            return MainWindow.SecondaryAltHeight;
        }
        return ClampSecondaryHeightOverride();
    }

    /// <summary>
    /// Secondary fixed height, or the override, capped at SecondaryMaxHeight.
    /// </summary>
    public int GetSecondaryAlternateHeight(bool isConfig, bool isTrim)
    {
        if (isTrim && Grouping != 0)
        {
            return GetSecondaryAlternateWidth(isConfig, false);
        }
        if (isConfig)
        {
            return SecondaryHeight;
        }
        if (MainWindow.UseSecondaryFixedSize)
        {
            if (MainWindow.SecondaryFixedHeight == 0 || MainWindow.SecondaryFixedHeight > SecondaryMaxHeight)
            {
                return SecondaryMaxHeight;
            }
            return MainWindow.SecondaryFixedHeight;
        }
        return ClampSecondaryHeightOverride();
    }

    /// <summary>
    /// Secondary version of ClampHeightOverride, bounded by SecondaryMaxHeight.
    /// </summary>
    private int ClampSecondaryHeightOverride()
    {
        if (HasSecondarySizeOverride)
        {
            if (SecondaryHeightOverride == 0 || SecondaryHeightOverride > SecondaryMaxHeight)
            {
                return SecondaryMaxHeight;
            }
            return SecondaryHeightOverride;
        }
        return SecondaryMaxHeight;
    }

    public virtual bool CanAcceptFile(string path)
    {
        return true;
    }

    /// <summary>
    /// Empty text resets the target to its resource image. Otherwise it marks the target drawn,
    /// lets subclasses redraw, and pumps pending messages. The value and fromCtrl arguments are not
    /// read here.
    /// </summary>
    public virtual void ApplyText(string value, bool fromCtrl)
    {
        if (GetText() == string.Empty)
        {
            RefreshImages();
        }
        else
        {
            IsDrawn = true;
            OnRefresh();
            BoothScreens.WaitWithMessagePump();
        }
    }
    /// <summary>
    /// Stops any playing video and marks the target for refresh; the loaded file is forgotten, but
    /// LastKey is kept.
    /// </summary>
    private void ResetLoadState()
    {
        IsLoaded = false;
        IsQueued = false;
        PendingText = string.Empty;
        NeedsRefresh = true;
        FlushPreview();
    }
    public virtual void CancelPending()
    {
        IsPending = false;
        ResetLoadState();
    }
    public virtual void ResetState()
    {
        ResetLoadState();
        // This second flush does nothing, because ResetLoadState already cleared IsDirty.
        FlushPreview();
        ResetCounter();
    }

    /// <summary>
    /// Also zeroes the shared FaceDetector count, which affects every target.
    /// </summary>
    public void ResetCounter()
    {
        IsReady = false;
        FaceDetector.FaceCount = 0;
    }

    /// <summary>
    /// Only when face detection is on and the program is not in test mode does the detector get a
    /// frame of the configured primary or secondary size, and IsReady become true. Every other case
    /// clears readiness.
    /// </summary>
    public void RequestUpdate()
    {
        if (BoothScreens.IsTestMode)
        {
            ResetCounter();
        }
        else if (BoothScreens.FaceDetectionEnabled)
        {
            if (IsPrimary)
            {
                FaceDetector.InitializeFrame(this, PrimaryWidth, PrimaryHeight);
            }
            else
            {
                FaceDetector.InitializeFrame(this, SecondaryWidth, SecondaryHeight);
            }
            FaceDetector.FaceCount = 0;
            IsReady = true;
        }
        else
        {
            ResetCounter();
        }
    }
    /// <summary>
    /// Returns true at once when the same path is already loaded. IsLoaded is cleared before any
    /// check, so a failure below leaves the target unloaded.
    /// </summary>
    public bool TryAssignFile(string path)
    {
        if (IsLoaded)
        {
            if (path == LastKey)
            {
                return true;
            }
            LastKey = path;
        }
        IsLoaded = false;

        int width;
        int height;
        string caption = ThemeManager.GetLocalizedString(1122);
        int maxValue;
        int maxPointer;
        // The trimmed effective size and the raw configured size both go to template matching, so
        // a rotated target passes swapped maxima.
        if (IsPrimary)
        {
            maxValue = this.GetWidth(false, true);
            maxPointer = this.GetHeight(false, true);
            width = PrimaryWidth;
            height = PrimaryHeight;
        }
        else
        {
            maxValue = GetSecondaryWidth(false, true);
            maxPointer = GetSecondaryHeight(false, true);
            width = SecondaryWidth;
            height = SecondaryHeight;
        }
        // A template mismatch is logged every time, but the message box is skipped in test mode so
        // automated runs do not block.
        if (!CaptureEngine.TryMatchTemplate(this, IsPrimary, maxValue, maxPointer, width, height))
        {
            if (!BoothScreens.IsTestMode)
            {
                Dialogs2.ShowMessage(caption + StringResolver.LookupString(1204576752) + ThemeManager.GetLocalizedString(1123), false, false, false);
            }
            BoothScreens.WriteLog(0, 0, caption + ThemeManager.GetLocalizedString(1124));
            return false;
        }

        // Photos become an overlay at the configured size. Videos must match the configured size
        // exactly, or loading fails.
        if (BoothScreens.IsPhotoFileName(path))
        {
            FlushPreview();
            CaptureEngine.PrepareOverlay(this, path, width, height, true);
        }
        else
        {
            FlushPreview();

            int videoWidth, videoHeight;
            VideoThumbnails.GetVideoSize(path, out videoWidth, out videoHeight);
            // Example: a configured size of 1920x1080 with a 1280x720 video fails, and the message
            // includes both numbers.
            if (videoWidth != width || videoHeight != height)
            {
                if (!BoothScreens.IsTestMode)
                {
                    Dialogs2.ShowMessage(caption + StringResolver.LookupString(1204576752) + ThemeManager.GetLocalizedString(1125) + StringResolver.LookupString(1204564566) + videoWidth.ToString() + StringResolver.LookupString(1204583228) + videoHeight.ToString() + StringResolver.LookupString(1204576752) + ThemeManager.GetLocalizedString(1126), false, false, false);
                }
                BoothScreens.WriteLog(0, 0, caption + ThemeManager.GetLocalizedString(1127));
                return false;
            }
            if (Preview == null)
            {
                Preview = new VideoFrameGrabber(width, height);
            }
            else
            {
                Preview.ResizeFrame(width, height);
            }
            Preview.OpenFile(path);
            // Marks an open video so that FlushPreview stops it later.
            IsDirty = true;
        }
        LastKey = path;
        IsLoaded = true;
        return true;
    }

    /// <summary>
    /// Safe to call repeatedly, since IsDirty is set only after Preview exists and is cleared on
    /// the first stop.
    /// </summary>
    public void FlushPreview()
    {
        if (IsDirty)
        {
            Preview.StopPlayback();
            IsDirty = false;
        }
    }

    public virtual void SetMediaKind(string path, MediaKind kind)
    {

    }

    public virtual void OnLoaded()
    {

    }

    public virtual void OnClosed()
    {
    }

    public virtual void OnRefresh()
    {

    }

    /// <summary>
    /// Shows no overlay when masking is off, or for Extra in primary mode. In test mode, either
    /// mask flag is enough; otherwise the flag matching IsPrimary decides.
    /// </summary>
    public bool ShouldShowOverlay()
    {

        if (QuadMaskRenderer.maskEnabled)
        {
            if (this == Extra && IsPrimary)
            {
                return false;
            }
            if (BoothScreens.IsTestMode)
            {
                return BoothScreens.ShowPrimaryMask || BoothScreens.ShowSecondaryMask;
            }
            if (IsPrimary)
            {
                return BoothScreens.ShowPrimaryMask;
            }
            else
            {
                return BoothScreens.ShowSecondaryMask;
            }
        }
        else
        {
            return false;
        }
    }
    #endregion

}
