using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Media;
using System.Windows;
using System.IO;
using System.Data;
using System.Collections;
using System.ComponentModel;
using Chilkat;
using System.Speech;
using System.Speech.Synthesis;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Drawing;
using System.Windows.Controls;
using System.Globalization;
using System.Management;
using System.Windows.Interop;
using System.Runtime.CompilerServices;
using Editor;

public static partial class BoothScreens
{
    public static List<string> GetFileList(string folder, string patterns, SearchOption searchOption, int sortMode)
    {
        return GetFilePaths(folder, patterns, searchOption, sortMode).Cast<string>().ToList();
    }

    public static string[] GetFilePaths(string folder, string patterns, SearchOption searchOption, int sortMode)
    {
        if (sortMode == 0)
        {
            List<string> files;
            string[] patternList = patterns.Split('|');
            files = new List<string>();
            if (Directory.Exists(folder))
            {
                string pattern;
                int i;
                for (i = 0; i < patternList.Length; i++)
                {
                    pattern = patternList[i];
                    files.AddRange(Directory.GetFiles(folder, pattern, searchOption));
                }
                files.Sort();
            }
            return files.ToArray();
        }
        else
        {
            List<string> paths;
            DirectoryInfo directory;
            int i;
            int j;
            string[] patternList = patterns.Split('|');
            FileInfo[] fileInfos = null;
            paths = new List<string>();
            if (Directory.Exists(folder))
            {
                directory = new DirectoryInfo(folder);
                for (j = 0; j < patternList.Length; j++)
                {
                    string pattern = patternList[j];
                    if (fileInfos == null)
                        fileInfos = directory.GetFiles(pattern, searchOption);
                    else
                        fileInfos = Enumerable.ToArray(Enumerable.Concat(fileInfos, directory.GetFiles(pattern, searchOption)));
                }
                Array.Sort(fileInfos, (first, second) => DateTime.Compare(first.LastWriteTime, second.LastWriteTime));
                for (i = 0; i < fileInfos.Length; i++)
                {
                    paths.Add(folder + fileInfos[i].Name);
                }
            }
            return paths.ToArray();
        }
    }

    public static bool IsValidEmail(string email)
    {
        if (String.IsNullOrEmpty(email)) return false;

        try
        {
            email = Regex.Replace(email, StringResolver.LookupString(1204571416), ConvertHostToAscii, RegexOptions.None);
        }
        catch
        {
            return false;
        }

        try
        {
            return Regex.IsMatch(email, StringResolver.LookupString(1204571495), RegexOptions.IgnoreCase);
        }
        catch
        {
            return false;
        }

    }

    private static string ConvertHostToAscii(Match match)
    {
        IdnMapping idn = new IdnMapping();
        string domainName = match.Groups[2].Value;
        try
        {
            domainName = idn.GetAscii(domainName);
        }
        catch
        {
        }

        return match.Groups[1].Value + domainName;

    }

    public static long GetFreeSpaceGb(string path)
    {
        ulong freeBytesAvailable;
        ulong totalNumberOfBytes;
        ulong totalNumberOfFreeBytes;

        if (GetDiskFreeSpaceEx(path, out freeBytesAvailable, out totalNumberOfBytes, out totalNumberOfFreeBytes))
            return (long)(freeBytesAvailable / (ulong)1000000000);

        return 0;
    }

    public static string ComputeSha256Hex(string text)
    {
        SHA256Managed sha = new SHA256Managed();
        string res = String.Empty;
        foreach (byte b in sha.ComputeHash(Encoding.ASCII.GetBytes(text), 0, Encoding.ASCII.GetByteCount(text)))
            res += b.ToString(StringResolver.LookupString(1204571446));
        return res;
    }

    public static void FillComboBox(System.Windows.Forms.ComboBox comboBox, string items, int selectedIndex, bool skipFiltered)
    {
        comboBox.Items.Clear();
        foreach (string item in SplitLines(items))
        {
            bool include = true;
            if (skipFiltered && item.ToLower().Contains(StringResolver.LookupString(1204571181)))
            {
                include = false;
            }
            if (include)
                comboBox.Items.Add(item);
        }

        if (selectedIndex >= 0 && selectedIndex < comboBox.Items.Count)
            comboBox.SelectedIndex = selectedIndex;
        else
            comboBox.SelectedIndex = -1;
    }

    public static bool IsIgnoredName(string names)
    {
        if (!IsLicensedFor(3, false, true)) return true;

        if (names.Trim() == string.Empty) return true;

        string[] entries = names.Split(ListSeparators, StringSplitOptions.RemoveEmptyEntries);
        if (entries.Count() == 0) return true;
        for (int i = 0; i < entries.Count(); i++)
            if (entries[i].Trim() == MainWindow.SecondKeyword) return true;

        return false;
    }

    public static IList<string> SplitLines(string text)
    {
        IList<string> array = new List<string>();
        if (!string.IsNullOrEmpty(text))
        {
            foreach (string part in Regex.Split(text, StringResolver.LookupString(1204576752)))
            {
                array.Add(part);
            }
        }
        return array;
    }

    public static string GetButtonCaption(MediaKind kind)
    {
        switch (kind)
        {
            case MediaKind.Agree:
                return StringResolver.LookupString(1204564432);
            case MediaKind.Keep:
                return StringResolver.LookupString(1204564432);
            case MediaKind.Back:
                return StringResolver.LookupString(1204571195);
            case MediaKind.Cancel:
                return StringResolver.LookupString(1204564441);
            case MediaKind.Disagree:
                return StringResolver.LookupString(1204564441);
            case MediaKind.Exit:
                return StringResolver.LookupString(1204571142);
            case MediaKind.Home:
                return StringResolver.LookupString(1204571153);
            case MediaKind.Message:
                return StringResolver.LookupString(1204571164);
            case MediaKind.Next:
                return StringResolver.LookupString(1204572021);
            case MediaKind.ShowScreen:
                return StringResolver.LookupString(1204572021);
            case MediaKind.Previous:
                return StringResolver.LookupString(1204571195);
            case MediaKind.More:
                return StringResolver.LookupString(1204572021);
            case MediaKind.No:
                return StringResolver.LookupString(1204564441);
            case MediaKind.OK:
                return StringResolver.LookupString(1204564432);
            case MediaKind.Photo:
                return StringResolver.LookupString(1204583079);
            case MediaKind.Print:
                return StringResolver.LookupString(1204571242);
            case MediaKind.Question:
                return StringResolver.LookupString(1204576433);
            case MediaKind.Redo:
                return StringResolver.LookupString(1204571254);
            case MediaKind.Video:
                return StringResolver.LookupString(1204583238);
            case MediaKind.Yes:
                return StringResolver.LookupString(1204564432);
            case MediaKind.Next_Item:
                return StringResolver.LookupString(1204572021);
            case MediaKind.Previous_Item:
                return StringResolver.LookupString(1204571195);
            case MediaKind.MailOption:
                return StringResolver.LookupString(1204571201);
            case MediaKind.Karaoke:
                return StringResolver.LookupString(1204571212);
            case MediaKind.Skip:
                return StringResolver.LookupString(1204571226);
            case MediaKind.Video_Answer:
                return StringResolver.LookupString(1204583238);
            case MediaKind.Text_Answer:
                return StringResolver.LookupString(1204571164);
            case MediaKind.Print_Copies_1:
                return StringResolver.LookupString(1204571242);
            case MediaKind.Print_Copies_2:
                return StringResolver.LookupString(1204571242);
            case MediaKind.Print_Copies_3:
                return StringResolver.LookupString(1204571242);
            case MediaKind.Print_Copies_4:
                return StringResolver.LookupString(1204571242);
            case MediaKind.Print_Copies_5:
                return StringResolver.LookupString(1204571242);
            case MediaKind.Print_Copies_6:
                return StringResolver.LookupString(1204571242);
            case MediaKind.Print_Copies_7:
                return StringResolver.LookupString(1204571242);
            case MediaKind.Print_Copies_8:
                return StringResolver.LookupString(1204571242);
            case MediaKind.Print_Copies_9:
                return StringResolver.LookupString(1204571242);
            case MediaKind.Print_Copies_10:
                return StringResolver.LookupString(1204571242);
            case MediaKind.Print_Less_Copies:
                return StringResolver.LookupString(1204568997);
            case MediaKind.Print_More_Copies:
                return StringResolver.LookupString(1204569009);
            case MediaKind.SnapCamOn:
                return StringResolver.LookupString(1204565157);
            case MediaKind.SnapCamOff:
                return StringResolver.LookupString(1204565121);
            case MediaKind.SnapCamOnOff:
                return StringResolver.LookupString(1204569020);
            case MediaKind.SnapCamNext:
                return StringResolver.LookupString(1204572021);
            case MediaKind.SnapCamPrev:
                return StringResolver.LookupString(1204571195);
            case MediaKind.NextDesktop:
                return StringResolver.LookupString(1204568969);
            case MediaKind.PreviousDesktop:
                return StringResolver.LookupString(1204568982);
            case MediaKind.Minimize:
                return StringResolver.LookupString(1204569059);
            case MediaKind.Stop:
                return StringResolver.LookupString(1204569074);
            case MediaKind.RunProgram:
                return StringResolver.LookupString(1204569085);
            case MediaKind.RunProgramHidden:
                return StringResolver.LookupString(1204569085);
            case MediaKind.RunProgramMax:
                return StringResolver.LookupString(1204569085);
            case MediaKind.PlayEvent:
                return StringResolver.LookupString(1204569085);
            case MediaKind.Keypress:
                return StringResolver.LookupString(1204569085);
            case MediaKind.SwitchRelays:
                return StringResolver.LookupString(1204569020);
            case MediaKind.ResetRelays:
                return StringResolver.LookupString(1204569020);
            case MediaKind.Reprint_Photos:
                return StringResolver.LookupString(1204569032);
            case MediaKind.Language:
                return StringResolver.LookupString(1204569046);
            case MediaKind.ReorderPhotos:
                return StringResolver.LookupString(1204568869);
            case MediaKind.SendToPhoneOption:
                return StringResolver.LookupString(1204568884);
            case MediaKind.SendMail:
                return StringResolver.LookupString(1204571201);
            case MediaKind.SendToPhone:
                return StringResolver.LookupString(1204568884);
        }
        return string.Empty;
    }

    public static bool ShouldSkipCapture()
    {
        if (SkipSelection)
            return true;

        if (!MainWindow.AllowAll && !IsSingleModeActive())
            return true;


        return false;
    }

    public static bool IsAnyCaptureFlagSet()
    {
        return (VideosEnabled || PhotosEnabled || MessagesEnabled || AudioEnabled || GifsEnabled);
    }

    public static bool IsPhotoModeActive()
    {
        return (boc || boa || bob);
    }

    public static bool IsDefaultLayout()
    {
        return (!IsSingleModeActive()) && (LayoutStyle == 0 || LayoutStyle == 2);
    }

    public static string GetItemName(int index)
    {
        return GetActiveList()[index].Split('ÿ')[0];
    }

    public static bool ItemFieldEquals(int index, int field)
    {
        return GetActiveList()[index].Split('ÿ')[field] == StringResolver.LookupString(1204568832);
    }

    public static bool ItemFieldContains(int index, string name)
    {
        string fieldValue = GetActiveList()[index].Split('ÿ')[7].ToString();
        if (fieldValue.Trim() == string.Empty)
        {
            return true;
        }

        string[] names = fieldValue.Split(ListSeparators, StringSplitOptions.RemoveEmptyEntries);
        if (names.Count() == 0)
        {
            return true;
        }

        for (int i = 0; i < names.Count(); i++)
        {
            if (names[i].Trim() == name)
            {
                return true;
            }
        }

        return false;
    }

    public static int ParseCopyCount(string value)
    {
        int m = Convert.ToInt32(value);
        if (!IsEditorMode)
            if (MainWindow.Category == StringResolver.LookupString(1204576417))
                if (MainWindow.CurrentKind == MediaKind.Photo)
                    if (caf && cag != string.Empty)
                    {
                        string[] printCount = cag.Split(ListSeparators, StringSplitOptions.RemoveEmptyEntries);
                        if (printCount.Count() > 0)
                        {
                            if (MainWindow.GetPageIndex() < printCount.Count())
                            {
                                int.TryParse(printCount[MainWindow.GetPageIndex()], out m);
                            }
                        }
                    }
        return m;
    }

    public static string GetStatusMessage(LayoutMode layout)
    {
        switch (layout)
        {
            case LayoutMode.Polaroid_1x3:
                return ThemeManager.GetLocalizedString(931);
            case LayoutMode.Polaroid_2x3:
                return ThemeManager.GetLocalizedString(932);
            case LayoutMode.Polaroid_3x3:
                return ThemeManager.GetLocalizedString(933);
            case LayoutMode.KeyRing:
                return ThemeManager.GetLocalizedString(934);
            case LayoutMode.PB_2x6:
                return ThemeManager.GetLocalizedString(935);
            case LayoutMode.Polaroid_1x4:
                return ThemeManager.GetLocalizedString(936);
            case LayoutMode.Polaroid_2x2:
                return ThemeManager.GetLocalizedString(937);
            case LayoutMode.Polaroid_4x5:
                return ThemeManager.GetLocalizedString(938);
            case LayoutMode.Email:
                return ThemeManager.GetLocalizedString(939);
            case LayoutMode.SendToPhone:
                return ThemeManager.GetLocalizedString(940);
            case LayoutMode.PB_4x6:
                return ThemeManager.GetLocalizedString(941);
            case LayoutMode.Mug:
                return ThemeManager.GetLocalizedString(61);
            case LayoutMode.LagTag:
                return ThemeManager.GetLocalizedString(943);
            case LayoutMode.Polaroid_3x5:
                return ThemeManager.GetLocalizedString(944);
            case LayoutMode.BookMark:
                return ThemeManager.GetLocalizedString(945);
            case LayoutMode.towel:
                return ThemeManager.GetLocalizedString(946);
            case LayoutMode.PB_5x7:
                return ThemeManager.GetLocalizedString(947);
            case LayoutMode.PB_6x9:
                return ThemeManager.GetLocalizedString(948);
            case LayoutMode.PB_6x8:
                return ThemeManager.GetLocalizedString(949);
            case LayoutMode.Polaroid_5x5:
                return ThemeManager.GetLocalizedString(950);
            case LayoutMode.Polaroid_2x4:
                return ThemeManager.GetLocalizedString(951);
            case LayoutMode.PB_8x10:
                return ThemeManager.GetLocalizedString(952);
            case LayoutMode.PB_3x4:
                return ThemeManager.GetLocalizedString(953);
            case LayoutMode.PB_4x4:
                return ThemeManager.GetLocalizedString(954);

        }
        if (layout == LayoutMode.Custom)
            return ThemeManager.GetLocalizedString(930);
        return string.Empty;
    }

    public static bool IsSingleModeActive()
    {
        return (IsFirstModeOnly() || IsSecondModeOnly() || IsThirdModeOnly() || IsFourthModeOnly() || IsFifthModeOnly());
    }

    public static bool IsFirstModeOnly()
    {
        return (VideosEnabled && !PhotosEnabled && !MessagesEnabled && !AudioEnabled && !GifsEnabled);
    }

    public static bool IsSecondModeOnly()
    {
        return (PhotosEnabled && !VideosEnabled && !MessagesEnabled && !AudioEnabled && !GifsEnabled);
    }

    public static bool IsThirdModeOnly()
    {
        return (!PhotosEnabled && !VideosEnabled && MessagesEnabled && !AudioEnabled && !GifsEnabled);
    }

    public static bool IsFourthModeOnly()
    {
        return (!PhotosEnabled && !VideosEnabled && !MessagesEnabled && AudioEnabled && !GifsEnabled);
    }

    public static bool IsFifthModeOnly()
    {
        return (!PhotosEnabled && !VideosEnabled && !MessagesEnabled && !AudioEnabled && GifsEnabled);
    }

    public static string GetOutputFolder()
    {
        string folder = OutputDrive;
        if (UseEventSubfolder)
        {
            if (EventSubfolderName != string.Empty)
            {
                folder += EventSubfolderName + StringResolver.LookupString(1204564239);
            }
            else
            {
                folder += Path.GetFileNameWithoutExtension(EventFile) + StringResolver.LookupString(1204564239);
            }
        }
        if (!File.Exists(folder))
        {
            CreateFolder(folder);
        }
        return folder;
    }

    public static void SetBaseFolder(string folder)
    {
        OutputDrive = folder;
    }

    public static int CountPrimaryFiles()
    {
        string[] files = GetFilePaths(GetOutputFolder(), StringResolver.LookupString(1204568843), System.IO.SearchOption.TopDirectoryOnly, 0);
        return files.Length;
    }

    public static int CountSecondaryFiles()
    {
        string[] files = GetFilePaths(GetOutputFolder(), StringResolver.LookupString(1204580402), System.IO.SearchOption.TopDirectoryOnly, 0);
        return files.Length;
    }

    public static int CountTertiaryFiles()
    {
        string[] files = GetFilePaths(GetOutputFolder(), StringResolver.LookupString(1204560626) + ThemeManager.GetLocalizedString(871) + StringResolver.LookupString(1204568937), System.IO.SearchOption.TopDirectoryOnly, 0);
        return files.Length;
    }

    public static string FormatFreeSpace()
    {
        return (string.Format(StringResolver.LookupString(1204568949), GetFreeSpaceGb(OutputDrive)) + StringResolver.LookupString(1204568899));
    }

    public static string GetTotalSizeText()
    {
        double totalSize = 0.0;
        string[] primaryFiles = GetFilePaths(GetOutputFolder(), StringResolver.LookupString(1204568843), SearchOption.TopDirectoryOnly, 0);
        for (int i = 0; i < primaryFiles.Length; i++)
        {
            FileInfo objFile = new FileInfo(primaryFiles[i]);
            totalSize += objFile.Length;
        }
        string[] secondaryFiles = GetFilePaths(GetOutputFolder(), StringResolver.LookupString(1204580402), SearchOption.TopDirectoryOnly, 0);
        for (int i = 0; i < secondaryFiles.Length; i++)
        {
            FileInfo objFile = new FileInfo(secondaryFiles[i]);
            totalSize += objFile.Length;
        }
        return (string.Format(StringResolver.LookupString(1204568909), totalSize / 1000000000.0) + StringResolver.LookupString(1204568899));
    }

    public static string BuildStorageReport()
    {
        if (!Directory.Exists(GetOutputFolder()))
        {
            return ThemeManager.GetLocalizedString(872);
        }
        double totalSize = 0.0;
        string[] mediaFiles = GetFilePaths(GetOutputFolder(), StringResolver.LookupString(1204568924), SearchOption.TopDirectoryOnly, 0);
        for (int i = 0; i < mediaFiles.Length; i++)
        {
            FileInfo objFile = new FileInfo(mediaFiles[i]);
            totalSize += objFile.Length;
        }
        string[] secondaryFiles = GetFilePaths(GetOutputFolder(), StringResolver.LookupString(1204580402), SearchOption.TopDirectoryOnly, 0);
        for (int i = 0; i < secondaryFiles.Length; i++)
        {
            FileInfo objFile = new FileInfo(secondaryFiles[i]);
            totalSize += objFile.Length;
        }
        return ThemeManager.GetLocalizedString(873) + StringResolver.LookupString(1204564566) + CountPrimaryFiles() + StringResolver.LookupString(1204568750)
            + ThemeManager.GetLocalizedString(874) + StringResolver.LookupString(1204564566) + CountSecondaryFiles() + StringResolver.LookupString(1204568750)
            + ThemeManager.GetLocalizedString(875) + StringResolver.LookupString(1204564566) + CountTertiaryFiles() + StringResolver.LookupString(1204568750)
            + ThemeManager.GetLocalizedString(876) + StringResolver.LookupString(1204564566) + string.Format(StringResolver.LookupString(1204568909), totalSize / 1000000000.0) + StringResolver.LookupString(1204568760)
            + ThemeManager.GetLocalizedString(877) + StringResolver.LookupString(1204564566) + FormatFreeSpace();
    }

    public static void UpdateSameDriveFlag()
    {
        if (DefaultFolder == OutputDrive)
        {
            OutputOnSameDrive = true;
            return;
        }
        if (OutputDrive == null || OutputDrive == string.Empty)
        {
            OutputDrive = DefaultFolder;
        }

        DirectoryInfo DesktopDriveInfo = new DirectoryInfo(DefaultFolder);
        DirectoryInfo GalleryDriveInfo = new DirectoryInfo(OutputDrive);
        if (DesktopDriveInfo.Root.ToString() == GalleryDriveInfo.Root.ToString())
        {
            OutputOnSameDrive = true;
        }
    }

    public static string GetWarningText(int code)
    {
        switch (code)
        {
            case 1:
                return ThemeManager.GetLocalizedString(29);
            case 2:
                return ThemeManager.GetLocalizedString(30);
            case 3:
                return ThemeManager.GetLocalizedString(31);
            default:
                return string.Empty;
        }
    }

    public static void ShowErrorMessage(int code)
    {
        string message = string.Empty;
        switch (code)
        {
            case 1:
                message = ThemeManager.GetLocalizedString(32);
                break;
            case 2:
                message = ThemeManager.GetLocalizedString(33);
                break;
            case 3:
                message = ThemeManager.GetLocalizedString(34);
                break;
        }
        Dialogs2.ShowMessage(message, false, false, false);
    }

    public static int ValidateBeforeStart(bool checkAudio)
    {
        // return 0: stop
        // return 1: allow start
        // return 2: a warning was shown and confirmed
        OutputOnOtherDrive = false;

        UpdateSameDriveFlag();
        if (MainWindow.Mode == 0)
        {
            if (!Directory.Exists(GetOutputFolder()))
            {
                if (!CreateFolder(GetOutputFolder()))
                {
                    ShowErrorMessage(1);
                    return 0;
                }
            }


            if (IsFolderWritable(GetOutputFolder(), false))
            {
                if (!OutputOnSameDrive)
                {
                    OutputOnOtherDrive = true;
                }
            }
            else
            {
                ShowErrorMessage(1);
                return 0;
            }
        }
        // make sure the drive has at least 5 GB free space
        if (GetFreeSpaceGb(OutputDrive) < 5)
        {
            ShowErrorMessage(2);
            return 0;
        }

        if (AudioEnabled)
        {
            if (RecordNavigator.Records.Count == 0)
            {
                ShowErrorMessage(3);
                return 0;
            }
        }


        string message = String.Empty;
        DisplayTarget.Options.ResolveVideoDevice();
        if (CaptureSettings.ClearOnStart || CaptureSettings.ClearOnExit)
            return 1;

        if (DisplayTarget.Current != null)
        {

            if (!DisplayTarget.Current.IsDrawn)
                if (MainWindow.Mode == 0)
                {
                    if (DisplayTarget.Options.VideoDevicesCount == 0)
                    {
                        message = GetWarningText(1);
                    }
                    else
                        message = GetWarningText(2);
                }
        }

        if (checkAudio)
        {
            System.Windows.Forms.ComboBox audioDevices = new System.Windows.Forms.ComboBox();
            FillComboBox(audioDevices, DisplayTarget.Options.AudioDevices, DisplayTarget.Options.AudioDevice, true);
            audioDevices.Text = DisplayTarget.Options.AudioDeviceName;

            if (DisplayTarget.Options.AudioDeviceName == string.Empty)
            {
                if (VideosEnabled || GifsEnabled)
                {
                    if (message != String.Empty)
                        message += StringResolver.LookupString(1204579411);
                    message += GetWarningText(3);
                }
            }
        }

        if (message != String.Empty)
            if (Dialogs2.Confirm(message + StringResolver.LookupString(1204579411) + ThemeManager.GetLocalizedString(35)))
                return 2;

        return 1;
    }

    public static int ScaleByFactor(int value)
    {
        return (int)(value * ControlScale);
    }

    public static void ResetCaptureState(bool keepModes)
    {
        if (!keepModes)
        {
            VideosEnabled = PhotosEnabled = true;
            GifsEnabled = AudioEnabled = MessagesEnabled = false;
            MainWindow.PrimaryLayoutMode = MainWindow.SecondaryLayoutMode = 0;
        }
        MainWindow.Items.Clear();
        MainWindow.AllowAll = false;
        ThirdSourceMode = SecondSourceMode = FirstSourceMode = 0;
        ThirdSourceFile = SecondSourceFile = FirstSourceFile = string.Empty;
        for (int i = 0; i != 10; ++i)
            boj[i] = bok[i] = string.Empty;

        TimerSeconds = 20;
        bmy = false;
        MainWindow.PrimaryLayoutMode = 0;
        MainWindow.UsePrimaryAltSize = false;
        MainWindow.PrimaryAltWidth = MainWindow.PrimaryAltHeight = 480;
        MainWindow.UsePrimaryFixedSize = false;
        MainWindow.PrimaryFixedWidth = MainWindow.PrimaryFixedHeight = 1000;
        MainWindow.SecondaryLayoutMode = 0;
        MainWindow.UseSecondaryAltSize = false;
        MainWindow.SecondaryAltWidth = MainWindow.SecondaryAltHeight = 480;
        MainWindow.UseSecondaryFixedSize = false;
        MainWindow.SecondaryFixedWidth = MainWindow.SecondaryFixedHeight = 1000;
        bkj = false;
        PathRows.Clear();
        cbi = false;
        cbj = 0;
        cbk = false;
        ImageAnimator.ReservedFlag = false;
        ImageAnimator.AddReverseFrames = false;
        SoundVolume = 0.5;
        bky = false;
        PhotoCount = 3;
        VideoMailLimit = PhotoMailLimit = MessageMailLimit = 1;
        byj = 1;
        PhotoCountLimit = 1;
        byl = 10;
        cbd = 10.0;
        cbe = 0;
        cbh = string.Empty;
        cbf = cbg = false;
        RecordNavigator.RecordCounter = 0;
        SkipSelection = false;
        StartScreenEnabled = true;
        bto = false;
        btp = 1;
        AdvanceKeyEnabled = false;
        bho = false;
        AdvanceKey = StringResolver.LookupString(1204568709);
        bwv = bww = true;
        bwy = 0;
        PhotoCountLimitEnabled = false;
        MessageMailMode = PhotoMailMode = VideoMailMode = 0;
        MessageMailLimitEnabled = PhotoMailLimitEnabled = VideoMailLimitEnabled = false;
        bup = false;
        buq = false;
        bur = false;
        VideoMailLimit = MessageMailLimit = PhotoMailLimit = 1;
        MessageUploadMode = PhotoUploadMode = VideoUploadMode = 0;
        MessageStepLimitEnabled = PhotoPhoneLimitEnabled = VideoPhoneLimitEnabled = false;
        bvb = false;
        bvc = false;
        bvd = false;
        VideoPhoneLimit = MessageStepLimit = PhotoPhoneLimit = 1;
        bxc = false;
        bxd = string.Empty;
        MainWindow.Mode = 0;
        if (keepModes && ChoiceForm.CurrentState == AppMode.Template)
            MainWindow.Mode = 2;
        boi = 4;
        boc = bob = boa = false;
        bod = false;
        ValidateEmail = RequirePassword = RequireUserId = true;
        bxe = true;
        bxf = true;
        bxg = false;
        bxb = false;
        bnm = true;
        bya = true;
        byf = false;
        byg = false;
        byh = false;
        byn = true;
        VideoSharingEnabled = PhotoSharingEnabled = true;
        GifSharingEnabled = AudioSharingEnabled = MessageSharingEnabled = false;
        bzt = true;
        bzu = false;
        RecordNavigator.Records = new System.Collections.Generic.List<string>();
        VideoClipCycle = VideoPhotoCycle = 0;
        btu = false;
        PhotoClipCycle = PhotoPhotoCycle = 0;
        FlagMode = 0;
        bty = false;
        btz = bua = true;
        BackgroundFiles = new System.Collections.Generic.List<string>() { DefaultBackgroundFolder + StringResolver.LookupString(1204568717) };
        PhotoOverlays = new System.Collections.Generic.List<string>() { DefaultOverlayFolder + StringResolver.LookupString(1204568733) };
        brh = false;
        bri = 1;
        brg.Clear();
        caf = false;
        cag = string.Empty;
        UseSegmentSettings = UseOverlayVideo = UseSoundtrack = UseOutroVideo = UseIntroVideo = UseSecondKeyedVideo = UseFirstKeyedVideo = false;
        SourceVideoPath = SegmentSettings = SoundtrackFile = OverlayVideoFile = OutroVideoFile = IntroVideoFile = SecondKeyedVideoFile = FirstKeyedVideoFile = string.Empty;
        SelectedSourceIndex = 0;

        cao = can = cam = cal = cak = bst = bsp = bsl = false;
        FourthItemThreeEnabled = FourthItemTwoEnabled = FourthItemOneEnabled = LayerItemThreeEnabled = LayerItemTwoEnabled = LayerItemOneEnabled = ModeItemThreeEnabled = ModeItemTwoEnabled = ModeItemOneEnabled = true;
        cat = cas = car = caq = cap = 1;
        bom = false;
        bon = 4;
        for (int i = 0; i != 10; ++i)
            MediaCounts[i] = i + 1;

        blo = StringResolver.LookupString(1204580435);

        DeleteTempFiles();
    }

    public static void DeleteTempFiles()
    {
        string[] files = GetFilePaths(TempFolder, string.Concat(StringResolver.LookupString(1204560626), StringResolver.LookupString(1204580435).Substring(1), StringResolver.LookupString(1204583907)), System.IO.SearchOption.TopDirectoryOnly, 0);
        foreach (string file in files)
        {
            System.IO.File.Delete(file);
        }
    }

    private static string GetAspectLabel(double width, double height, bool portrait, out double targetWidth, out double targetHeight)
    {
        string lb = string.Empty;

        double trueSize = width / height;

        double smallestDeviation = 1000;
        // the closest of the known aspect ratios gives the label
        double currentDeviation = System.Math.Abs(trueSize - (double)1);
        if (currentDeviation < smallestDeviation)
        {
            lb = StringResolver.LookupString(1204568817);
            smallestDeviation = currentDeviation;
        }

        currentDeviation = System.Math.Abs(trueSize - 1.3333333333333333);
        if (currentDeviation < smallestDeviation)
        {
            lb = StringResolver.LookupString(1204568827);
            smallestDeviation = currentDeviation;
        }

        currentDeviation = System.Math.Abs(trueSize - 1.7777777777777777);
        if (currentDeviation < smallestDeviation)
        {
            lb = StringResolver.LookupString(1204568773);
            smallestDeviation = currentDeviation;
        }

        currentDeviation = System.Math.Abs(trueSize - 1.2222222222222223);
        if (currentDeviation < smallestDeviation)
        {
            lb = StringResolver.LookupString(1204568784);
            smallestDeviation = currentDeviation;
        }

        currentDeviation = System.Math.Abs(trueSize - (double)1.5);
        if (currentDeviation < smallestDeviation)
        {
            lb = StringResolver.LookupString(1204568795);
        }

        if (portrait)
        {
            lb = lb + StringResolver.LookupString(1204580847);
            trueSize = (double)1 / trueSize;
        }

        targetWidth = 300f;
        targetHeight = 300 / trueSize;
        if (portrait)
        {
            targetWidth = 300 * trueSize;
            targetHeight = 300F;
        }

        return lb;
    }

    public static void ResetGraphics()
    {
        RenderPreviews(DisplayTarget.Primary);
        RenderPreviews(DisplayTarget.Extra);
    }

    public static System.Windows.Forms.DialogResult ShowInputDialog(string title, string prompt, int maxLength, ref string value, bool firstOption, bool secondOption)
    {
        InputDialog dialog = new InputDialog(title, prompt, maxLength, value, firstOption, secondOption);
        System.Windows.Forms.DialogResult result = dialog.ShowDialog();
        value = dialog.EnteredText;
        return result;
    }

    public static string SaveSnapshot(string path, bool process)
    {
        string newPath = NewTempFileName();

        if (!process)
        {
            return path;
        }

        System.Drawing.Imaging.ImageFormat im = System.Drawing.Imaging.ImageFormat.Jpeg;
        if (SnapshotAsJpeg)
        {
            newPath += StringResolver.LookupString(1204564247);
        }
        else
        {
            newPath += Path.GetExtension(path);
            switch (DisplayTarget.All[0].Columns)
            {
                case 0:
                    im = System.Drawing.Imaging.ImageFormat.Png;
                    break;
                case 2:
                    im = System.Drawing.Imaging.ImageFormat.Gif;
                    break;
                case 3:
                    im = System.Drawing.Imaging.ImageFormat.Bmp;
                    break;
            }
        }

        ReadImageSize(path);
        if (ImageWidth > SnapshotMaxWidth || ImageHeight > SnapshotMaxHeight)
        {
            ScaleImageFile(path, newPath, SnapshotMaxWidth, SnapshotMaxHeight, im, true, SnapshotQuality, false);
        }
        else
        {
            using (Bitmap objBitmap = LoadBitmap(path))
            {
                SaveImage(objBitmap, newPath, im, SnapshotQuality);
            }
        }

        return newPath;
    }

    public static string ResizeIfNeeded(string path, bool silent)
    {
        ReadImageSize(path);
        string tempImageToShow = path;
        if (ImageWidth > screenWidth || ImageHeight > screenHeight)
            if (silent || Dialogs2.Confirm(ThemeManager.GetLocalizedString(878)))
            {
                if (IsFolderWritable(Path.GetDirectoryName(path), true))
                {
                    tempImageToShow = EnsureTrailingSlash(Path.GetDirectoryName(path)) + Path.GetFileNameWithoutExtension(path) + StringResolver.LookupString(1204568613) + Path.GetExtension(path);
                    ScaleImageFile(path, tempImageToShow, (int)(screenWidth), (int)(screenHeight), (System.Drawing.Imaging.ImageFormat)null, true, 100, false);
                }
            }
            else
            {
                Dialogs2.ShowMessage(ThemeManager.GetLocalizedString(881), false, false, false);
            }

        return tempImageToShow;
    }

    public static string EnsureTrailingSlash(string path)
    {
        if (TakeRight(path, 1) != StringResolver.LookupString(1204564239))
        {
            path += StringResolver.LookupString(1204564239);
        }

        return path;
    }

    public static void InitializeStoragePaths()
    {
        AppFolder = EnsureTrailingSlash(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName));
        DataFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + StringResolver.LookupString(1204564239) + AppFolderName + StringResolver.LookupString(1204564239);
        legacyFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResolver.LookupString(1204564239) + AppFolderName + StringResolver.LookupString(1204564239);
        CreateFolder(legacyFolder);
        bool createCustomData = true;
        string customDataLocation = StringResolver.LookupString(1204568622);
        if (System.IO.File.Exists(legacyFolder + customDataLocation))
        {
            DataFolder = EnsureTrailingSlash(System.IO.File.ReadAllText(legacyFolder + customDataLocation));
            if (System.IO.Directory.Exists(DataFolder))
            {
                createCustomData = false;
            }
        }

        if (createCustomData)
        {
            DataFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + StringResolver.LookupString(1204564239) + AppFolderName + StringResolver.LookupString(1204564239);
            legacyFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResolver.LookupString(1204564239) + AppFolderName + StringResolver.LookupString(1204564239);
            CreateFolder(DataFolder);
        }

        SettingsFolder = DataFolder + StringResolver.LookupString(1204568577);
        CreateFolder(SettingsFolder);

        if (!IsFolderWritable(DataFolder, false))
        {
            Dialogs2.ShowMessage(StringResolver.LookupString(1204568592) + DataFolder + StringResolver.LookupString(1204568647), false, false, false);
        }

        // ThemeManager.LoadMode reads these before InitializeFolders runs
        LanguageFolder = EnsureTrailingSlash(AppFolder + "Languages");
    }

    public static double GetUnitWidth()
    {
        if (screenWidth > screenHeight)
        {
            return screenHeight / 12.0;
        }

        return screenWidth / 12.0;
    }

    public static int GetScaledIconSize()
    {
        if (screenWidth > screenHeight)
        {
            return (int)(screenHeight / 20.0);
        }

        return (int)(screenWidth / 28.0);
    }

}
