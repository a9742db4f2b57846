/*
 * Reads the key-value preferences file one line at a time into the static state of BoothScreens
 * and of the helper classes it sets up: capture, upload, mail, print, display targets, key effects
 * and animation. After the file is read, it fills in default buttons, rebuilds graphics and loads
 * stamp text. Before reading, it assigns defaults for the install path, the four paths and
 * CommonDocuments. If the preferences file is missing, it is restored from a copy in
 * SettingsFolder or from the legacy folder. Each line is split once into a trimmed key and value,
 * the value is pre-parsed as both bool and int, and an if-else chain on the key decides where it
 * goes, with unmatched keys falling through to license-gated groups. Some keys depend on earlier
 * lines: per-target entries go to the display target chosen by the latest target-text line, and
 * both video compression values depend on an earlier mode key.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Media;

public static partial class BoothScreens
{
    //Load the preferences file.
    public static void LoadSettings()
    {
        // Holds the key and value of the current line. Split with a count of 2 gives at most two
        // parts, so everything after the first separator stays in the value, even if it contains
        // the separator again.
        string[] sArray;
        // Integer reading of the value, made for every line whatever the key. int.TryParse leaves
        // 0 when the text is not a whole number, so a key read through checkInt with a value such
        // as "abc" or "2.5" is stored as 0 rather than skipped.
        int checkInt;
        // Boolean reading of the value, made for every line. bool.TryParse accepts only "true" or
        // "false" in any letter case and leaves false otherwise, so "1" or "yes" reads as false.
        bool checkBool;
        // Index of the current display target. It starts at -1 and goes up by one on each
        // target-text line, so the first such line selects target 0. Every later per-target key
        // applies to that target until the next target-text line. A per-target key read while the
        // index is still -1 throws inside the try and is handled like any bad line.
        int pDEMCount = -1;
        // Mode value read by the first key of the chain. When it is 1, the two video compression
        // keys read after it are multiplied by 20, so it must come earlier in the file than those
        // keys to affect them.
        int toChooseFrom = 0;
        // Raw text of the current line; the catch also writes it to the log together with the
        // exception message, so a failing entry can be found in the file.
        string line;
        // Loop counters for the two button searches that run after the file has been read.
        int i = 0, j = 0;
        // Set by the catch whenever a line throws, and checked once at the very end, so a file
        // with many bad lines still produces only one warning.
        bool corrupt = false;

        pDEMCount = -1;
        // Default install path, built from DataFolder, a localized string and a resolved string.
        // The install-path key later in the file replaces it only with a non-empty value, so this
        // default stays when the key is absent or blank.
        chiliInstallPath = DataFolder + ThemeManager.GetLocalizedString(20019) + StringResolver.LookupString(1204564239);
        // The four paths are reset to their defaults on every call, so a value kept from an
        // earlier load never survives when the file leaves the key out or empty.
        path1 = defaultPath1;
        path2 = defaultPath2;
        path3 = defaultPath3;
        path4 = defaultPath4;
        // CommonDocuments defaults to the all-users documents folder that the system reports; as
        // with the paths, the file can replace it only with a non-empty value.
        CommonDocuments = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
        // When the preferences file is missing but a file with the resolved name exists in
        // SettingsFolder, that file is copied to preferencesFile. File.Copy is called without
        // overwrite, which matches the check just made that the target does not exist.
        if (!File.Exists(preferencesFile) && File.Exists(SettingsFolder + StringResolver.LookupString(1204594562)))
            File.Copy(SettingsFolder + StringResolver.LookupString(1204594562), preferencesFile);
        // Reached only if the first copy did not produce preferencesFile. If the legacy folder
        // holds the resolved file, every file in it is copied into SettingsFolder, overwriting
        // same-named files.
        if (!File.Exists(preferencesFile) && File.Exists(legacyFolder + StringResolver.LookupString(1204568087)))
        {
            // Directory.GetFiles with only a path lists the top level of the folder, so files in
            // subfolders of the legacy folder are not copied.
            foreach (string path in Directory.GetFiles(legacyFolder))
                File.Copy(path, SettingsFolder + Path.GetFileName(path), true);
        }
        // Checked again after the copies, so a file restored a moment ago is read in this same
        // call. With no file at all, the whole reading block is skipped and only the defaults and
        // the button, graphics and stamp steps after it run.
        if (File.Exists(preferencesFile))
        {
            // File.OpenText opens the file as UTF-8 text; ReadLine then returns one line per pass
            // without its line ending and returns null at end of file, which ends the loop.
            StreamReader sr = File.OpenText(preferencesFile);
            line = null;
            // dollarCount1 caps how many entries the format key adds to strformat, dollarCount2 is
            // the next free slot in plABNumber, and screenCount numbers screen entries in the
            // order they appear in the file.
            int dollarCount1 = 0, dollarCount2 = 0, screenCount = 0;
            // Set only when the file gives its own grouping for the extra display target; when it
            // stays false, that grouping is copied from the primary target after the loop.
            bool expandOldPrefCorrupt = false;
            while ((line = sr.ReadLine()) != null)
            {
                // Truly empty lines are skipped without marking corruption. A line holding only
                // spaces is not equal to the empty string, so it goes on to the split and, having
                // no separator, ends up in the catch.
                if (!(line.Equals(string.Empty)))
                {
                    // All the work for one line runs inside this try. An exception from a missing
                    // value, an index, a color conversion or a number conversion drops only that
                    // line, and values already applied from earlier lines stay set.
                    try
                    {
                        // A line with no separator yields a single part, so reading sArray[1] just
                        // below throws and the catch logs the line.
                        sArray = line.Split(keyValueSeparator, 2);
                        // Spaces around the key and value are removed, so "key = value" and
                        // "key=value" read the same. Inner spaces in the value are kept.
                        sArray[0] = sArray[0].Trim();
                        sArray[1] = sArray[1].Trim();
                        // Both parses run before the key is known, so each branch can just pick
                        // checkBool or checkInt. Their return values are ignored, so a failed
                        // parse quietly gives false or 0 instead of leaving the setting unchanged.
                        bool.TryParse(sArray[1], out checkBool);
                        int.TryParse(sArray[1], out checkInt);

                        // Only this key is lower-cased before comparing, so it matches in any
                        // letter case, while every other key must match exactly. It can match only
                        // because the resolved string it is compared with is itself in lower case.
                        if (sArray[0].ToLower() == StringResolver.LookupString(1204581922))
                        {
                            // For example, a value of 1 makes a later compression value of 3
                            // become 60.
                            toChooseFrom = checkInt;
                            // Values above 4 show localized message 45, but the value is still
                            // kept in toChooseFrom and used afterwards.
                            if (toChooseFrom > 4)
                                Dialogs2.ShowMessage(ThemeManager.GetLocalizedString(45), false, false, false);
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204594582))
                            CaptureSettings.PortraitWidth = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204594662))
                            CaptureSettings.PortraitHeight = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204594678))
                            CaptureSettings.LandscapeWidth = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204594630))
                            CaptureSettings.LandscapeHeight = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204594646))
                            CaptureSettings.PreviewWidth = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204594470))
                            CaptureSettings.PreviewHeight = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204594486))
                            CaptureSettings.DefaultWidth = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204594438))
                            CaptureSettings.DefaultHeight = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204594454))
                            camOn = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204594532))
                            cToggle = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204594549))
                            cToggleSingle = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204594501))
                            cShutter = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204594516))
                            countdownResume = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204594339))
                            effectPhotos = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204594352))
                        {
                            // Turning effect videos off also clears cOverlay. A cOverlay line
                            // later in the file sets that flag again, so the final overlay state
                            // depends on which of the two keys comes last.
                            effectVideos = checkBool;
                            if (!checkBool)
                                cOverlay = false;
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204594306))
                            effectDefault = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204594322))
                            cFiles = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204594402))
                            flipCam = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204594417))
                            ThemeManager.IsDarkTheme = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204594431))
                            flipSaved = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204594379))
                            pCountMax = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204594392))
                            vCountMax = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204569761))
                            mmPort = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204594216))
                            softTouchKey = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204594233))
                            softTapKey = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204594185))
                            printerLandOrientation = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204594204))
                            orientationAttempts = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204594289))
                            PrinterName = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204594247))
                            softTouchCamera = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204594265))
                            softTapCamera = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204594090))
                        {
                            // Values over 0.5 are replaced by 0.2. For example, 0.7 gives 70,
                            // which is over 50, and becomes 0.2, while 0.5 gives exactly 50 and is
                            // kept. Zero and negative values pass through unchanged.
                            devicePause = ParseDouble(sArray[1]);
                            if (devicePause * 100 > 50)
                            {
                                devicePause = 0.2;
                            }
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204594051))
                        {
                            // Besides storing the flag, this reorders every display target right
                            // away through SetAllOrder, passing 4 when the flag is true and 3 when
                            // it is false. The order is set at the moment the line is read, not
                            // after the loop.
                            repTouchCamera = checkBool;
                            if (repTouchCamera)
                                DisplayTarget.SetAllOrder(4);
                            else
                                DisplayTarget.SetAllOrder(3);
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204594073))
                            repTouchPlay = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204594159))
                            cOverlay = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204594115))
                            cPrintWarn = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204569746))
                        {
                            // This key may repeat. Each occurrence appends its raw value to
                            // strformat until ten have been added, and any more are dropped
                            // without marking the file corrupt.
                            if (dollarCount1 < 10)
                            {
                                strformat.Add(sArray[1]);
                                dollarCount1++;
                            }
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204594133))
                        {
                            // Each occurrence fills the next slot of plABNumber in file order,
                            // starting at index 0. An occurrence past the end of the array throws
                            // and is logged like any other bad line.
                            plABNumber[dollarCount2] = checkInt;
                            dollarCount2++;
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204593953))
                            greenscreen = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204593976))
                            nTextColor = (Color)ColorConverter.ConvertFromString(sArray[1]);
                        else if (sArray[0] == StringResolver.LookupString(1204593934))
                            nOutlineColor = (Color)ColorConverter.ConvertFromString(sArray[1]);
                        else if (sArray[0] == StringResolver.LookupString(1204594020))
                            nFont = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204594037))
                            nFontFile = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204593990))
                            nColorMode = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204594010))
                            nOutline = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204593838))
                            nUsePicture = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204593794))
                            nUsePasscode = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204593812))
                            pkUnlock = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204593890))
                            useLoadScreen = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204593906))
                            lPicture = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204593856))
                            lStretch = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204593871))
                            lColor = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204593885))
                            loadScreenSpeed = ParseDouble(sArray[1]);
                        else if (sArray[0] == StringResolver.LookupString(1204593708))
                            saveVideoLocal = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204593665))
                            videoLocation = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204593685))
                            bitRateOverlay = ParseDouble(sArray[1]);
                        else if (sArray[0] == StringResolver.LookupString(1204593767))
                            overlayWidth = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204593787))
                            overlayHeight = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204593741))
                            organisePhotos = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204599712))
                            printAndSave = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204599728))
                            PrintQuality = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204599681))
                            brushColor = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204599702))
                            allowBrush = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204599788))
                            resXLevel1 = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204599801))
                            resXLevel2 = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204599750))
                            resXLevel3 = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204599763))
                            resXLevel4 = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204599774))
                            resXLevel5 = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204599595))
                            resYLevel1 = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204599607))
                            tripleReverse = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204599564))
                            autoRetake = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204599649))
                            loadMovie = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204599671))
                            miscLive = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204599624))
                            countdownOn = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204599639))
                            countdownCount = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204599463))
                            countdownBetween = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204599477))
                            countdownEnd = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204599428))
                            countdownMovie = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204599445))
                            cOperator = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204599522))
                            pinPosition.X = Math.Round(ParseDouble(sArray[1]));
                        else if (sArray[0] == StringResolver.LookupString(1204599542))
                            pinPosition.Y = Math.Round(ParseDouble(sArray[1]));
                        else if (sArray[0] == StringResolver.LookupString(1204599498))
                            load1X = Math.Round(ParseDouble(sArray[1]));
                        else if (sArray[0] == StringResolver.LookupString(1204599512))
                        {
                            // The position is rounded to a whole number; Math.Round rounds halves
                            // to even, so 12.5 becomes 12 and 13.5 becomes 14. The other position
                            // keys below round the same way.
                            load1Y = Math.Round(ParseDouble(sArray[1]));
                            // The Y position is capped 100 below screenHeight. For example, with
                            // screenHeight 1080 a stored 1050 becomes 980 and 900 stays 900. There
                            // is no lower bound.
                            if (load1Y > screenHeight - 100)
                            {
                                load1Y = screenHeight - 100;
                            }
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204599334))
                            load2R = ParseDouble(sArray[1]);
                        else if (sArray[0] == StringResolver.LookupString(1204599345))
                            mbKeypadPosition.X = Math.Round(ParseDouble(sArray[1]));
                        else if (sArray[0] == StringResolver.LookupString(1204599302))
                            mbKeypadPosition.Y = Math.Round(ParseDouble(sArray[1]));
                        else if (sArray[0] == StringResolver.LookupString(1204599323))
                            loadScreenPosition.X = Math.Round(ParseDouble(sArray[1]));
                        else if (sArray[0] == StringResolver.LookupString(1204599408))
                            loadScreenPosition.Y = Math.Round(ParseDouble(sArray[1]));
                        else if (sArray[0] == StringResolver.LookupString(1204599365))
                            pNumb.X = Math.Round(ParseDouble(sArray[1]));
                        else if (sArray[0] == StringResolver.LookupString(1204599381))
                            pNumb.Y = Math.Round(ParseDouble(sArray[1]));
                        else if (sArray[0] == StringResolver.LookupString(1204599205))
                            vNumb.X = Math.Round(ParseDouble(sArray[1]));
                        else if (sArray[0] == StringResolver.LookupString(1204599219))
                            vNumb.Y = Math.Round(ParseDouble(sArray[1]));
                        else if (sArray[0] == StringResolver.LookupString(1204599169))
                            pBar.X = Math.Round(ParseDouble(sArray[1]));
                        else if (sArray[0] == StringResolver.LookupString(1204599192))
                            pBar.Y = Math.Round(ParseDouble(sArray[1]));
                        else if (sArray[0] == StringResolver.LookupString(1204599279))
                            vBar.X = Math.Round(ParseDouble(sArray[1]));
                        else if (sArray[0] == StringResolver.LookupString(1204599293))
                            vBar.Y = Math.Round(ParseDouble(sArray[1]));
                        else if (sArray[0] == StringResolver.LookupString(1204599243))
                            nudge = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204599261))
                            nudgeDelay = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204599087))
                        {
                            // An empty value keeps the default set at the top of the method, so
                            // writing the key with nothing after the separator is the same as
                            // leaving it out.
                            if (sArray[1] != string.Empty)
                                chiliInstallPath = sArray[1];
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204599052))
                        {
                            // The four paths follow the same rule: only a non-empty value replaces
                            // the default assigned before reading.
                            if (sArray[1] != string.Empty)
                                path1 = sArray[1];
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204599140))
                        {
                            if (sArray[1] != string.Empty)
                                path2 = sArray[1];
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204599106))
                        {
                            if (sArray[1] != string.Empty)
                                path3 = sArray[1];
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204599128))
                        {
                            if (sArray[1] != string.Empty)
                                path4 = sArray[1];
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204598960))
                        {
                            // Empty keeps the system common documents folder chosen before the
                            // file was opened.
                            if (sArray[1] != string.Empty)
                                CommonDocuments = sArray[1];
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204598925))
                            ddslrpath = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204599008))
                            camDLL = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204599020))
                            cSingle = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204599036))
                            a7camera = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204598990))
                            h4npcamera = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204598819))
                            liveCamera = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204598832))
                        {
                            // Each occurrence advances to the next display target and makes it
                            // current for every per-target key that follows. Its text is applied
                            // only when this is the first target or IsLicensedFor(3, …) passes.
                            // The counter advances either way, so later keys still address the
                            // matching index.
                            pDEMCount++;
                            if (pDEMCount == 0 || IsLicensedFor(3, false, true))
                                DisplayTarget.All[pDEMCount].SetText(sArray[1]);
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204598785))
                            multiPath = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204598800))
                            useMultiCamera = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204598815))
                            KeyTolerances[0] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204598891))
                            KeyShadowOffsets[0] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204598903))
                            KeyShadowStrengths[0] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204598851))
                            KeyShadowBlurs[0] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204598863))
                            KeyDimPercents[0] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204598875))
                            KeyMergeGaps[0] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600743))
                            KeyBorderWidths[0] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600755))
                            KeyFastPaths[0] = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204600767))
                            KeyTolerances[1] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600715))
                            KeyShadowOffsets[1] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600727))
                            KeyShadowStrengths[1] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600803))
                            KeyShadowBlurs[1] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600815))
                            KeyDimPercents[1] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600827))
                            KeyMergeGaps[1] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600775))
                            KeyBorderWidths[1] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600787))
                            KeyFastPaths[1] = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204600799))
                            KeyTolerances[2] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600619))
                            KeyShadowOffsets[2] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600631))
                            KeyShadowStrengths[2] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600579))
                            KeyShadowBlurs[2] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600591))
                            KeyDimPercents[2] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600603))
                            KeyMergeGaps[2] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600679))
                            KeyBorderWidths[2] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600691))
                            KeyFastPaths[2] = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204600703))
                            KeyTolerances[3] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600651))
                            KeyShadowOffsets[3] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600663))
                            KeyShadowStrengths[3] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600483))
                            KeyShadowBlurs[3] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600495))
                            KeyDimPercents[3] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600507))
                            KeyMergeGaps[3] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600455))
                            KeyBorderWidths[3] = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600467))
                            KeyFastPaths[3] = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204600479))
                            multiIP = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204600566))
                            camUsesPort = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204600514))
                            UploadQueue.localRoot = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204600528))
                            UploadQueue.remoteRoot = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204600542))
                            UploadQueue.userName = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204600364))
                            UploadQueue.password = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204600377))
                            UploadQueue.connectTimeoutSeconds = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600327))
                            UploadQueue.idleTimeoutSeconds = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600342))
                            UploadQueue.deferUploads = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204600420))
                            UploadQueue.pollEnabled = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204600434))
                            UploadQueue.useSftp = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204600445))
                            ReportMailer.SenderDisplayName = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204600397))
                            ReportMailer.SmtpHost = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204600413))
                            ReportMailer.SmtpPort = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600237))
                            ReportMailer.TimeoutMinutes = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600192))
                            ReportMailer.UseSsl = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204600207))
                            ReportMailer.SenderAddress = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204600291))
                            ReportMailer.SmtpPassword = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204600311))
                            ReportMailer.DefaultRecipient = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204600263))
                            ReportMailer.ReserveText = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204600287))
                            ReportMailer.PrimaryRecipients = DecodeText(sArray[1]);
                        else if (sArray[0] == StringResolver.LookupString(1204600115))
                            ReportMailer.RetryCount = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600078))
                            ReportMailer.FallbackIndex = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204600167))
                            ReportMailer.IncludeAttachment = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204600128))
                            ReportMailer.IsSending = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204600154))
                            resendEmail = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204599998))
                            sendEmail = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204600034))
                            eventualSend = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204600060))
                            sendOnAbort = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204600021))
                        {
                            // Example with toChooseFrom 1: 3 becomes 60, 7 becomes 140 and is
                            // capped at 100, and 0 stays 0 and then becomes 1. In any other mode
                            // the value is only capped and raised from 0. Non-negative input
                            // therefore ends in the range 1 to 100, while negative input is kept
                            // as it is.
                            compressVidQ = checkInt;
                            if (toChooseFrom == 1)
                                compressVidQ = compressVidQ * 20;
                            if (compressVidQ > 100)
                                compressVidQ = 100;
                            if (compressVidQ == 0)
                                compressVidQ = 1;
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204599853))
                            localSignCount = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204599812))
                            signCount = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204599836))
                            scanSigns = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204599922))
                            sendSMS = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204599878))
                            smsPressed = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204599897))
                            sOperator = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204597674))
                            smsESP = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204597688))
                            smsPart = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204597642))
                            smsType = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204597660))
                            smsResend = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597743))
                            AttemptToSMSDefault = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597699))
                            smsServer = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597722))
                            CloseToSMS = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597551))
                        {
                            // Same scaling by 20, cap at 100 and raising of 0 to 1 as the other
                            // compression value. It also depends on the mode key having been read
                            // earlier in the file.
                            compressVidQSMS = checkInt;
                            if (toChooseFrom == 1)
                                compressVidQSMS = compressVidQSMS * 20;
                            if (compressVidQSMS > 100)
                                compressVidQSMS = 100;
                            if (compressVidQSMS == 0)
                                compressVidQSMS = 1;
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204597510))
                            Retake = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597526))
                            repeatRetake = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204597606))
                            ShowDelete = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597620))
                            ShowPrinter = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597570))
                            ShowQuit = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597585))
                        {
                            // A value of 51 is turned into 50; every other value, including ones
                            // above 51, is stored as read.
                            PicturesToPrint = checkInt;
                            if (PicturesToPrint == 51)
                                PicturesToPrint = 50;
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204597599))
                            ConvertResize = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204597426))
                            ConvertWidth = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597386))
                            ConvertHeight = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597475))
                            ConvertOption1 = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597503))
                        {
                            // Same rule as the print count: 51 is stored as 50, anything else as
                            // read.
                            ConvertOption2 = checkInt;
                            if (ConvertOption2 == 51)
                                ConvertOption2 = 50;
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204597452))
                            RetakesAllowed = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597471))
                            ShowPrint = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597299))
                            PrintScale = ParseDouble(sArray[1]);
                        else if (sArray[0] == StringResolver.LookupString(1204597258))
                            gifLengthToUse = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597273))
                            PrintJob.printerNames[0] = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204597351))
                            PrintJob.printerNames[1] = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204597366))
                            PrintJob.printerNames[2] = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204597317))
                            PrintJob.printerNames[3] = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204597332))
                            useSlideshow = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204597164))
                            ImageProcessingDelay = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597183))
                            PrintJob.marginOffsetX = ParseDouble(sArray[1]);
                        else if (sArray[0] == StringResolver.LookupString(1204597145))
                            PrintJob.marginOffsetY = ParseDouble(sArray[1]);
                        else if (sArray[0] == StringResolver.LookupString(1204597235))
                            Editor.OptionsDialog.Rows = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597193))
                            Editor.OptionsDialog.Columns = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597215))
                            Editor.OptionsDialog.Spacing = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597044))
                            Editor.OptionsDialog.Margin = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597004))
                            Editor.OptionsDialog.ColumnMajor = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204597094))
                            Editor.OptionsDialog.Mode = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597058))
                            Editor.OptionsDialog.Layout = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597085))
                            stampImage = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204596909))
                            StampPath = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204596926))
                            pSuccess = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204596879))
                            DisplayTarget.Primaries[pDEMCount].grabber.IsMuted = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204596890))
                            DisplayTarget.Primaries[pDEMCount].grabber.AudioDeviceName = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204596969))
                            DisplayTarget.Primaries[pDEMCount].grabber.AudioFormatName = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204596929))
                            DisplayTarget.Primaries[pDEMCount].grabber.UseAudioInputLevel = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204596955))
                            DisplayTarget.Primaries[pDEMCount].grabber.AudioInputLevel = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204596786))
                            DisplayTarget.Primaries[pDEMCount].grabber.AudioDeviceFallbackName = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204596736))
                            DisplayTarget.All[pDEMCount].IsLocked = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204596749))
                            DisplayTarget.All[pDEMCount].IsMuted = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204596763))
                            DisplayTarget.All[pDEMCount].Grouping = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204596846))
                            extraCamExternal = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204596800))
                            DisplayTarget.Primaries[pDEMCount].grabber.RecordingFormat = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204596820))
                            DisplayTarget.Primaries[pDEMCount].grabber.FrameRate = ParseDouble(sArray[1]);
                        else if (sArray[0] == StringResolver.LookupString(1204598692))
                            DisplayTarget.Primaries[pDEMCount].grabber.ExtraFrameRate = ParseDouble(sArray[1]);
                        else if (sArray[0] == StringResolver.LookupString(1204598711))
                            DisplayTarget.Primaries[pDEMCount].grabber.AudioFormatFallbackName = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204598670))
                            DisplayTarget.Primaries[pDEMCount].grabber.UseDefaultAudioLevel = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204598759))
                            DisplayTarget.Primaries[pDEMCount].grabber.DefaultAudioInputLevel = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204598781))
                            DisplayTarget.All[pDEMCount].Rows = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204598737))
                        {
                            // Columns go to the current target, but when the current target is
                            // index 4 its column count is set to 1 right after, whatever the file
                            // says.
                            DisplayTarget.All[pDEMCount].Columns = checkInt;
                            if (pDEMCount == 4)
                                DisplayTarget.All[4].Columns = 1;
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204598565))
                            DisplayTarget.All[pDEMCount].Caption = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204598581))
                            DisplayTarget.All[pDEMCount].Detail = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204598533))
                            cameraFPS = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204598549))
                            cameraZoom = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204598629))
                        {
                            // This boolean key acts only when true, setting cameraZoom to 1; when
                            // false it leaves any zoom read earlier. Because the plain zoom key
                            // may come before or after it, whichever line is later decides the
                            // result.
                            if (checkBool)
                                cameraZoom = 1;
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204598649))
                            overrideZoom = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204598604))
                            fromZero = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204598432))
                            brightness = sArray[1];
                        else if (sArray[0] == StringResolver.LookupString(1204598448))
                            colour1 = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204598404))
                        {
                            // A boolean mapped onto colour1: true gives 4 and false gives 8. It
                            // overwrites a plain colour1 value read before it and is overwritten
                            // by one read after it.
                            if (checkBool)
                                colour1 = 4;
                            else
                                colour1 = 8;
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204598420))
                            ProcessGuard.IsRunning = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204598502))
                            ProcessGuard.RunAsAdmin = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204598465))
                            internetInstallRan = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204598483))
                        {
                            // True sets cameraBrightness to 2, and false leaves it unchanged; a
                            // plain brightness key later in the file replaces either result.
                            if (checkBool)
                                cameraBrightness = 2;
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204598308))
                            cameraBrightness = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204598331))
                            cameraContrast = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204598285))
                            cameraNeutral = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204598368))
                            useLegacyCamera = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204598384))
                            useLive = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204598349))
                            useLiveNatural = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204598186))
                            overallGamma = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204598150))
                            gammaLevel = ParseDouble(sArray[1]);
                        else if (sArray[0] == StringResolver.LookupString(1204598166))
                            gammaLiveview = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204598245))
                            greyScale = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204598263))
                            controlWidth = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204598213))
                            controlHeight = ParseDouble(sArray[1]);
                        else if (sArray[0] == StringResolver.LookupString(1204598230))
                            altFlip = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204598062))
                            AutoStart = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204598022))
                            oldDB = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204598047))
                            lvFPS = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204598132))
                            kioskMode = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204576055))
                        {
                            // Each screen entry is passed with its zero-based position among
                            // screen lines, so the first gets 0 and the second gets 1, whatever
                            // other lines sit between them.
                            AddScreenEntry(sArray[1], screenCount);
                            screenCount += 1;
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204598085))
                        {
                            // The value is split on the character U+00FF into a kind number and a
                            // name. For example, the text "3", that character, then a name adds
                            // the MediaKind whose value is 3 together with that name.
                            string[] temparr = sArray[1].Split(new char[] { '\u00ff' });
                            // Convert.ToInt32 throws on text that is not a number, which sends the
                            // line to the catch before anything is added. Each accepted line
                            // appends to KeyKinds and KeyNames in file order, and KeyKinds then
                            // decides below which default buttons are added.
                            KeyKinds.Add((MediaKind)Convert.ToInt32(temparr[0]));
                            KeyNames.Add(temparr[1]);
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204598101))
                            CaptureSettings.RetryCount = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597932))
                            CaptureSettings.RetryDelay = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597888))
                            CaptureSettings.StepDelay = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597908))
                            CaptureSettings.IsActivated = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204597995))
                            CaptureSettings.SaveSnapshots = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204597954))
                            CaptureSettings.ExportEnabled = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204597974))
                            CaptureSettings.SetBaseDirectory(sArray[1]);
                        else if (sArray[0] == StringResolver.LookupString(1204597800))
                        {
                            // Notes that the extra target's grouping came from the file, so the
                            // copy from the primary target after the loop is skipped.
                            DisplayTarget.Extra.Grouping = checkInt;
                            expandOldPrefCorrupt = true;
                        }
                        else if (sArray[0] == StringResolver.LookupString(1204597816))
                            ImageAnimator.ReuseSourceFrames = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204597766))
                            ImageAnimator.UseQuantize = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204597780))
                            ImageAnimator.RunInThread = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204597859))
                            ImageAnimator.QualityPercent = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597871))
                            ImageAnimator.FrameDelaySeconds = ParseDouble(sArray[1]);
                        else if (sArray[0] == StringResolver.LookupString(1204597883))
                            printAttemptStock = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204597835))
                            paperRepeat = checkInt;
                        else if (sArray[0] == StringResolver.LookupString(1204587427))
                            labelCameraButtons = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204587451))
                            restoreDefaultVolume = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204587411))
                            unifyMirrors = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204587504))
                            acvBackground = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204587466))
                            LogEvents = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204587299))
                            prefBackground = sArray[1];
                        else if (sArray[0] == "OutputFolder")
                            SetBaseFolder(sArray[1]);
                        else if (sArray[0] == StringResolver.LookupString(1204587314))
                            prefCrop = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204587277))
                            messageForAll = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204587294))
                            altMouseCursor = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204587376))
                            quickImageWrite = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204587334))
                            fullscreenOverlay = checkBool;
                        else if (sArray[0] == StringResolver.LookupString(1204587354))
                            RecordList.Records.Add(sArray[1]);
                        else
                        {
                            // Keys not matched above are tried against three independent groups,
                            // each with its own check. A key that matches none of them is ignored
                            // silently and does not mark the file corrupt, so the same file may
                            // apply or drop these keys depending on the license checks made at
                            // load time.
                            if (IsLicensedFor(2, false, true))
                            {
                                // This group needs IsLicensedFor(2, …). Several of its keys set
                                // properties on the display target at the current pDEMCount, so
                                // they must come after that target's text line.
                                if (sArray[0] == StringResolver.LookupString(1204587173))
                                    ReportMailer.AutoSendEnabled = checkBool;
                                else if (sArray[0] == StringResolver.LookupString(1204587191))
                                    ConvertMode = checkInt;
                                else if (sArray[0] == StringResolver.LookupString(1204587148))
                                    PrintJob.rotatePrinters = checkBool;
                                else if (sArray[0] == StringResolver.LookupString(1204587166))
                                    PrintJob.rotationMode = checkInt;
                                else if (sArray[0] == StringResolver.LookupString(1204587248))
                                    DisplayTarget.All[pDEMCount].IsEnabled = checkBool;
                                else if (sArray[0] == StringResolver.LookupString(1204587263))
                                    DisplayTarget.All[pDEMCount].IsVisible = checkBool;
                                else if (sArray[0] == StringResolver.LookupString(1204587214))
                                    DisplayTarget.All[pDEMCount].HasSizeOverride = checkBool;
                                else if (sArray[0] == StringResolver.LookupString(1204587231))
                                {
                                    // A zero value, which is also what an unparsable value gives,
                                    // becomes 400 before it is stored. The same rule applies to
                                    // all four size overrides in this group.
                                    if (checkInt == 0)
                                        checkInt = 400;
                                    DisplayTarget.All[pDEMCount].WidthOverride = checkInt;
                                }
                                else if (sArray[0] == StringResolver.LookupString(1204587056))
                                {
                                    // Same replacement of 0 by 400 for the height override.
                                    if (checkInt == 0)
                                        checkInt = 400;
                                    DisplayTarget.All[pDEMCount].HeightOverride = checkInt;
                                }
                                else if (sArray[0] == StringResolver.LookupString(1204587009))
                                    DisplayTarget.All[pDEMCount].HasSecondarySizeOverride = checkBool;
                                else if (sArray[0] == StringResolver.LookupString(1204587026))
                                {
                                    // Same replacement of 0 by 400 for the secondary width
                                    // override.
                                    if (checkInt == 0)
                                        checkInt = 400;
                                    DisplayTarget.All[pDEMCount].SecondaryWidthOverride = checkInt;
                                }
                                else if (sArray[0] == StringResolver.LookupString(1204587107))
                                {
                                    // Same replacement of 0 by 400 for the secondary height
                                    // override.
                                    if (checkInt == 0)
                                        checkInt = 400;
                                    DisplayTarget.All[pDEMCount].SecondaryHeightOverride = checkInt;
                                }
                                else if (sArray[0] == StringResolver.LookupString(1204569746))
                                {
                                    if (dollarCount1 == 0)
                                    {
                                        strformat.Add(sArray[1]);
                                        dollarCount1++;
                                    }
                                }
                            }
                            // Checked separately from the group before, so a key that was not
                            // matched there is also tried here whenever IsLicensedFor(3, …)
                            // passes.
                            if (IsLicensedFor(3, false, true))
                            {
                                if (sArray[0] == StringResolver.LookupString(1204587124))
                                    WebcamPreview.SelectedName = sArray[1];
                                else if (sArray[0] == StringResolver.LookupString(1204587073))
                                {
                                    // A count of 0, which is also the result of an unparsable
                                    // value, becomes 1, so at least one camera is assumed.
                                    cameraCount = checkInt;
                                    if (cameraCount == 0)
                                        cameraCount = 1;
                                }
                                else if (sArray[0] == StringResolver.LookupString(1204587090))
                                    CaptureSettings.IsRecording = checkBool;
                                else if (sArray[0] == StringResolver.LookupString(1204586914))
                                    CaptureSettings.ImageDirectory = sArray[1];
                                else if (sArray[0] == StringResolver.LookupString(1204586925))
                                    CaptureSettings.ImageDirectoryOverride = sArray[1];
                                else if (sArray[0] == StringResolver.LookupString(1204586939))
                                    CaptureSettings.VideoDirectory = sArray[1];
                                else if (sArray[0] == StringResolver.LookupString(1204586887))
                                    CaptureSettings.VideoDirectoryOverride = sArray[1];
                                else if (sArray[0] == StringResolver.LookupString(1204586902))
                                    CaptureSettings.UseHighQuality = CaptureSettings.ClearOnStart = checkBool;
                                else if (sArray[0] == StringResolver.LookupString(1204586982))
                                    CaptureSettings.SaveRawFrames = CaptureSettings.ClearOnExit = checkBool;
                                else if (sArray[0] == StringResolver.LookupString(1204586998))
                                    CaptureSettings.ShowOverlay = checkBool;
                                else if (sArray[0] == StringResolver.LookupString(1204586949))
                                    CaptureSettings.ShowPreview = checkBool;
                                else if (sArray[0] == StringResolver.LookupString(1204569746))
                                {
                                    if (dollarCount1 == 0 || IsLicensedFor(3, false, true) && dollarCount1 < 10)
                                    {
                                        strformat.Add(sArray[1]);
                                        dollarCount1++;
                                    }
                                }
                                else if (sArray[0] == StringResolver.LookupString(1204586964))
                                    abkBackground = checkBool;
                                else if (sArray[0] == StringResolver.LookupString(1204586792))
                                    ieFile = sArray[1];
                                else if (sArray[0] == StringResolver.LookupString(1204586752))
                                    autoSubscribe = checkBool;
                                else if (sArray[0] == StringResolver.LookupString(1204586773))
                                    aSubscribeAddress = sArray[1];
                                else if (sArray[0] == StringResolver.LookupString(1204586855))
                                    aSubscribeMessage = sArray[1];
                                else if (sArray[0] == StringResolver.LookupString(1204586877))
                                    prefStamp = checkBool;
                                else if (sArray[0] == StringResolver.LookupString(1204586834))
                                    isPortrait = checkBool;
                                else if (sArray[0] == StringResolver.LookupString(1204586656))
                                    confidenceThreshold = checkInt;
                            }
                            // Grabber settings for each target. Index 0 accepts them whatever the
                            // license result, because the first test short-circuits, and later
                            // targets accept them only under IsLicensedFor(3, …). Each key goes to
                            // the grabber of Primaries at the current pDEMCount, so these lines
                            // must follow the text line of the target they belong to.
                            if (pDEMCount == 0 || IsLicensedFor(3, false, true))
                            {

                                // Codec and subtype names are stored as the trimmed raw value,
                                // inner spaces included; the numeric and on/off settings below use
                                // checkInt and checkBool, so unparsable text gives 0 or false.
                                if (sArray[0] == StringResolver.LookupString(1204586670))
                                    DisplayTarget.Primaries[pDEMCount].grabber.VideoCompressorName = sArray[1];
                                else if (sArray[0] == StringResolver.LookupString(1204586687))
                                    DisplayTarget.Primaries[pDEMCount].grabber.AudioCompressorName = sArray[1];
                                else if (sArray[0] == StringResolver.LookupString(1204586640))
                                    DisplayTarget.Primaries[pDEMCount].grabber.VideoSubtypeName = sArray[1];
                                else if (sArray[0] == StringResolver.LookupString(1204586725))
                                    DisplayTarget.Primaries[pDEMCount].grabber.AsfProfileIndex = checkInt;
                                else if (sArray[0] == StringResolver.LookupString(1204586748))
                                    DisplayTarget.Primaries[pDEMCount].grabber.AsfVideoBitRateKbps = checkInt;
                                else if (sArray[0] == StringResolver.LookupString(1204586706))
                                    DisplayTarget.Primaries[pDEMCount].grabber.ExposureEnabled = checkBool;
                                else if (sArray[0] == StringResolver.LookupString(1204586532))
                                    DisplayTarget.Primaries[pDEMCount].grabber.GainEnabled = checkBool;
                                else if (sArray[0] == StringResolver.LookupString(1204586546))
                                    DisplayTarget.Primaries[pDEMCount].grabber.BrightnessEnabled = checkBool;
                                else if (sArray[0] == StringResolver.LookupString(1204586502))
                                    DisplayTarget.Primaries[pDEMCount].grabber.ContrastEnabled = checkBool;
                                else if (sArray[0] == StringResolver.LookupString(1204586520))
                                    DisplayTarget.Primaries[pDEMCount].grabber.HueEnabled = checkBool;
                                else if (sArray[0] == StringResolver.LookupString(1204586597))
                                    DisplayTarget.Primaries[pDEMCount].grabber.SaturationEnabled = checkBool;
                                else if (sArray[0] == StringResolver.LookupString(1204586617))
                                    DisplayTarget.Primaries[pDEMCount].grabber.WhiteBalanceEnabled = checkBool;
                                else if (sArray[0] == StringResolver.LookupString(1204586575))
                                    DisplayTarget.Primaries[pDEMCount].grabber.PanValue = checkInt;
                                else if (sArray[0] == StringResolver.LookupString(1204586590))
                                    DisplayTarget.Primaries[pDEMCount].grabber.TiltValue = checkInt;
                                else if (sArray[0] == StringResolver.LookupString(1204588457))
                                    DisplayTarget.Primaries[pDEMCount].grabber.ZoomValue = checkInt;
                                else if (sArray[0] == StringResolver.LookupString(1204588474))
                                    DisplayTarget.Primaries[pDEMCount].grabber.ExposureValue = checkInt;
                                else if (sArray[0] == StringResolver.LookupString(1204588425))
                                    DisplayTarget.Primaries[pDEMCount].grabber.GainValue = checkInt;
                                else if (sArray[0] == StringResolver.LookupString(1204588435))
                                    DisplayTarget.Primaries[pDEMCount].grabber.BrightnessValue = checkInt;
                                else if (sArray[0] == StringResolver.LookupString(1204588516))
                                    DisplayTarget.Primaries[pDEMCount].grabber.ContrastValue = checkInt;
                                else if (sArray[0] == StringResolver.LookupString(1204588535))
                                    DisplayTarget.Primaries[pDEMCount].grabber.HueValue = checkInt;
                                else if (sArray[0] == StringResolver.LookupString(1204588481))
                                    DisplayTarget.Primaries[pDEMCount].grabber.SaturationValue = checkInt;
                                else if (sArray[0] == StringResolver.LookupString(1204588492))
                                    DisplayTarget.Primaries[pDEMCount].grabber.WhiteBalanceValue = checkInt;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // The log entry joins the whole raw line and the exception message with a
                        // resolved string. The loop then goes on with the next line, so one bad
                        // entry does not stop the rest of the file from loading.
                        WriteLog(6, 1, line + StringResolver.LookupString(1204582977) + e.Message);

                        corrupt = true;
                    }
                }
            }
            // Runs after every line has been read, so it uses the primary target's final grouping.
            // For example, a file that groups the primary as 2 and never mentions the extra target
            // leaves both at 2.
            if (!expandOldPrefCorrupt)
                DisplayTarget.Extra.Grouping = DisplayTarget.Primary.Grouping;
            // The reader is closed only after the whole file has been read.
            sr.Close();
            sr.Dispose();
        }
        // Runs whether or not the file existed. When smsPart is non-empty, one more strformat
        // entry is built from it and five flags, each written as True or False by bool.ToString
        // and joined with FieldSeparator.
        if (smsPart != string.Empty)
            strformat.Add(smsPart + FieldSeparator + restoreDefaultVolume.ToString() + FieldSeparator + unifyMirrors.ToString() + FieldSeparator + LogEvents.ToString() + FieldSeparator + labelCameraButtons.ToString() + FieldSeparator + acvBackground.ToString());
        // No file, or a file without key lines, leaves KeyKinds empty, so the default set of
        // buttons is added.
        if (KeyKinds.Count() == 0)
            AddDefaultButtons();
        // The two searches that follow make sure the button list holds a Multi_Choice_1 entry and
        // a Print_Copies_1 entry. Each is added only if the list, including any defaults just
        // added, has none.
        bool toMake = true;
        for (i = 0; i < KeyKinds.Count; i++)
        {
            // Stops at the first match, since one entry of this kind is enough to skip adding
            // another.
            if (KeyKinds[i] == MediaKind.Multi_Choice_1)
            {
                toMake = false;
                break;
            }
        }
        // Added after the defaults, so a default set that already includes this kind does not get
        // a second one.
        if (toMake)
            AddMultiChoiceButton();
        // Reset before the second search, which repeats the same test for print-copy buttons.
        toMake = true;
        for (j = 0; j < KeyKinds.Count; j++)
        {
            if (KeyKinds[j] == MediaKind.Print_Copies_1)
            {
                toMake = false;
                break;
            }
        }
        // Added last, so it follows every button loaded from the file or added above.
        if (toMake)
            AddPrintCopiesButton();
        // Called after every setting and button is in place, so whatever is rebuilt here sees the
        // loaded values and the buttons just added.
        ResetGraphics();
        // Stamp text comes from its own file in SettingsFolder rather than from the preferences;
        // if that file is absent, StampText keeps whatever it already held.
        if (File.Exists(SettingsFolder + stampFileName))
            StampText = File.ReadAllText(SettingsFolder + stampFileName);
        // Shown once after all loading, as localized message 46, however many lines failed; each
        // failed line was already logged with its exception.
        if (corrupt)
        {
            Dialogs2.ShowMessage(ThemeManager.GetLocalizedString(46), false, false, false);
        }

    }
}
