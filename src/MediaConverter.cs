/*
 * Drives the FFmpeg tool through NReco's FFMpegConverter to retime, resize, crop, key, overlay,
 * concatenate and offset video files, and reads media metadata through Windows Shell properties.
 * Each Prepare or Build method stores paths and arguments in instance fields, then calls Start,
 * which runs RunConversion on the calling thread or on a BackgroundWorker. RunConversion uses the
 * inputs array with outputSettings when useMultipleInputs is set, and otherwise inputPath with
 * convertSettings. The settings objects live as long as the instance, so arguments left by one
 * call can carry into the next. Busy, completion and progress state is static and shared by every
 * instance, including the nested converters that build cached inputs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Globalization;
using System.Runtime.InteropServices;
using NReco.VideoConverter;
using System.IO;
using Microsoft.WindowsAPICodePack.Shell;
using Editor;

public sealed class MediaConverter
{
    /// <summary>
    /// Shared by every instance. It is written only when reportProgress is set: 0 at the start of a
    /// run, a percentage during it, and 100 at the end.
    /// </summary>
    public static int ProgressPercent;
    private bool reportProgress;
    private readonly FFMpegConverter converter;
    private FFMpegInput[] inputs;
    private readonly ConvertSettings convertSettings;
    private string inputPath;
    private string outputPath;
    /// <summary>
    /// Selects the multi-input branch in RunConversion. RunConversion clears it before converting,
    /// so each multi-input build must set it again.
    /// </summary>
    private bool useMultipleInputs;
    /// <summary>
    /// Used only on the multi-input branch. Builders append to its CustomOutputArgs, so its content
    /// persists between calls on one instance.
    /// </summary>
    private readonly OutputSettings outputSettings = new OutputSettings();
    private readonly BackgroundWorker worker = new BackgroundWorker();
    /// <summary>
    /// Wires the converter progress and worker events once per instance. FFmpeg runs at
    /// below-normal process priority, and the executable name comes from a looked-up string.
    /// </summary>
    public MediaConverter()
    {
        converter = new FFMpegConverter
        {
            FFMpegExeName = StringResolver.LookupString(1204641514),
            FFMpegToolPath = BoothScreens.FfmpegFolder,
            FFMpegProcessPriority = ProcessPriorityClass.BelowNormal
        };
        converter.ConvertProgress += this.OnConvertProgress;
        worker.DoWork += RunConversion;
        worker.RunWorkerCompleted += this.OnWorkerCompleted;
        convertSettings = new ConvertSettings();
    }
    /// <summary>
    /// Static, so a nested converter finishing its own run clears this flag for every instance,
    /// including one still assembling a build.
    /// </summary>
    public static bool IsBusy = false;
    /// <summary>
    /// Set true only after a conversion returns without throwing, and reset to false at the start
    /// of every run.
    /// </summary>
    public static bool IsCompleted = false;
    /// <summary>
    /// Carry the arguments from StartFileConversion to ApplyAudioOffset. Being static, they hold
    /// one pending offset for the whole process.
    /// </summary>
    private static string offsetFile = string.Empty;
    private static string offsetValue = string.Empty;
    /// <summary>
    /// Appended after each concatenated file path and after the output name in PrepareOutput.
    /// </summary>
    private static readonly string pathSuffix = StringResolver.LookupString(1204641531);

    /// <summary>
    /// Divides the Shell frame-rate value by 1000 and rounds it: 29970 gives 29.97 and then 30.
    /// Math.Round sends exact halves to the even neighbour, so 24500 gives 24. The .Value.Value
    /// chain throws InvalidOperationException when the property is absent.
    /// </summary>
    public static int GetFrameRate(string path)
    {
        return (int)Math.Round(
            ShellFile.FromFilePath(path).Properties.System.Video.FrameRate.Value.Value / 1000.0d
        );
    }

    /// <summary>
    /// Convert.ToInt32 turns a missing (null) sample rate into 0 rather than throwing.
    /// </summary>
    public static int GetSampleRate(string path)
    {
        return Convert.ToInt32
        (
            ShellFile.FromFilePath(path).Properties.System.Audio.SampleRate.Value
        );
    }

    /// <summary>
    /// Reads the duration as 100-nanosecond ticks and truncates to whole seconds. For example,
    /// 1,234,000,000 ticks is 123.4 s and returns 123.
    /// </summary>
    public static int GetDurationSeconds(string path)
    {
        TimeSpan timeSpan = TimeSpan.FromTicks
        (
            (long)ShellFile.FromFilePath(path).Properties.System.Media.Duration.Value.Value
        );

        return (int)timeSpan.TotalSeconds;
    }

    public static void GetImageSize(string path, out int width, out int height)
    {
        // A missing width or height comes back as 0, because Convert.ToInt32 maps null to 0.
        var file = ShellFile.FromFilePath(path);
        width = Convert.ToInt32(file.Properties.System.Image.HorizontalSize.Value);
        height = Convert.ToInt32(file.Properties.System.Image.VerticalSize.Value);
    }

    // A method to get video's width, height, fps, and audio sample rate.
    public static void GetVideoInfo(string path, out int width, out int height, out int frameRate, out int sampleRate)
    {
        // Width, height and sample rate become 0 when their Shell property is missing, but a
        // missing frame rate throws from .Value on the empty nullable. The frame rate is scaled
        // and rounded as in GetFrameRate.
        var file = ShellFile.FromFilePath(path);
        width = Convert.ToInt32(file.Properties.System.Video.FrameWidth.Value);
        height = Convert.ToInt32(file.Properties.System.Video.FrameHeight.Value);
        double num = file.Properties.System.Video.FrameRate.Value.Value / 1000.0d;
        frameRate = (int)Math.Round(num);
        sampleRate = Convert.ToInt32(file.Properties.System.Audio.SampleRate.Value);
    }
    /// <summary>
    /// Forwards to this instance's converter only. Nested converters created for cached inputs are
    /// separate instances and are not stopped.
    /// </summary>
    public void Abort()
    {
        converter.Abort();
    }

    /// <summary>
    /// Has the DoWork signature, but in this class only StartFileConversion calls it, passing
    /// nulls. It feeds the same file to FFmpeg twice, the first copy with custom input arguments
    /// that include offsetValue. The result goes to a temporary file with the same extension, which
    /// then overwrites the source and is deleted.
    /// </summary>
    private static void ApplyAudioOffset(object sender, DoWorkEventArgs e)
    {
        string tempFile = BoothScreens.NewTempFileName() + Path.GetExtension(offsetFile);
        var ffMpegConverter = new FFMpegConverter
        {
            FFMpegToolPath = BoothScreens.FfmpegFolder
        };
        FFMpegInput[] offsetInputs = new FFMpegInput[2];
        offsetInputs[0] = new FFMpegInput(offsetFile)
        {
            CustomInputArgs = StringResolver.LookupString(1204641477) + offsetValue + StringResolver.LookupString(1204564566)
        };
        offsetInputs[1] = new FFMpegInput(offsetFile);
        ffMpegConverter.ConvertMedia(offsetInputs, tempFile, null,
            new OutputSettings
            {
                AudioCodec = StringResolver.LookupString(1204641496),
                VideoCodec = StringResolver.LookupString(1204641496),
                CustomOutputArgs = StringResolver.LookupString(1204641315)
            }
        );

        // The copy runs only after ConvertMedia returns, so if conversion throws the source file
        // is left as it was and the exception propagates.
        File.Copy(tempFile, offsetFile, true);
        File.Delete(tempFile);
    }

    /// <summary>
    /// Runs synchronously on the calling thread and returns after the file has been replaced.
    /// </summary>
    public static void StartFileConversion(string file, string offset)
    {
        offsetFile = file;
        offsetValue = offset;
        ApplyAudioOffset(null, null);
    }
    public void PrepareWithFrameRate(string input, string output, double rate, bool runAsync, int width, int height)
    {
        inputPath = input;
        outputPath = output;
        // InvariantCulture keeps the decimal point a period whatever the system locale, so a rate
        // of 2.5 is written as 2.5 and not 2,5.
        convertSettings.CustomInputArgs = StringResolver.LookupString(1204641341) + rate.ToString(CultureInfo.InvariantCulture);
        // The frame size is applied only when both dimensions are positive. Otherwise any size set
        // by an earlier call on this instance stays in convertSettings.
        if (width > 0 && height > 0)
        {
            convertSettings.SetVideoFrameSize(width, height);
        }
        Start(runAsync);
    }
    public void PrepareWithInverseRate(string input, string output, double rate, bool runAsync, int width, int height)
    {
        inputPath = input;
        outputPath = output;
        // The rate is inverted and written in invariant culture, so 4 becomes 0.25.
        convertSettings.CustomInputArgs = StringResolver.LookupString(1204641341) + (1 / rate).ToString(CultureInfo.InvariantCulture);
        // The number written is 51 minus BoothScreens.VideoQuality, so a quality of 28 writes 23.
        convertSettings.CustomOutputArgs = StringResolver.LookupString(1204641287)
                                           + (51 - BoothScreens.VideoQuality);
        if (width > 0 && height > 0)
        {
            convertSettings.SetVideoFrameSize(width, height);
        }
        Start(runAsync);
    }
    /// <summary>
    /// Builds inputPath from a leading string, each file followed by pathSuffix, a separator
    /// between consecutive files only, and a closing string. Three files give two separators; an
    /// empty list gives just the leading and closing strings.
    /// </summary>
    public void PrepareConcatenation(List<string> files, string output, bool runAsync)
    {
        inputPath = StringResolver.LookupString(1204641299);
        for (int index = 0; index < files.Count; index++)
        {
            inputPath = inputPath + files[index] + pathSuffix;
            if (index < files.Count - 1)
            {
                inputPath += StringResolver.LookupString(1204602022);
            }
        }
        inputPath += StringResolver.LookupString(1204582184);
        outputPath = output;
        convertSettings.CustomOutputArgs = StringResolver.LookupString(1204641378);
        Start(runAsync);
    }
    public void PrepareOutput(string input, string outputName, bool runAsync)
    {
        inputPath = input;
        outputPath = BoothScreens.OutputFolder + outputName + pathSuffix;
        convertSettings.CustomOutputArgs = StringResolver.LookupString(1204641349);
        Start(runAsync);
    }
    /// <summary>
    /// Always runs synchronously. It takes the colour, threshold and tolerance from
    /// VideoColorWindow as they are at the moment of the call.
    /// </summary>
    public void PrepareTileSheet(string input, string output)
    {
        inputPath = input;
        outputPath = output;
        convertSettings.CustomOutputArgs = StringResolver.LookupString(1204641363)
                                           + VideoColorWindow.RgbHex() + StringResolver.LookupString(1204564574) +
                                           VideoColorWindow.ThresholdValue + StringResolver.LookupString(1204564574) + VideoColorWindow.ToleranceValue
                                           + StringResolver.LookupString(1204582184);
        Start(false);
    }
    /// <summary>
    /// Reads the source information only to fall back on its frame rate when frameRate is not
    /// positive. The sample rate changes only for a positive value. IsBusy is set here and cleared
    /// when RunConversion ends.
    /// </summary>
    public void PrepareTileLayout(string input, string output, bool runAsync, bool showProgress, int width, int height, int cropWidth, int cropHeight, bool addScaleSuffix, int frameRate, int quality, int sampleRate)
    {
        reportProgress = showProgress;
        int sourceWidth, sourceHeight, sourceFrameRate, sourceSampleRate;
        GetVideoInfo(input, out sourceWidth, out sourceHeight, out sourceFrameRate, out sourceSampleRate);
        IsBusy = true;
        inputPath = input;
        outputPath = output;
        if (frameRate > 0)
        {
            convertSettings.VideoFrameRate = frameRate;
        }
        else
        {
            convertSettings.VideoFrameRate = sourceFrameRate;
        }

        if (sampleRate > 0)
        {
            convertSettings.AudioSampleRate = sampleRate;
        }

        string scaleFilter = string.Empty;
        // Scaling is added when either dimension is positive. Widths pass through RoundDownToStep
        // with 4, and heights with 2, before use.
        if (width > 0 || height > 0)
        {
            width = BoothScreens.RoundDownToStep(width, 4);
            height = BoothScreens.RoundDownToStep(height, 2);
            scaleFilter = StringResolver.LookupString(1204608988) + width + StringResolver.LookupString(1204564574) + height;
            if (addScaleSuffix)
            {
                scaleFilter += StringResolver.LookupString(1204641209);
            }
        }

        string cropFilter = string.Empty;
        // Uses a nonzero test rather than a positive one, so a negative size also adds the crop
        // part.
        if (cropWidth != 0 || cropHeight != 0)
        {
            cropWidth = BoothScreens.RoundDownToStep(cropWidth, 4);
            cropHeight = BoothScreens.RoundDownToStep(cropHeight, 2);
            cropFilter = StringResolver.LookupString(1204641163) + cropWidth + StringResolver.LookupString(1204564574) + cropHeight +
                         StringResolver.LookupString(1204583433);
        }

        // Crop comes before scale inside one argument, which replaces CustomOutputArgs. With
        // neither present, the earlier value is kept.
        if (cropFilter != string.Empty || scaleFilter != string.Empty)
        {
            convertSettings.CustomOutputArgs =
                StringResolver.LookupString(1204641175) + cropFilter + scaleFilter + StringResolver.LookupString(1204582184);
        }

        // Appended whether or not a filter was set, since C# concatenation treats a null
        // CustomOutputArgs as empty. Quality 28 gives 23 here.
        convertSettings.CustomOutputArgs = convertSettings.CustomOutputArgs
                                           + StringResolver.LookupString(1204641251)
                                           + (51 - quality);
        Start(runAsync);
    }
    /// <summary>
    /// Returns a cached copy of a photo or movie scaled to width by height, creating it first when
    /// the cache file is absent. The cache name joins the source base name, source size, target
    /// size, crop size (always 0 here), CacheVersion and, for movies, frame rate, VideoQuality and
    /// sample rate. Changing any of these yields a new file instead of reusing an older one. Paths
    /// that are neither photos nor movies are returned unchanged.
    /// </summary>
    private string PrepareMediaInput(string path, int width, int height)
    {
        string imageFile,
            videoFile;
        int cropWidth = 0;
        int cropHeight = 0;
        int sourceWidth, sourceHeight, frameRate, sampleRate;
        if (BoothScreens.IsPhotoFileName(path))
        {
            GetImageSize(path, out sourceWidth, out sourceHeight);
            imageFile = BoothScreens.CacheFolder + Path.GetFileNameWithoutExtension(path) + StringResolver.LookupString(1204552306) + sourceWidth + StringResolver.LookupString(1204552306) + sourceHeight + StringResolver.LookupString(1204552306) + width + StringResolver.LookupString(1204552306) + height + StringResolver.LookupString(1204552306) + cropWidth + StringResolver.LookupString(1204552306) + cropHeight
                        + StringResolver.LookupString(1204552306) + BoothScreens.CacheVersion + StringResolver.LookupString(1204580699);
            if (!File.Exists(imageFile))
            {
                // Photos are written as PNG at the requested size.
                BoothScreens.ScaleImageFile(path, imageFile, width, height, ImageFormat.Png, false, 100L, false);
            }
            path = imageFile;
        }
        else if (BoothScreens.IsMovieFileName(path))
        {
            GetVideoInfo(path, out sourceWidth, out sourceHeight, out frameRate, out sampleRate);
            videoFile = BoothScreens.CacheFolder + Path.GetFileNameWithoutExtension(path) + StringResolver.LookupString(1204552306) + sourceWidth + StringResolver.LookupString(1204552306) + sourceHeight + StringResolver.LookupString(1204552306) + width + StringResolver.LookupString(1204552306) + height + StringResolver.LookupString(1204552306) + cropWidth + StringResolver.LookupString(1204552306) + cropHeight
                        + StringResolver.LookupString(1204552306) + frameRate + StringResolver.LookupString(1204552306) + BoothScreens.VideoQuality + StringResolver.LookupString(1204552306) +
                        sampleRate + StringResolver.LookupString(1204552306) + BoothScreens.CacheVersion + StringResolver.LookupString(1204583821);
            if (!File.Exists(videoFile))
            {
                // A separate converter runs synchronously so the file exists before this method
                // returns. Its run sets the static IsBusy back to false.
                new MediaConverter().PrepareTileLayout(path, videoFile, false, false, width, height, cropWidth, cropHeight, true, frameRate, BoothScreens.VideoQuality, sampleRate);
            }
            path = videoFile;
        }
        return path;
    }
    /// <summary>
    /// Builds one filter graph over the main video and optional extras: timed segments, two keyed
    /// videos, an overlay file, an overlay video, intro and outro clips, and a soundtrack. Each
    /// stage takes streamLabel as its input and rebinds it to a new label for the next stage.
    /// state.width and state.height track the frame size after transforms, so extra inputs are
    /// scaled to match.
    /// </summary>
    public void BuildTiledMontage(string input, string output, bool runAsync, bool showProgress, int width, int height, int frameRate, bool crop, int cropX, int cropY, int cropWidth, int cropHeight, int rotation, bool mirror, bool flip, string overlayFile)
    {
        MediaInputState state = default(MediaInputState);
        state.owner = this;
        IsBusy = true;
        reportProgress = showProgress;
        useMultipleInputs = true;
        outputPath = output;
        string streamLabel = StringResolver.LookupString(1204641264);
        string segmentFilters = string.Empty;
        GetVideoInfo(input, out state.width, out state.height, out state.frameRate, out state.sampleRate);
        if (frameRate > 0)
        {
            outputSettings.VideoFrameRate = frameRate;
        }
        else
        {
            outputSettings.VideoFrameRate = state.frameRate;
        }

        string transformFilters = string.Empty;
        // Transforms are built when a positive width or height differs from the source, or when
        // mirror, flip, crop or a positive rotation is requested.
        if (((width > 0 && width != state.width || height > 0 && height != state.height) | mirror | flip || rotation > 0) || crop)
        {
            if (width > 0 || height > 0)
            {
                width = BoothScreens.RoundDownToStep(width, 4);
                height = BoothScreens.RoundDownToStep(height, 2);
                // Any nonzero rotation, including a negative one, swaps the dimensions, but only a
                // positive rotation adds the rotation part below. With width 640, height 480 and
                // rotation 90, the tracked size becomes 480 by 640.
                if (rotation == 0)
                {
                    state.width = width;
                    state.height = height;
                }
                else
                {
                    state.width = height;
                    state.height = width;
                }

                transformFilters = StringResolver.LookupString(1204608988) + state.width + StringResolver.LookupString(1204564574) + state.height + StringResolver.LookupString(1204641274);
            }

            if (crop)
            {
                transformFilters = transformFilters + StringResolver.LookupString(1204641163) + cropWidth + StringResolver.LookupString(1204564574) + cropHeight + StringResolver.LookupString(1204564574) + cropX +
                                   StringResolver.LookupString(1204564574) + cropY + StringResolver.LookupString(1204583433);
                // The tracked size shrinks to the crop only in dimensions where the crop is
                // smaller. cropX and cropY do not affect it.
                if (cropWidth < state.width)
                {
                    state.width = cropWidth;
                }

                if (cropHeight < state.height)
                {
                    state.height = cropHeight;
                }
            }

            if (rotation > 0)
            {
                transformFilters = transformFilters + StringResolver.LookupString(1204641229) + rotation + StringResolver.LookupString(1204583433);
            }

            if (mirror)
            {
                transformFilters += StringResolver.LookupString(1204641246);
            }

            if (flip)
            {
                transformFilters += StringResolver.LookupString(1204641067);
            }
        }

        // Segments come from SegmentSettings only when that is enabled and non-empty; otherwise a
        // default string is used. useDefaultSegments later adds an extra output argument when
        // there is no soundtrack.
        bool useDefaultSegments = false;
        int duration = GetDurationSeconds(input);
        string mosaicOutputSizes = BoothScreens.SegmentSettings;
        if (!BoothScreens.UseSegmentSettings || mosaicOutputSizes == string.Empty)
        {
            mosaicOutputSizes = StringResolver.LookupString(1204641080);
            useDefaultSegments = true;
        }

        // After one looked-up string is replaced by another, the settings split on spaces into
        // triples of start percent, end percent and speed divisor. The part count must be a
        // multiple of three, or parts[i + 1] or parts[i + 2] indexes past the end and throws.
        char[] separator = new char[] { ' ' };
        string[] parts = mosaicOutputSizes.Replace(StringResolver.LookupString(1204576752), StringResolver.LookupString(1204564566)).Split(separator,
            StringSplitOptions.RemoveEmptyEntries);
        int segmentStart, segmentEnd;
        int segmentCount = 0;
        double totalDuration = 0.0d;
        for (int i = 0; i < parts.Length; i += 3)
        {
            // Percentages become whole seconds by integer division: with a 60 s input, 10 and 50
            // give 6 and 30.
            segmentStart = duration * Convert.ToInt32(parts[i]) / 100;
            segmentEnd = duration * Convert.ToInt32(parts[i + 1]) / 100;
            // A segment is skipped when either end lies beyond the input, for example a percentage
            // above 100, or when both ends match. segmentCount counts only accepted segments, so
            // their labels stay consecutive.
            if (segmentStart <= duration && segmentEnd <= duration && segmentStart != segmentEnd)
            {
                int segmentFrom = segmentStart;
                int segmentTo = segmentEnd;
                string reverseFilter = string.Empty;
                // An end before the start plays the span backwards: the bounds are swapped for
                // trimming, and a reverse part is appended for this segment's label.
                if (segmentEnd < segmentStart)
                {
                    BoothScreens.SwapInts(ref segmentFrom, ref segmentTo);
                    reverseFilter = StringResolver.LookupString(1204641030) + segmentCount +
                                    StringResolver.LookupString(1204641039) + segmentCount + StringResolver.LookupString(1204641120);
                }

                double speed = 1.0d / Convert.ToDouble(parts[i + 2]);
                totalDuration += speed * (segmentTo - segmentFrom);
                segmentFilters += streamLabel;
                if (transformFilters != string.Empty)
                {
                    segmentFilters += transformFilters;
                }

                segmentFilters = segmentFilters + StringResolver.LookupString(1204641129) + segmentFrom + StringResolver.LookupString(1204564574) + segmentTo +
                                 StringResolver.LookupString(1204641141) + speed.ToString(CultureInfo.InvariantCulture) +
                                 StringResolver.LookupString(1204641092) + segmentCount + StringResolver.LookupString(1204641120) + reverseFilter;
                segmentCount++;
            }
        }

        // Convert.ToInt32 rounds halves to even, so 12.5 s becomes 12 and then 13. This length
        // bounds the keyed stages and is compared with the soundtrack below.
        duration = Convert.ToInt32(totalDuration) + 1;
        // Lists every accepted segment label in order. A closing string carrying segmentCount
        // follows, and a new stream label is taken.
        for (int j = 0; j < segmentCount; j++)
        {
            segmentFilters = segmentFilters + StringResolver.LookupString(1204641030) + j + StringResolver.LookupString(1204602174);
        }

        segmentFilters = segmentFilters + StringResolver.LookupString(1204641116) + segmentCount + StringResolver.LookupString(1204640940);
        streamLabel = StringResolver.LookupString(1204640951);
        segmentFilters += streamLabel;
        // The main video is always input 0. Each later Add is followed directly by
        // GetLastInputLabel, which relies on the new input being last.
        state.inputs = new List<FFMpegInput>();
        state.inputs.Add(new FFMpegInput(input));
        string firstKeyedFilter = string.Empty;
        bool useFirstKeyed = BoothScreens.UseFirstKeyedVideo && File.Exists(BoothScreens.FirstKeyedVideoFile);
        if (useFirstKeyed)
        {
            // Keyed inputs are resized to the tracked size so they line up with the transformed
            // main stream.
            string firstKeyedInput = PrepareMediaInput(BoothScreens.FirstKeyedVideoFile, state.width, state.height);
            state.inputs.Add(new FFMpegInput(firstKeyedInput));
            // Called before the colour, threshold and tolerance are read for this keyed stage; the
            // second keyed stage repeats it with that file's name.
            VideoColorWindow.LoadSettings(string.Empty, true);
            firstKeyedFilter = streamLabel + StringResolver.LookupString(1204640898) +
                               VideoColorWindow.RgbHex() + StringResolver.LookupString(1204564574) + VideoColorWindow.ThresholdValue +
                               StringResolver.LookupString(1204564574) + VideoColorWindow.ToleranceValue + StringResolver.LookupString(1204640916) +
                               GetLastInputLabel(ref state) + StringResolver.LookupString(1204640992) +
                               duration;
            streamLabel = StringResolver.LookupString(1204640982);
            firstKeyedFilter += streamLabel;
        }

        string secondKeyedFilter = string.Empty;
        bool useSecondKeyed = BoothScreens.UseSecondKeyedVideo && File.Exists(BoothScreens.SecondKeyedVideoFile);
        if (useSecondKeyed)
        {
            string fadeOutVideo = PrepareMediaInput(BoothScreens.SecondKeyedVideoFile, state.width, state.height);
            state.inputs.Add(new FFMpegInput(fadeOutVideo));
            VideoColorWindow.LoadSettings(BoothScreens.SecondKeyedVideoFile, false);
            // Unlike the first keyed stage, this one puts the new input's label first and the
            // running stream after the keyed settings.
            secondKeyedFilter = GetLastInputLabel(ref state) + StringResolver.LookupString(1204640898)
                                + VideoColorWindow.RgbHex() + StringResolver.LookupString(1204564574) + VideoColorWindow.ThresholdValue +
                                StringResolver.LookupString(1204564574) + VideoColorWindow.ToleranceValue + StringResolver.LookupString(1204640803) + streamLabel +
                                StringResolver.LookupString(1204640815) + duration;
            streamLabel = StringResolver.LookupString(1204640867);
            secondKeyedFilter += streamLabel;
        }

        string overlayFilter = string.Empty;
        // Only the empty string disables the overlay file.
        bool useOverlayFile = overlayFile != string.Empty;
        if (useOverlayFile)
        {
            string item = PrepareMediaInput(overlayFile, state.width, state.height);
            state.inputs.Add(new FFMpegInput(item));
            overlayFilter = streamLabel + GetLastInputLabel(ref state) + StringResolver.LookupString(1204640880);
            streamLabel = StringResolver.LookupString(1204640834);
            overlayFilter += streamLabel;
        }

        string overlayVideoFilter = string.Empty;
        bool useOverlayVideo = BoothScreens.UseOverlayVideo && File.Exists(BoothScreens.OverlayVideoFile);
        if (useOverlayVideo)
        {
            string item2 = PrepareMediaInput(BoothScreens.OverlayVideoFile, state.width, state.height);
            state.inputs.Add(new FFMpegInput(item2));
            overlayVideoFilter = streamLabel + GetLastInputLabel(ref state) + StringResolver.LookupString(1204640880);
            streamLabel = StringResolver.LookupString(1204640846);
            overlayVideoFilter += streamLabel;
        }

        string introLabel = string.Empty;
        bool useIntro = BoothScreens.UseIntroVideo && File.Exists(BoothScreens.IntroVideoFile);
        // Intro and outro clips are cached to match the tracked size, frame rate and sample rate,
        // but stay out of the filter chain here; the concat step uses their labels.
        if (useIntro)
        {
            introLabel = AddOverlayInput(BoothScreens.IntroVideoFile, ref state);
        }

        string outroLabel = string.Empty;
        bool useOutro = BoothScreens.UseOutroVideo && File.Exists(BoothScreens.OutroVideoFile);
        if (useOutro)
        {
            outroLabel = AddOverlayInput(BoothScreens.OutroVideoFile, ref state);
        }

        string soundtrackIndex = string.Empty;
        // Starts at int.MaxValue so the length test below passes whenever there is no soundtrack.
        int soundtrackDuration = int.MaxValue;
        bool useSoundtrack = BoothScreens.UseSoundtrack && File.Exists(BoothScreens.SoundtrackFile);
        if (useSoundtrack)
        {
            state.inputs.Add(new FFMpegInput(BoothScreens.SoundtrackFile));
            // The soundtrack's input index is kept as text for the output mapping below.
            soundtrackIndex = (state.inputs.Count - 1).ToString();
            soundtrackDuration = GetDurationSeconds(BoothScreens.SoundtrackFile);
        }

        // Fragments are appended in a fixed order: segments, first keyed, second keyed, overlay
        // file, overlay video. AppendFilter joins them and marks that custom arguments exist.
        state.hasCustomArgs = false;
        if (segmentFilters != string.Empty)
        {
            AppendFilter(segmentFilters, ref state);
        }

        if (useFirstKeyed)
        {
            AppendFilter(firstKeyedFilter, ref state);
        }

        if (useSecondKeyed)
        {
            AppendFilter(secondKeyedFilter, ref state);
        }

        if (useOverlayFile)
        {
            AppendFilter(overlayFilter, ref state);
        }

        if (useOverlayVideo)
        {
            AppendFilter(overlayVideoFilter, ref state);
        }

        // Concatenation takes the intro label, the running stream and the outro label, in that
        // order. concatCount starts at 1 for the main stream, so intro plus outro gives 3.
        if (useIntro | useOutro)
        {
            int concatCount = 1;
            if (state.hasCustomArgs)
            {
                outputSettings.CustomOutputArgs += StringResolver.LookupString(1204602038);
            }
            else
            {
                outputSettings.CustomOutputArgs = StringResolver.LookupString(1204640859);
            }

            string concatInputs = string.Empty;
            if (useIntro)
            {
                concatInputs = introLabel;
                concatCount++;
            }

            concatInputs += streamLabel;
            if (useOutro)
            {
                concatInputs += outroLabel;
                concatCount++;
            }

            streamLabel = StringResolver.LookupString(1204638644);
            outputSettings.CustomOutputArgs = outputSettings.CustomOutputArgs + concatInputs +
                                              StringResolver.LookupString(1204641116) + concatCount + StringResolver.LookupString(1204640940) + streamLabel;
            state.hasCustomArgs = true;
        }

        // With no filter at all, a default stream label is mapped, and CustomOutputArgs is cleared
        // before the quality value is added.
        if (state.hasCustomArgs)
        {
            outputSettings.CustomOutputArgs += StringResolver.LookupString(1204582184);
        }
        else
        {
            streamLabel = StringResolver.LookupString(1204638592);
            outputSettings.CustomOutputArgs = string.Empty;
        }

        outputSettings.CustomOutputArgs = outputSettings.CustomOutputArgs + StringResolver.LookupString(1204641251) +
                                          (51 - BoothScreens.VideoQuality);
        // This argument is added when the built video is shorter than the soundtrack, and always
        // when there is no soundtrack.
        if (duration < soundtrackDuration)
        {
            outputSettings.CustomOutputArgs += StringResolver.LookupString(1204638602);
        }

        // Maps the final stream label, then the soundtrack input when present.
        outputSettings.CustomOutputArgs = outputSettings.CustomOutputArgs + StringResolver.LookupString(1204638620) + streamLabel;
        if (useSoundtrack)
        {
            outputSettings.CustomOutputArgs = outputSettings.CustomOutputArgs + StringResolver.LookupString(1204638620) +
                                              soundtrackIndex + StringResolver.LookupString(1204638697);
        }
        else if (useDefaultSegments)
        {
            outputSettings.CustomOutputArgs += StringResolver.LookupString(1204638706);
        }

        inputs = state.inputs.ToArray();
        // Set again because nested converters created by PrepareMediaInput and AddOverlayInput run
        // synchronously and clear the shared flag when they finish.
        IsBusy = true;
        Start(runAsync);
    }
    /// <summary>
    /// Builds one filter argument for the main video, applying scale, crop, rotation, mirror and
    /// flip in that order, plus an optional overlay from a second input. Unlike BuildTiledMontage,
    /// it uses the overlay file as given, without caching or resizing.
    /// </summary>
    public void BuildTiledSequence(string input, string output, bool runAsync, bool showProgress, int width, int height, int frameRate, bool crop, int cropX, int cropY, int cropWidth, int cropHeight, int rotation, bool mirror, bool flip, string overlayFile)
    {
        reportProgress = showProgress;
        int sourceWidth, sourceHeight, sourceFrameRate, sourceSampleRate;
        GetVideoInfo(input, out sourceWidth, out sourceHeight, out sourceFrameRate, out sourceSampleRate);
        IsBusy = true;
        useMultipleInputs = true;
        inputPath = input;
        outputPath = output;
        if (frameRate > 0)
        {
            outputSettings.VideoFrameRate = frameRate;
        }
        else
        {
            outputSettings.VideoFrameRate = sourceFrameRate;
        }

        ArgumentBuilder builder = default(ArgumentBuilder);
        builder.args = string.Empty;
        int inputCount = 1;
        if (overlayFile != string.Empty)
        {
            inputCount++;
        }

        inputs = new FFMpegInput[inputCount];
        inputs[0] = new FFMpegInput(input);
        if (width > 0 || height > 0)
        {
            width = BoothScreens.RoundDownToStep(width, 4);
            height = BoothScreens.RoundDownToStep(height, 2);
            // Any nonzero rotation writes height before width, so rotated output keeps the swapped
            // frame.
            if (rotation == 0)
            {
                AppendArgument(StringResolver.LookupString(1204608988) + width + StringResolver.LookupString(1204564574) + height +
                               StringResolver.LookupString(1204641209),
                    ref builder);
            }
            else
            {
                AppendArgument(StringResolver.LookupString(1204608988) + height + StringResolver.LookupString(1204564574) + width +
                               StringResolver.LookupString(1204641209),
                    ref builder);
            }
        }

        if (crop)
        {
            AppendArgument(StringResolver.LookupString(1204641163) + cropWidth +
                           StringResolver.LookupString(1204564574) + cropHeight + StringResolver.LookupString(1204564574) + cropX +
                           StringResolver.LookupString(1204564574) + cropY, ref builder);
        }

        if (rotation > 0)
        {
            AppendArgument(StringResolver.LookupString(1204641229) + rotation, ref builder);
        }

        if (mirror)
        {
            AppendArgument(StringResolver.LookupString(1204638658), ref builder);
        }

        if (flip)
        {
            AppendArgument(StringResolver.LookupString(1204638670), ref builder);
        }

        if (overlayFile != string.Empty)
        {
            inputs[1] = new FFMpegInput(overlayFile);
            AppendArgument(StringResolver.LookupString(1204640880), ref builder);
        }

        // The closing string is added only when at least one argument was appended; the quality
        // part follows in every case.
        if (builder.args != string.Empty)
        {
            builder.args = builder.args + StringResolver.LookupString(1204582184);
        }

        outputSettings.CustomOutputArgs = builder.args + StringResolver.LookupString(1204641251)
                                          + (51 - BoothScreens.VideoQuality);
        Start(runAsync);
    }
    /// <summary>
    /// RunWorkerAsync throws InvalidOperationException if this instance's worker is still busy. The
    /// synchronous path runs on the caller's thread and raises no RunWorkerCompleted.
    /// </summary>
    private void Start(bool runAsync)
    {
        if (runAsync)
        {
            worker.RunWorkerAsync();
        }
        else
        {
            RunConversion(null, null);
        }
    }
    /// <summary>
    /// Exceptions from the conversion are caught and shown through BoothScreens.ShowMessage, which
    /// leaves IsCompleted false. IsBusy is cleared on both outcomes.
    /// </summary>
    private void RunConversion(object sender, DoWorkEventArgs e)
    {
        IsCompleted = false;
        if (reportProgress)
        {
            ProgressPercent = 0;
        }

        try
        {
            if (useMultipleInputs)
            {
                // Cleared before converting, so a later single-input Prepare call on this instance
                // takes the other branch.
                useMultipleInputs = false;
                converter.ConvertMedia(inputs, outputPath, null, outputSettings);
            }
            else
            {
                converter.ConvertMedia(inputPath, null, outputPath, null, convertSettings);
            }

            if (reportProgress)
            {
                ProgressPercent = 100;
            }

            IsCompleted = true;
        }
        catch (Exception ex)
        {
            BoothScreens.ShowMessage(5, 0, ex.Message);
        }

        IsBusy = false;
    }
    /// <summary>
    /// RunConversion catches its own exceptions, so this sets 100 on failure too; only IsCompleted
    /// tells the outcomes apart.
    /// </summary>
    private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        if (reportProgress)
        {
            ProgressPercent = 100;
        }
    }
    /// <summary>
    /// The percentage is processed time over total time, so 30 s of 120 s gives 25.
    /// </summary>
    private void OnConvertProgress(object sender, ConvertProgressEventArgs e)
    {
        if (reportProgress)
        {
            ProgressPercent = Convert.ToInt32(100.0 * e.Processed.TotalSeconds /
                                              e.TotalDuration.TotalSeconds);
        }
    }
    /// <summary>
    /// Builds the label for the most recently added input; three inputs give index 2. Calling it
    /// after any further Add would name a different input.
    /// </summary>
    private string GetLastInputLabel(ref MediaInputState state)
    {
        return StringResolver.LookupString(1204602158) + (state.inputs.Count - 1) +
               StringResolver.LookupString(1204602174);
    }
    /// <summary>
    /// The first fragment gets one looked-up prefix and each later one a separator, chosen by the
    /// null test. A value left from an earlier build on this instance is therefore extended, not
    /// replaced.
    /// </summary>
    private void AppendFilter(string filter, ref MediaInputState state)
    {
        if (outputSettings.CustomOutputArgs == null)
        {
            outputSettings.CustomOutputArgs = StringResolver.LookupString(1204640859);
        }
        else
        {
            outputSettings.CustomOutputArgs += StringResolver.LookupString(1204602038);
        }

        outputSettings.CustomOutputArgs += filter;
        state.hasCustomArgs = true;
    }
    /// <summary>
    /// Works like the movie branch of PrepareMediaInput, but always treats the path as a video and
    /// leaves crop out of the cache name. It then adds the cached file as an input and returns its
    /// label.
    /// </summary>
    private string AddOverlayInput(string path, ref MediaInputState state)
    {
        string text = BoothScreens.CacheFolder + Path.GetFileNameWithoutExtension(path) + StringResolver.LookupString(1204552306) + state.width + StringResolver.LookupString(1204552306) + state.height + StringResolver.LookupString(1204552306) +
                      state.frameRate + StringResolver.LookupString(1204552306) + state.sampleRate + StringResolver.LookupString(1204552306) +
                      BoothScreens.VideoQuality + StringResolver.LookupString(1204552306) + BoothScreens.CacheVersion + StringResolver.LookupString(1204583821);
        if (!File.Exists(text))
        {
            new MediaConverter().PrepareTileLayout(path, text, false, false, state.width, state.height, 0, 0, true, state.frameRate, BoothScreens.VideoQuality, state.sampleRate);
        }

        state.inputs.Add(new FFMpegInput(text));
        return GetLastInputLabel(ref state);
    }
    /// <summary>
    /// Follows the same joining rule as AppendFilter, but tests a local builder for an empty
    /// string, so each BuildTiledSequence call starts fresh.
    /// </summary>
    private static void AppendArgument(string argument, ref ArgumentBuilder builder)
    {
        if (builder.args == string.Empty)
        {
            builder.args = StringResolver.LookupString(1204640859);
        }
        else
        {
            builder.args = builder.args + StringResolver.LookupString(1204583433);
        }

        builder.args = builder.args + argument;
    }
    /// <summary>
    /// Carries the growing input list and the tracked frame size through the montage helpers by
    /// ref, so the caller sees their changes.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    private struct MediaInputState
    {
        public List<FFMpegInput> inputs;
        public MediaConverter owner;
        public bool hasCustomArgs;
        public int width;
        public int height;
        public int frameRate;
        public int sampleRate;
    }
    [StructLayout(LayoutKind.Auto)]
    private struct ArgumentBuilder
    {
        public string args;
    }
}
