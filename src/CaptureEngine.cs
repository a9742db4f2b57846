/// <summary>
/// Replaces camera-frame pixels that match a stored reference image with the pixels of a chosen
/// background, testing each pixel against its own reference color rather than against one key
/// color. TryMatchTemplate or LoadSource loads the reference, PrepareOverlay loads the scaled
/// replacement, PrepareMask builds an optional per-pixel mask, and ApplyDimming keeps a darkened
/// copy of the reference. Each of these bitmaps stays locked in static fields so the blend loops
/// can read its raw pointer on every frame. RenderBlend, ApplyBlend and RenderToFile choose a blend
/// loop from UseFastPath, BorderWidth, MergeGap, DimPercent, the mask flag and the bytes per pixel.
/// All loops share ColorTolerance and matchMap, and they walk the reference, the overlay and the
/// frame as contiguous pixel arrays of equal size.
/// </summary>
public static class CaptureEngine {
    /// <summary>
    /// Reference image that each frame is compared against. It stays locked through sourceData from
    /// one LoadSource call until the next LoadSource replaces it.
    /// </summary>
    public static System.Drawing.Bitmap SourceBitmap;
    /// <summary>
    /// Lock on SourceBitmap. Its Scan0 is the key pointer used by most blend loops, so a reference
    /// must have been loaded before any of them run.
    /// </summary>
    static System.Drawing.Imaging.BitmapData sourceData;
    /// <summary>
    /// 8-bit mask holding one byte per pixel, set to 1 where the rotated mask image is not fully
    /// opaque. It stays locked through maskData while in use.
    /// </summary>
    public static System.Drawing.Bitmap MaskBitmap;
    static System.Drawing.Imaging.BitmapData maskData;
    /// <summary>
    /// Copy of the reference with every byte scaled down by DimPercent. Frames are also tested
    /// against it, so darker versions of the reference colors can still count as matches.
    /// </summary>
    public static System.Drawing.Bitmap DimBitmap;
    static System.Drawing.Imaging.BitmapData dimData;
    /// <summary>
    /// Replacement background scaled to the frame size. Its bytes, or its 32-bit words, are written
    /// into the frame pixels that match.
    /// </summary>
    public static System.Drawing.Bitmap OverlayBitmap;
    static System.Drawing.Imaging.BitmapData overlayData;
    /// <summary>
    /// One byte per reference pixel, set to 1 where the last blend replaced that pixel. The
    /// per-pixel pass fills it, and the gap-merging pass reads and extends it. LoadSource allocates
    /// it at SourceBitmap.Width * SourceBitmap.Height.
    /// </summary>
    static byte[] matchMap;
    /// <summary>
    /// Squared distance threshold. The per-setting tolerance is squared on load so the loops can
    /// compare dr*dr+dg*dg+db*db directly, without a square root. With a tolerance of 30 it holds
    /// 900; a difference of (20,20,10) gives 900, which is not below it, so that pixel does not
    /// match.
    /// </summary>
    public static int ColorTolerance;
    /// <summary>
    /// DimPercent sets how much the dim copy is darkened, MergeGap bounds the runs of unmatched
    /// pixels closed between matches, and BorderWidth is the edge band width in pixels. Any
    /// non-zero value among the three sends blending to the merge loops.
    /// </summary>
    public static int DimPercent, MergeGap, BorderWidth;
    /// <summary>
    /// When true, blending uses the pairwise loops: each match copies two pixels and skips testing
    /// the second one.
    /// </summary>
    public static bool UseFastPath;
    /// <summary>
    /// Copied from the same per-setting arrays as the other tuning values.
    /// </summary>
    public static int ShadowOffset;
    public static int ShadowStrength;
    public static int ShadowBlur;

    /// <summary>
    /// Builds the mask from a rotated copy of the image at path, creating that copy the first time
    /// and reusing it afterwards. The source loop assumes 4 bytes per pixel with alpha in the
    /// fourth byte. It writes 1 into the mask only where alpha is below 255, so fully opaque pixels
    /// stay out of the masked blends.
    /// </summary>
    public static unsafe void PrepareMask(string path) {
        string rotatedPath = path + StringResolver.LookupString(1204582904);
        // The rotated file name is the original path plus a fixed suffix. The rotation runs only
        // when that file is missing, so a changed source image is not rotated again while the
        // older copy exists.
        if (!System.IO.File.Exists(rotatedPath)) {
            BoothScreens.SaveRotated180(path, rotatedPath);
        }
        using (System.Drawing.Bitmap image = BoothScreens.LoadBitmap(rotatedPath)) {
            System.Drawing.Imaging.BitmapData imageData = image.LockBits(new System.Drawing.Rectangle(0, 0, image.Width, image.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, image.PixelFormat);
            // A non-null maskData means MaskBitmap is still locked from an earlier call. It is
            // unlocked first so the old bitmap can be replaced.
            if (maskData != null) {
                MaskBitmap.UnlockBits(maskData);
            }
            MaskBitmap = new System.Drawing.Bitmap(image.Width, image.Height, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
            maskData = MaskBitmap.LockBits(new System.Drawing.Rectangle(0, 0, image.Width, image.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, MaskBitmap.PixelFormat);
            byte* maskPixel = (byte*)(void*)maskData.Scan0;
            byte* imagePixel = (byte*)(void*)imageData.Scan0;
            for (int row = 0; row < imageData.Height; row++) {
                for (int col = 0; col < imageData.Width; col++) {
                    // Byte offset 3 of a 32-bit pixel is alpha. The image pointer advances 4 bytes
                    // and the mask pointer 1 byte per pixel, so both always address pixel i
                    // together.
                    if (imagePixel[3] < 255) {
                        *maskPixel = 1;
                    }
                    maskPixel++;
                    imagePixel += 4;
                }
            }
            image.UnlockBits(imageData);
        }
    }

    /// <summary>
    /// Copies the tuning set at index from BoothScreens' per-setting arrays into the shared fields,
    /// squaring the tolerance. It does not reload or re-dim any bitmap, so a new DimPercent reaches
    /// the dim copy only at the next ApplyDimming.
    /// </summary>
    public static void LoadSettings(int index) {
        ColorTolerance = BoothScreens.KeyTolerances[index] * BoothScreens.KeyTolerances[index];
        ShadowOffset = BoothScreens.KeyShadowOffsets[index];
        ShadowStrength = BoothScreens.KeyShadowStrengths[index];
        ShadowBlur = BoothScreens.KeyShadowBlurs[index];
        DimPercent = BoothScreens.KeyDimPercents[index];
        MergeGap = BoothScreens.KeyMergeGaps[index];
        BorderWidth = BoothScreens.KeyBorderWidths[index];
        UseFastPath = BoothScreens.KeyFastPaths[index];
    }

    /// <summary>
    /// Loads the primary or secondary background for target as the reference and accepts it only if
    /// three checks pass. A marker file for this target and size must exist. The pixel format must
    /// agree with target.Order: 4 needs 32bpp ARGB and 3 needs 24bpp RGB. Each dimension must equal
    /// either the main or the alternate size. On success it selects a settings set and rebuilds the
    /// dim copy; on any failure it returns false.
    /// </summary>
    public static bool TryMatchTemplate(DisplayTarget target, bool primary, int width, int height, int altWidth, int altHeight) {
        bool matched = false;
        int settingsIndex = 0;
        if (primary) {
            // The marker name joins the target index, width and height with no separator: index 1
            // at 1280x720 gives "1" then "1280" then "720". The && chain stops before LoadSource
            // when the marker is missing, so the current reference is kept. If LoadSource succeeds
            // but the format or size check fails, the new image stays loaded while false is
            // returned.
            if (System.IO.File.Exists(BoothScreens.DataFolder + StringResolver.LookupString(1204582853) + target.Index.ToString() + width.ToString() + height.ToString() + StringResolver.LookupString(1204582863)) && LoadSource(BoothScreens.PrimaryBackgrounds[target.Index], target.Order) && (((SourceBitmap.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb) && (target.Order == 4)) || ((SourceBitmap.PixelFormat == System.Drawing.Imaging.PixelFormat.Format24bppRgb) && (target.Order == 3))) && ((SourceBitmap.Width == width) || (SourceBitmap.Width == altWidth)) && ((SourceBitmap.Height == height) || (SourceBitmap.Height == altHeight))) {
                matched = true;
            }
        } else {
            // Secondary backgrounds use settings set 1 and primary ones set 0. The nested ifs test
            // the same format and size rules as the primary branch.
            settingsIndex = 1;
            if (System.IO.File.Exists(BoothScreens.DataFolder + StringResolver.LookupString(1204582874) + target.Index.ToString() + width.ToString() + height.ToString() + StringResolver.LookupString(1204582863)) && LoadSource(BoothScreens.SecondaryBackgrounds[target.Index], target.Order)) {
                if (((SourceBitmap.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb) && (target.Order == 4)) || ((SourceBitmap.PixelFormat == System.Drawing.Imaging.PixelFormat.Format24bppRgb) && (target.Order == 3))) {
                    if ((SourceBitmap.Width == width) || (SourceBitmap.Width == altWidth)) {
                        if ((SourceBitmap.Height == height) || (SourceBitmap.Height == altHeight)) {
                            matched = true;
                        }
                    }
                }
            }
        }
        if (matched) {
            // The Extra target is recognised by reference and shifts the index by 2. That gives
            // four sets: 0 primary, 1 secondary, 2 primary Extra, 3 secondary Extra.
            if (object.ReferenceEquals(target, DisplayTarget.Extra)) {
                settingsIndex += 2;
            }
            ColorTolerance = BoothScreens.KeyTolerances[settingsIndex] * BoothScreens.KeyTolerances[settingsIndex];
            ShadowOffset = BoothScreens.KeyShadowOffsets[settingsIndex];
            ShadowStrength = BoothScreens.KeyShadowStrengths[settingsIndex];
            ShadowBlur = BoothScreens.KeyShadowBlurs[settingsIndex];
            DimPercent = BoothScreens.KeyDimPercents[settingsIndex];
            MergeGap = BoothScreens.KeyMergeGaps[settingsIndex];
            BorderWidth = BoothScreens.KeyBorderWidths[settingsIndex];
            UseFastPath = BoothScreens.KeyFastPaths[settingsIndex];
            // LoadSource has already dimmed the image with the DimPercent in force before these
            // settings were copied. This second call rebuilds the dim copy with the newly selected
            // DimPercent.
            ApplyDimming(primary ? BoothScreens.PrimaryBackgrounds[target.Index] : BoothScreens.SecondaryBackgrounds[target.Index], target.Order);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Replaces the reference with the image at path, or returns false without touching any state
    /// if the file is missing. It allocates a fresh matchMap for the new size, then builds the dim
    /// copy with the current DimPercent. bytesPerPixel only tells ApplyDimming how many bytes to
    /// scale.
    /// </summary>
    public static bool LoadSource(string path, int bytesPerPixel) {
        if (!System.IO.File.Exists(path)) {
            return false;
        }
        // A non-null SourceBitmap means sourceData still holds its lock from the previous call. It
        // must be released before the field is overwritten.
        if (SourceBitmap != null) {
            SourceBitmap.UnlockBits(sourceData);
        }
        SourceBitmap = BoothScreens.LoadBitmap(path);
        sourceData = SourceBitmap.LockBits(new System.Drawing.Rectangle(0, 0, SourceBitmap.Width, SourceBitmap.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, SourceBitmap.PixelFormat);
        matchMap = new byte[SourceBitmap.Width * SourceBitmap.Height];
        ApplyDimming(path, bytesPerPixel);
        return true;
    }

    /// <summary>
    /// Loads a second copy of the image at path and scales every byte by (100 - DimPercent) / 100,
    /// truncating; when bytesPerPixel is 4 this includes the fourth byte. With DimPercent 25 the
    /// factor is 0.75, so 200 becomes 150 and 3 becomes 2. Any exception is swallowed by the empty
    /// catch, leaving DimBitmap in whatever state it had reached.
    /// </summary>
    public static unsafe void ApplyDimming(string path, int bytesPerPixel) {
        if (!System.IO.File.Exists(path)) {
            return;
        }
        try {
            // With DimPercent 0 nothing is loaded and any previous dim copy stays locked. The
            // blend loops still skip it because they also test DimPercent > 0.
            if (DimPercent > 0) {
                if (DimBitmap != null) {
                    DimBitmap.UnlockBits(dimData);
                }
                DimBitmap = BoothScreens.LoadBitmap(path);
                dimData = DimBitmap.LockBits(new System.Drawing.Rectangle(0, 0, DimBitmap.Width, DimBitmap.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, DimBitmap.PixelFormat);
                byte* pixel = (byte*)(void*)dimData.Scan0;
                double factor = (((double)(100 - DimPercent)) / 100d);
                // Treats the pixel data as one contiguous block of width*height*bytesPerPixel
                // bytes.
                for (int i = 0; i < ((DimBitmap.Width * DimBitmap.Height) * bytesPerPixel); i++) {
                    pixel[i] = (byte)(pixel[i] * factor);
                }
            }
        } catch {
        }
    }

    /// <summary>
    /// Produces a background scaled to width x height and makes it the overlay. The scaled file
    /// sits in the temp folder, named from the image file name, width and height. It is created
    /// only if absent, so later calls for the same image and size reuse it. If imagePath does not
    /// exist nothing changes and the previous overlay stays in use.
    /// </summary>
    public static void PrepareOverlay(DisplayTarget target, string imagePath, int width, int height, bool scaleFlag) {
        string scaledPath = BoothScreens.TempFolder + System.IO.Path.GetFileName(imagePath) + StringResolver.LookupString(1204582692) + width.ToString() + StringResolver.LookupString(1204582692) + height.ToString() + StringResolver.LookupString(1204582863);
        if (System.IO.File.Exists(imagePath)) {
            if (!System.IO.File.Exists(scaledPath)) {
                BoothScreens.CreateScaledBackground(target, imagePath, scaledPath, width, height, scaleFlag);
            }
            // The previous overlay is unlocked first because overlayData keeps it locked between
            // calls.
            if (OverlayBitmap != null) {
                OverlayBitmap.UnlockBits(overlayData);
            }
            OverlayBitmap = BoothScreens.LoadBitmap(scaledPath);
            overlayData = OverlayBitmap.LockBits(new System.Drawing.Rectangle(0, 0, OverlayBitmap.Width, OverlayBitmap.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, OverlayBitmap.PixelFormat);
        }
    }

    /// <summary>
    /// Applies the key to a saved photo and writes the result back over photoPath as JPEG. The key
    /// image is stored beside the Extra target's secondary background instead of using the live
    /// reference. The background comes from Extra.LastKey, rebuilt into a fixed temp path on every
    /// call. Only the 3-byte loops are used, so photo, key and background are expected as 24-bit
    /// images of equal size. It returns at once if the key file is missing.
    /// </summary>
    public static void RenderToFile(string photoPath) {
        if (!System.IO.File.Exists(BoothScreens.SecondaryBackgrounds[DisplayTarget.Extra.Index] + StringResolver.LookupString(1204582700))) {
            return;
        }
        System.Drawing.Bitmap photo;
        System.Drawing.Bitmap keyImage = BoothScreens.LoadBitmap(BoothScreens.SecondaryBackgrounds[DisplayTarget.Extra.Index] + StringResolver.LookupString(1204582700));
        System.Drawing.Bitmap background;
        System.Drawing.Imaging.BitmapData photoData;
        System.Drawing.Imaging.BitmapData keyData = keyImage.LockBits(new System.Drawing.Rectangle(0, 0, keyImage.Width, keyImage.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, keyImage.PixelFormat);
        System.Drawing.Imaging.BitmapData backgroundData;
        string backgroundPath = BoothScreens.TempFolder + StringResolver.LookupString(1204582715);
        // Unlike PrepareOverlay, there is no existence check here, so the scaled background is
        // recreated on every call.
        BoothScreens.CreateScaledBackground(DisplayTarget.Extra, DisplayTarget.Extra.LastKey, backgroundPath, DisplayTarget.Extra.SecondaryMaxWidth, DisplayTarget.Extra.SecondaryMaxHeight, false);
        background = BoothScreens.LoadBitmap(backgroundPath);
        backgroundData = background.LockBits(new System.Drawing.Rectangle(0, 0, background.Width, background.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, background.PixelFormat);
        photo = BoothScreens.LoadBitmap(photoPath);
        photoData = photo.LockBits(new System.Drawing.Rectangle(0, 0, photo.Width, photo.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, photo.PixelFormat);
        // Same selection order as ApplyBlend. The fast path wins first, then the plain loop when
        // border, merge and dimming are all zero, otherwise the merge loop without a mask.
        if (UseFastPath == true) {
            CopyFeatheredPixels(photoData.Scan0, keyData.Scan0, backgroundData.Scan0, photo.Width, photo.Height);
        } else if (BorderWidth == 0 && MergeGap == 0 && DimPercent == 0) {
            BlendMaskedPixels(photoData.Scan0, keyData.Scan0, backgroundData.Scan0, photo.Width, photo.Height);
        } else {
            BlendWithMerge(photoData.Scan0, keyData.Scan0, backgroundData.Scan0, photo.Width, photo.Height, false);
        }
        // UnlockBits in ReadWrite mode commits the blended bytes to the bitmap before it is saved.
        photo.UnlockBits(photoData);
        photo.Save(photoPath, System.Drawing.Imaging.ImageFormat.Jpeg);
        photo.Dispose();
        keyImage.UnlockBits(keyData);
        keyImage.Dispose();
        background.UnlockBits(backgroundData);
        background.Dispose();
    }

    /// <summary>
    /// Masked 24-bit loop. For each pixel whose mask byte is 1, it compares the frame's three bytes
    /// with the reference and copies the overlay's three bytes on a match. Frame, reference and
    /// overlay advance 3 bytes and the mask 1 byte per pixel, so all four must cover the same
    /// width*height pixels with no row padding.
    /// </summary>
    public static unsafe void BlendSourcePixels(System.IntPtr frame, int width, int height) {
        byte* pixel = (byte*)(void*)frame;
        byte* overlay;
        byte* source = (byte*)(void*)sourceData.Scan0;
        byte* mask = (byte*)(void*)maskData.Scan0;
        // When the current target is dirty, its locked preview bits serve as the overlay instead
        // of overlayData. Every blend loop makes this same choice.
        if (DisplayTarget.Current.IsDirty) {
            overlay = (byte*)(void*)DisplayTarget.Current.Preview.LockedBits.Scan0;
        } else {
            overlay = (byte*)(void*)overlayData.Scan0;
        }
        int dg, db;
        int count = 0;
        while ((count < (height * width))) {
            if (*mask == 1) {
                int dr = source[2] - pixel[2];
                dg = source[1] - pixel[1];
                // Bytes are stored in B, G, R order, so offset 0 is blue and offset 2 is red.
                db = (*source) - (*pixel);
                if (((dr * dr) + (dg * dg) + (db * db)) < ColorTolerance) {
                    *pixel = *overlay;
                    pixel[1] = overlay[1];
                    pixel[2] = overlay[2];
                }
            }
            pixel += 3;
            overlay += 3;
            source += 3;
            mask++;
            count++;
        }
    }

    /// <summary>
    /// 32-bit masked loop. When ShouldShowOverlay is true the mask is ignored. A matching pixel
    /// receives the overlay's whole 32-bit word, fourth byte included. The byte pointers advance 4
    /// per pixel for the comparison, while the word pointers are indexed by i, so both address
    /// pixel i.
    /// </summary>
    public static unsafe void CopyMaskedPixels(System.IntPtr frame, int width, int height) {
        int i;
        byte* pixel = (byte*)(void*)frame;
        byte* source;
        uint* overlay;
        int dg, db;
        uint* target = (uint*)(void*)frame;
        source = (byte*)(void*)sourceData.Scan0;
        byte* mask = (byte*)(void*)maskData.Scan0;
        if (DisplayTarget.Current.IsDirty) {
            overlay = (uint*)(void*)DisplayTarget.Current.Preview.LockedBits.Scan0;
        } else {
            overlay = (uint*)(void*)overlayData.Scan0;
        }
        // Read once per frame rather than once per pixel.
        bool showAll = DisplayTarget.Current.ShouldShowOverlay();
        for (i = 0; (i < (height * width)); i++) {
            if ((showAll == true) || (mask[i] == 1)) {
                int dr = source[2] - pixel[2];
                dg = source[1] - pixel[1];
                db = (*source) - (*pixel);
                if (((dr * dr) + (dg * dg) + (db * db)) < ColorTolerance) {
                    target[i] = overlay[i];
                }
            }
            pixel += 4;
            source += 4;
        }
    }

    /// <summary>
    /// Unmasked 24-bit loop. Every pixel whose squared distance from the key is below
    /// ColorTolerance takes the overlay's three bytes, and all other pixels are left as they are.
    /// Key and background are passed in, so the same loop serves live frames and RenderToFile.
    /// </summary>
    public static unsafe void BlendMaskedPixels(System.IntPtr frame, System.IntPtr key, System.IntPtr background, int width, int height) {
        byte* pixel = (byte*)(void*)frame;
        byte* overlay;
        byte* keyPixel = (byte*)(void*)key;
        if (DisplayTarget.Current.IsDirty) {
            overlay = (byte*)(void*)DisplayTarget.Current.Preview.LockedBits.Scan0;
        } else {
            overlay = (byte*)(void*)background;
        }
        for (int i = 0; (i < (height * width)); i++) {
            int dr = keyPixel[2] - pixel[2];
            int dg = keyPixel[1] - pixel[1];
            int db = (*keyPixel) - (*pixel);
            if (((dr * dr) + (dg * dg) + (db * db)) < ColorTolerance) {
                *pixel = *overlay;
                pixel[1] = overlay[1];
                pixel[2] = overlay[2];
            }
            pixel += 3;
            overlay += 3;
            keyPixel += 3;
        }
    }

    /// <summary>
    /// 24-bit loop that tests one pixel and, on a match, copies both it and its right-hand
    /// neighbour from the overlay without testing the neighbour. If pixel 10 matches, pixels 10 and
    /// 11 are replaced and pixel 12 is tested next. Inside matched runs this halves the
    /// comparisons. The loop stops at width*height-1, so the final pixel is replaced only as the
    /// neighbour of a match.
    /// </summary>
    public static unsafe void CopyFeatheredPixels(System.IntPtr frame, System.IntPtr key, System.IntPtr background, int width, int height) {
        byte* pixel = (byte*)(void*)frame;
        byte* overlay;
        byte* keyPixel = (byte*)(void*)key;
        if (DisplayTarget.Current.IsDirty) {
            overlay = (byte*)(void*)DisplayTarget.Current.Preview.LockedBits.Scan0;
        } else {
            overlay = (byte*)(void*)background;
        }
        int i, dg, db;
        int last = ((width * height) - 1);
        for (i = 0; (i < last); i++) {
            int dr = keyPixel[2] - pixel[2];
            dg = keyPixel[1] - pixel[1];
            db = (*keyPixel) - (*pixel);
            if (((dr * dr) + (dg * dg) + (db * db)) < ColorTolerance) {
                *pixel = *overlay;
                pixel[1] = overlay[1];
                pixel[2] = overlay[2];
                pixel[3] = overlay[3];
                pixel[4] = overlay[4];
                pixel[5] = overlay[5];
                // The extra i++ together with the 6-byte advance keeps i in step with the
                // pointers.
                i++;
                pixel += 6;
                overlay += 6;
                keyPixel += 6;
            } else {
                pixel += 3;
                overlay += 3;
                keyPixel += 3;
            }
        }
    }

    /// <summary>
    /// 32-bit counterpart of CopyFeatheredPixels that uses the reference and overlay fields. A
    /// match copies the overlay words for pixels i and i+1 and advances the byte pointers 8 bytes
    /// instead of 4. No mask is applied.
    /// </summary>
    public static unsafe void CopyWidePixels(System.IntPtr frame, int width, int height) {
        int i;
        byte* pixel = (byte*)(void*)frame;
        byte* source;
        uint* overlay;
        uint* target = (uint*)(void*)frame;
        source = (byte*)(void*)sourceData.Scan0;
        if (DisplayTarget.Current.IsDirty) {
            overlay = (uint*)(void*)DisplayTarget.Current.Preview.LockedBits.Scan0;
        } else {
            overlay = (uint*)(void*)overlayData.Scan0;
        }
        int dg, db;
        int last = ((width * height) - 1);
        for (i = 0; (i < last); i++) {
            int dr = source[2] - pixel[2];
            dg = source[1] - pixel[1];
            db = (*source) - (*pixel);
            if (((dr * dr) + (dg * dg) + (db * db)) < ColorTolerance) {
                target[i] = overlay[i];
                // Advancing i inside the body lines up the second word copy, and the next test,
                // with the 8-byte pointer step.
                i++;
                target[i] = overlay[i];
                pixel += 8;
                source += 8;
            } else {
                pixel += 4;
                source += 4;
            }
        }
    }

    /// <summary>
    /// 32-bit unmasked loop with one test per pixel. Each match takes the overlay's full word,
    /// fourth byte included.
    /// </summary>
    public static unsafe void CopyNearPixels(System.IntPtr frame, int width, int height) {
        byte* pixel = (byte*)(void*)frame;
        byte* source;
        int i;
        uint* overlay;
        int dg, db;
        uint* target = (uint*)(void*)frame;
        source = (byte*)(void*)sourceData.Scan0;
        if (DisplayTarget.Current.IsDirty) {
            overlay = (uint*)(void*)DisplayTarget.Current.Preview.LockedBits.Scan0;
        } else {
            overlay = (uint*)(void*)overlayData.Scan0;
        }
        int total = (width * height);
        for (i = 0; (i < total); i++) {
            int dr = source[2] - pixel[2];
            dg = source[1] - pixel[1];
            db = (*source) - (*pixel);
            if (((dr * dr) + (dg * dg) + (db * db)) < ColorTolerance) {
                target[i] = overlay[i];
            }
            pixel += 4;
            source += 4;
        }
    }

    /// <summary>
    /// 24-bit blend with an optional mask, an optional match against the dim copy, an edge band and
    /// a gap-merging pass. The first pass walks the rows and writes matchMap. With BorderWidth &gt;
    /// 0 it also tracks entries into and exits from matched runs; BorderWidth pixels after each
    /// transition it overwrites the band on the unmatched side, averaging the outermost pixel
    /// 50/50. When MergeGap &gt; 0, the second pass fills short unmatched runs between matches
    /// within each row.
    /// </summary>
    public static unsafe void BlendWithMerge(System.IntPtr frame, System.IntPtr key, System.IntPtr background, int width, int height, bool useMask) {
        byte* pixel = (byte*)(void*)frame;
        byte* overlay, edgePixel;
        int dr, dg, db, edgeStep, mapIndex, offset;
        bool inKey;
        byte* edgeOverlay;
        byte* keyPixel = (byte*)(void*)key;
        byte* dimPixel = null;
        int col, borderBytes, gapLength, mergeCol;
        bool trailingEdge, leadingEdge;
        int row, leadIndex, trailIndex, gapStart;
        byte* maskPixel = null;
        edgeStep = -1;
        inKey = false;
        trailingEdge = false;
        leadingEdge = false;
        // borderBytes is the band size in bytes at 3 bytes per pixel. The three offsets below
        // address B, G and R of the band's last pixel, which the trailing edge averages.
        borderBytes = (BorderWidth * 3);
        int leadMark, trailMark, mergeRow, scanCol, fillCol;
        int lastByte = (borderBytes - 1);
        int secondLastByte = (borderBytes - 2);
        int thirdLastByte = (borderBytes - 3);
        mapIndex = 0;
        int rowStart, rowOffset;
        bool gapClosed;
        bool inMask = true;
        if (DisplayTarget.Current.IsDirty) {
            overlay = (byte*)(void*)DisplayTarget.Current.Preview.LockedBits.Scan0;
        } else {
            overlay = (byte*)(void*)background;
        }
        edgePixel = overlay;
        edgeOverlay = keyPixel;
        if (useMask == true) {
            maskPixel = (byte*)(void*)maskData.Scan0;
        }
        if (DimPercent > 0 && dimData != null) {
            dimPixel = (byte*)(void*)dimData.Scan0;
        }
        for (row = 0; (row < height); row++) {
            // The row's first pixel sets inKey before the column loop. A row that starts inside a
            // matched area therefore does not open a leading edge at column 0.
            dr = keyPixel[2] - pixel[2];
            dg = keyPixel[1] - pixel[1];
            db = (*keyPixel) - (*pixel);
            inKey = (dr * dr) + (dg * dg) + (db * db) < ColorTolerance;
            leadingEdge = false;
            trailingEdge = false;
            for (col = 0; (col < width); col++) {
                // Without a mask inMask stays true. With a mask, pixels outside it are left
                // untouched and their matchMap entries keep their earlier values.
                if (useMask == true) {
                    inMask = *maskPixel == 1;
                }
                if (inMask == true) {
                    dr = keyPixel[2] - pixel[2];
                    dg = keyPixel[1] - pixel[1];
                    db = (*keyPixel) - (*pixel);
                    // With no edge band each pixel is handled on its own. A match against the key,
                    // or failing that against the dim copy, replaces the pixel and marks matchMap.
                    if (BorderWidth == 0) {
                        if (((dr * dr) + (dg * dg) + (db * db)) < ColorTolerance) {
                            *pixel = *overlay;
                            pixel[1] = overlay[1];
                            pixel[2] = overlay[2];
                            matchMap[mapIndex] = 1;
                        } else if (DimPercent > 0 && dimData != null) {
                            dr = dimPixel[2] - pixel[2];
                            dg = dimPixel[1] - pixel[1];
                            db = (*dimPixel) - (*pixel);
                            if (((dr * dr) + (dg * dg) + (db * db)) < ColorTolerance) {
                                *pixel = *overlay;
                                pixel[1] = overlay[1];
                                pixel[2] = overlay[2];
                                matchMap[mapIndex] = 1;
                            } else {
                                matchMap[mapIndex] = 0;
                            }
                        } else {
                            matchMap[mapIndex] = 0;
                        }
                    } else {
                        // Border mode runs the same tests, but inKey carries the previous pixel's
                        // result so transitions can be detected.
                        if (((dr * dr) + (dg * dg) + (db * db)) < ColorTolerance) {
                            // Entering a matched run starts a leading edge only beyond column
                            // BorderWidth. The band reaches BorderWidth pixels back and would
                            // otherwise begin before the row. edgeStep -1 is raised to 0 on this
                            // same pixel below.
                            if (inKey == false) {
                                if (col > BorderWidth) {
                                    leadingEdge = true;
                                }
                                edgeStep = -1;
                                *pixel = *overlay;
                                pixel[1] = overlay[1];
                                pixel[2] = overlay[2];
                                matchMap[mapIndex] = 1;
                            } else {
                                *pixel = *overlay;
                                pixel[1] = overlay[1];
                                pixel[2] = overlay[2];
                                matchMap[mapIndex] = 1;
                            }
                            inKey = true;
                        } else if (DimPercent > 0 && dimData != null) {
                            dr = dimPixel[2] - pixel[2];
                            dg = dimPixel[1] - pixel[1];
                            db = (*dimPixel) - (*pixel);
                            if (((dr * dr) + (dg * dg) + (db * db)) < ColorTolerance) {
                                if (inKey == false) {
                                    if (col > BorderWidth) {
                                        leadingEdge = true;
                                    }
                                    edgeStep = -1;
                                    *pixel = *overlay;
                                    pixel[1] = overlay[1];
                                    pixel[2] = overlay[2];
                                    matchMap[mapIndex] = 1;
                                } else {
                                    *pixel = *overlay;
                                    pixel[1] = overlay[1];
                                    pixel[2] = overlay[2];
                                    matchMap[mapIndex] = 1;
                                }
                                inKey = true;
                            } else {
                                // Leaving a matched run arms the trailing edge, and the band
                                // starts at this first unmatched pixel.
                                if (inKey == true) {
                                    trailingEdge = true;
                                    edgeStep = -1;
                                }
                                inKey = false;
                                matchMap[mapIndex] = 0;
                            }
                        } else {
                            if (inKey == true) {
                                trailingEdge = true;
                                edgeStep = -1;
                            }
                            inKey = false;
                            matchMap[mapIndex] = 0;
                        }
                        // At step 0, on the first matched pixel, the leading band is set to the
                        // BorderWidth pixels just before it. The write waits until BorderWidth
                        // more matched pixels follow; if the run ends sooner, the trailing branch
                        // takes over and the leading band is dropped. Example with BorderWidth 2
                        // and a run starting at column 10: the band is columns 8 and 9. At column
                        // 12, column 9 gets the overlay and column 8 the average.
                        if (inKey == true) {
                            if (leadingEdge) {
                                edgeStep++;
                                if (edgeStep == 0) {
                                    edgePixel = pixel - borderBytes;
                                    edgeOverlay = overlay - borderBytes;
                                }
                                if (edgeStep == BorderWidth) {
                                    // Bytes 3 onward, covering every band pixel but the first,
                                    // come from the overlay, and then the first pixel is averaged.
                                    // Halving each side before adding keeps the sum within a byte
                                    // but loses low bits: 101 and 51 give 50+25=75.
                                    for (leadIndex = 3; (leadIndex < borderBytes); leadIndex++) {
                                        edgePixel[leadIndex] = edgeOverlay[leadIndex];
                                    }
                                    *edgePixel = (byte)((((*edgePixel) >> 1) + ((*edgeOverlay) >> 1)));
                                    edgePixel[1] = (byte)(((edgePixel[1] >> 1) + (edgeOverlay[1] >> 1)));
                                    edgePixel[2] = (byte)(((edgePixel[2] >> 1) + (edgeOverlay[2] >> 1)));
                                    // Marks the BorderWidth map entries ending at the current
                                    // column, so the gap pass treats them as matched. In the
                                    // example above these are columns 12 and 11.
                                    if (MergeGap > 0) {
                                        for (leadMark = col; leadMark > (col - BorderWidth); leadMark--) {
                                            matchMap[leadMark + (row * width)] = 1;
                                        }
                                    }
                                    leadingEdge = false;
                                }
                            }
                        } else if (trailingEdge) {
                            // Step 0 is the first unmatched pixel, which starts the trailing band.
                            // After BorderWidth further unmatched pixels, every band pixel but the
                            // last takes the overlay and the last is averaged. A new match before
                            // then bypasses this branch and the band is dropped. Example with
                            // BorderWidth 2 and a run ending before column 20: at column 22,
                            // column 20 gets the overlay, column 21 the average, and map entries
                            // 20 to 22 are set.
                            edgeStep++;
                            if (edgeStep == 0) {
                                edgePixel = pixel;
                                edgeOverlay = overlay;
                            } else if (edgeStep == BorderWidth) {
                                for (trailIndex = 0; (trailIndex < (borderBytes - 3)); trailIndex++) {
                                    edgePixel[trailIndex] = edgeOverlay[trailIndex];
                                }
                                edgePixel[lastByte] = (byte)(((edgePixel[lastByte] >> 1) + (edgeOverlay[lastByte] >> 1)));
                                edgePixel[secondLastByte] = (byte)(((edgePixel[secondLastByte] >> 1) + (edgeOverlay[secondLastByte] >> 1)));
                                edgePixel[thirdLastByte] = (byte)(((edgePixel[thirdLastByte] >> 1) + (edgeOverlay[thirdLastByte] >> 1)));
                                if (MergeGap > 0) {
                                    for (trailMark = (col - BorderWidth); trailMark <= col; trailMark++) {
                                        matchMap[trailMark + (row * width)] = 1;
                                    }
                                }
                                trailingEdge = false;
                            }
                        }
                    }
                }
                // Each pointer advances once per pixel whether or not the pixel was tested. This
                // keeps frame, overlay, key, dim copy and mask aligned on the same pixel.
                mapIndex++;
                pixel += 3;
                overlay += 3;
                keyPixel += 3;
                dimPixel += 3;
                maskPixel++;
            }
        }
        // The gap pass works from matchMap alone. It copies from the background argument directly,
        // not from the dirty preview chosen earlier.
        if (MergeGap > 0) {
            int rowBytes = width * 3;
            rowOffset = 0;
            pixel = (byte*)(void*)frame;
            overlay = (byte*)(void*)background;
            gapLength = 0;
            gapClosed = false;
            // Matches at or beyond column width-MergeGap-1 never open a gap. This keeps both the
            // scan and the fill inside the row, since the scan ends by column width-2.
            int scanLimit = width - MergeGap - 1;
            for (mergeRow = 0; (mergeRow < height); mergeRow++) {
                rowStart = mergeRow * width;
                for (mergeCol = 0; (mergeCol < scanLimit); mergeCol++) {
                    if (matchMap[mergeCol + rowStart] == 1) {
                        gapLength = 0;
                        gapClosed = false;
                        gapStart = mergeCol + 1;
                        // Counts unmatched pixels after a match until the next match, looking at
                        // most MergeGap columns ahead. gapClosed is true only when a match ends at
                        // least one unmatched pixel, so gaps of up to MergeGap-1 pixels get
                        // filled. With MergeGap 3, the row 1 0 0 1 has a gap of 2 closed at column
                        // 3, while 1 0 0 0 1 finds no match within 3 columns and stays open.
                        for (scanCol = gapStart; (scanCol < (gapStart + MergeGap)); scanCol++) {
                            if (matchMap[scanCol + rowStart] == 0) {
                                gapLength++;
                            } else {
                                if (gapLength > 0) {
                                    gapClosed = true;
                                } else {
                                    gapClosed = false;
                                }
                                break;
                            }
                        }
                        // The fill runs from gapStart through gapStart+gapLength inclusive, so it
                        // also recopies the closing matched pixel. Adding gapLength to mergeCol
                        // resumes the loop at that pixel, which can then open the next gap. From
                        // column 0 with a gap of 2, columns 1 to 3 are filled and scanning resumes
                        // at column 3.
                        if (gapClosed == true && gapLength <= MergeGap) {
                            offset = rowOffset + (gapStart * 3);
                            for (fillCol = gapStart; fillCol <= (gapStart + gapLength); fillCol++) {
                                matchMap[fillCol + rowStart] = 1;
                                pixel[offset] = overlay[offset];
                                offset++;
                                pixel[offset] = overlay[offset];
                                offset++;
                                pixel[offset] = overlay[offset];
                                offset++;
                            }
                            mergeCol += gapLength;
                        }
                    }
                }
                rowOffset += rowBytes;
            }
        }
    }

    /// <summary>
    /// Unmasked 24-bit dispatch using the reference and overlay fields. The fast path comes first,
    /// then the plain loop when border, merge and dimming are all zero, otherwise the merge loop.
    /// </summary>
    public static void ApplyBlend(System.IntPtr frame, int width, int height) {
        if (UseFastPath == true) {
            CopyFeatheredPixels(frame, sourceData.Scan0, overlayData.Scan0, width, height);
        } else if (BorderWidth == 0 && MergeGap == 0 && DimPercent == 0) {
            BlendMaskedPixels(frame, sourceData.Scan0, overlayData.Scan0, width, height);
        } else {
            BlendWithMerge(frame, sourceData.Scan0, overlayData.Scan0, width, height, false);
        }
    }

    /// <summary>
    /// Main per-frame dispatcher, with the same priority as ApplyBlend. It also chooses between
    /// masked and unmasked loops and between 3- and 4-byte pixels. useMask affects only the plain
    /// and merge cases, because the fast-path loops take no mask. The 32-bit merge case is written
    /// inline below.
    /// </summary>
    public static unsafe void RenderBlend(System.IntPtr frame, int width, int height, bool useMask, int bytesPerPixel) {
        if (UseFastPath == true) {
            if (bytesPerPixel == 3) {
                CopyFeatheredPixels(frame, sourceData.Scan0, overlayData.Scan0, width, height);
            } else {
                CopyWidePixels(frame, width, height);
            }
        } else if (BorderWidth == 0 && MergeGap == 0 && DimPercent == 0) {
            if (useMask) {
                if (bytesPerPixel == 3) {
                    BlendSourcePixels(frame, width, height);
                } else {
                    CopyMaskedPixels(frame, width, height);
                }
            } else {
                if (bytesPerPixel == 3) {
                    BlendMaskedPixels(frame, sourceData.Scan0, overlayData.Scan0, width, height);
                } else {
                    CopyNearPixels(frame, width, height);
                }
            }
        } else {
            if (bytesPerPixel == 3) {
                BlendWithMerge(frame, sourceData.Scan0, overlayData.Scan0, width, height, useMask);
            } else {
                // Inline 32-bit merge loop with the same two passes as BlendWithMerge, but matched
                // pixels take the whole 32-bit overlay word. The mask is bypassed when
                // ShouldShowOverlay is true, and the band offsets scale with bytesPerPixel.
                byte* pixel = (byte*)(void*)frame;
                byte* edgePixel;
                int pixelIndex, dr, dg, db, edgeStep, mapIndex, offset;
                byte* overlay, edgeOverlay;
                bool inKey;
                byte* keyPixel, dimPixel;
                int col;
                uint* overlayWords;
                int borderBytes, gapLength, mergeCol;
                uint* frameWords = (uint*)(void*)frame;
                keyPixel = (byte*)(void*)sourceData.Scan0;
                if (DisplayTarget.Current.IsDirty) {
                    overlay = (byte*)(void*)DisplayTarget.Current.Preview.LockedBits.Scan0;
                    overlayWords = (uint*)(void*)DisplayTarget.Current.Preview.LockedBits.Scan0;
                } else {
                    overlay = (byte*)(void*)overlayData.Scan0;
                    overlayWords = (uint*)(void*)overlayData.Scan0;
                }
                dimPixel = null;
                bool trailingEdge, leadingEdge;
                int row, leadIndex, trailIndex, gapStart, leadMark, trailMark, mergeRow, scanCol, fillCol, lastByte, secondLastByte, thirdLastByte, rowStart;
                bool inMask;
                int rowOffset;
                bool gapClosed;
                byte* maskPixel = null;
                edgePixel = overlay;
                edgeOverlay = keyPixel;
                edgeStep = -1;
                inKey = false;
                trailingEdge = false;
                leadingEdge = false;
                borderBytes = (BorderWidth * bytesPerPixel);
                // The three averaged offsets address B, G and R of the band's last pixel, skipping
                // its fourth byte. With BorderWidth 2 and 4 bytes per pixel, borderBytes is 8 and
                // the offsets are 6, 5 and 4.
                lastByte = borderBytes - bytesPerPixel + 2;
                secondLastByte = borderBytes - bytesPerPixel + 1;
                thirdLastByte = borderBytes - bytesPerPixel;
                mapIndex = 0;
                inMask = true;
                pixelIndex = 0;
                if (useMask == true) {
                    maskPixel = (byte*)(void*)maskData.Scan0;
                }
                if (DimPercent > 0 && dimData != null) {
                    // Exceptions while reading the dim copy are shown through Dialogs2.ShowMessage
                    // and the loop carries on. The per-pixel dim tests below do the same.
                    try {
                        dimPixel = (byte*)(void*)dimData.Scan0;
                    } catch (System.Exception ex) {
                        Dialogs2.ShowMessage(ex.Message, false, false, false);
                    }
                }
                // ShouldShowOverlay is read once per frame. When it is true and useMask is set,
                // every pixel is treated as inside the mask.
                bool showAll = DisplayTarget.Current.ShouldShowOverlay();
                for (row = 0; (row < height); row++) {
                    dr = keyPixel[2] - pixel[2];
                    dg = keyPixel[1] - pixel[1];
                    db = (*keyPixel) - (*pixel);
                    // As in BlendWithMerge, the row's first pixel seeds inKey so that a row
                    // starting inside a match does not open a leading edge.
                    inKey = ((dr * dr) + (dg * dg) + (db * db)) < ColorTolerance;
                    leadingEdge = false;
                    trailingEdge = false;
                    for (col = 0; (col < width); col++) {
                        if (useMask == true) {
                            if (showAll == true) {
                                inMask = true;
                            } else {
                                inMask = *maskPixel == 1;
                            }
                        }
                        if (inMask == true) {
                            dr = keyPixel[2] - pixel[2];
                            dg = keyPixel[1] - pixel[1];
                            db = (*keyPixel) - (*pixel);
                            if (BorderWidth == 0) {
                                if (((dr * dr) + (dg * dg) + (db * db)) < ColorTolerance) {
                                    frameWords[pixelIndex] = overlayWords[pixelIndex];
                                    matchMap[mapIndex] = 1;
                                } else if (DimPercent > 0 && dimData != null) {
                                    try {
                                        dr = dimPixel[2] - pixel[2];
                                        dg = dimPixel[1] - pixel[1];
                                        db = (*dimPixel) - (*pixel);
                                        if (((dr * dr) + (dg * dg) + (db * db)) < ColorTolerance) {
                                            frameWords[pixelIndex] = overlayWords[pixelIndex];
                                            matchMap[mapIndex] = 1;
                                        } else {
                                            matchMap[mapIndex] = 0;
                                        }
                                    } catch (System.Exception ex) {
                                        Dialogs2.ShowMessage(ex.Message, false, false, false);
                                    }
                                } else {
                                    matchMap[mapIndex] = 0;
                                }
                            } else {
                                if (((dr * dr) + (dg * dg) + (db * db)) < ColorTolerance) {
                                    if (inKey == false) {
                                        if (col > BorderWidth) {
                                            leadingEdge = true;
                                        }
                                        edgeStep = -1;
                                        frameWords[pixelIndex] = overlayWords[pixelIndex];
                                        matchMap[mapIndex] = 1;
                                    } else {
                                        frameWords[pixelIndex] = overlayWords[pixelIndex];
                                        matchMap[mapIndex] = 1;
                                    }
                                    inKey = true;
                                } else if (DimPercent > 0 && dimData != null) {
                                    try {
                                        dr = dimPixel[2] - pixel[2];
                                        dg = dimPixel[1] - pixel[1];
                                        db = (*dimPixel) - (*pixel);
                                        if (((dr * dr) + (dg * dg) + (db * db)) < ColorTolerance) {
                                            if (inKey == false) {
                                                if (col > BorderWidth) {
                                                    leadingEdge = true;
                                                }
                                                edgeStep = -1;
                                                frameWords[pixelIndex] = overlayWords[pixelIndex];
                                                matchMap[mapIndex] = 1;
                                            } else {
                                                frameWords[pixelIndex] = overlayWords[pixelIndex];
                                                matchMap[mapIndex] = 1;
                                            }
                                            inKey = true;
                                        } else {
                                            if (inKey == true) {
                                                trailingEdge = true;
                                                edgeStep = -1;
                                            }
                                            inKey = false;
                                            matchMap[mapIndex] = 0;
                                        }
                                    } catch (System.Exception ex) {
                                        Dialogs2.ShowMessage(ex.Message, false, false, false);
                                    }
                                } else {
                                    if (inKey == true) {
                                        trailingEdge = true;
                                        edgeStep = -1;
                                    }
                                    inKey = false;
                                    matchMap[mapIndex] = 0;
                                }
                                // Same leading and trailing band logic as BlendWithMerge, except
                                // that averaging adds before shifting. So 255 and 255 give 255,
                                // and 101 and 51 give 76.
                                if (inKey == true) {
                                    if (leadingEdge) {
                                        edgeStep++;
                                        if (edgeStep == 0) {
                                            edgePixel = pixel - borderBytes;
                                            edgeOverlay = overlay - borderBytes;
                                        }
                                        if (edgeStep == BorderWidth) {
                                            // The copy starts at byte 3 as in the 24-bit loop,
                                            // which includes the first pixel's fourth byte. That
                                            // pixel's first three bytes are then averaged.
                                            for (leadIndex = 3; (leadIndex < borderBytes); leadIndex++) {
                                                edgePixel[leadIndex] = edgeOverlay[leadIndex];
                                            }
                                            *edgePixel = (byte)((((*edgePixel) + (*edgeOverlay)) >> 1));
                                            edgePixel[1] = (byte)(((edgePixel[1] + edgeOverlay[1]) >> 1));
                                            edgePixel[2] = (byte)(((edgePixel[2] + edgeOverlay[2]) >> 1));
                                            if (MergeGap > 0) {
                                                for (leadMark = col; leadMark > (col - BorderWidth); leadMark--) {
                                                    matchMap[leadMark + (row * width)] = 1;
                                                }
                                            }
                                            leadingEdge = false;
                                        }
                                    }
                                } else if (trailingEdge) {
                                    edgeStep++;
                                    if (edgeStep == 0) {
                                        edgePixel = pixel;
                                        edgeOverlay = overlay;
                                    } else if (edgeStep == BorderWidth) {
                                        // Every band pixel but the last is copied in full, fourth
                                        // byte included. The last pixel keeps its fourth byte and
                                        // has B, G and R averaged.
                                        for (trailIndex = 0; (trailIndex < (borderBytes - bytesPerPixel)); trailIndex++) {
                                            edgePixel[trailIndex] = edgeOverlay[trailIndex];
                                        }
                                        edgePixel[lastByte] = (byte)(((edgePixel[lastByte] + edgeOverlay[lastByte]) >> 1));
                                        edgePixel[secondLastByte] = (byte)(((edgePixel[secondLastByte] + edgeOverlay[secondLastByte]) >> 1));
                                        edgePixel[thirdLastByte] = (byte)(((edgePixel[thirdLastByte] + edgeOverlay[thirdLastByte]) >> 1));
                                        if (MergeGap > 0) {
                                            for (trailMark = (col - BorderWidth); trailMark <= col; trailMark++) {
                                                matchMap[trailMark + (row * width)] = 1;
                                            }
                                        }
                                        trailingEdge = false;
                                    }
                                }
                            }
                        }

                        // Byte pointers advance by bytesPerPixel while pixelIndex indexes the word
                        // arrays, so both refer to the same pixel.
                        pixel += bytesPerPixel;
                        overlay += bytesPerPixel;
                        keyPixel += bytesPerPixel;
                        dimPixel += bytesPerPixel;
                        pixelIndex++;
                        mapIndex++;
                    }
                }
                // Gap pass identical to BlendWithMerge's, except that it reads overlayData and
                // steps bytesPerPixel per filled pixel.
                if (MergeGap > 0) {
                    int rowBytes = width * bytesPerPixel;
                    rowOffset = 0;
                    pixel = (byte*)(void*)frame;
                    overlay = (byte*)(void*)overlayData.Scan0;
                    gapLength = 0;
                    gapClosed = false;
                    int scanLimit = width - MergeGap - 1;
                    for (mergeRow = 0; (mergeRow < height); mergeRow++) {
                        rowStart = mergeRow * width;
                        for (mergeCol = 0; (mergeCol < scanLimit); mergeCol++) {
                            if (matchMap[mergeCol + rowStart] == 1) {
                                gapLength = 0;
                                gapClosed = false;
                                gapStart = mergeCol + 1;
                                for (scanCol = gapStart; (scanCol < (gapStart + MergeGap)); scanCol++) {
                                    if (matchMap[scanCol + rowStart] == 0) {
                                        gapLength++;
                                    } else {
                                        if (gapLength > 0) {
                                            gapClosed = true;
                                        } else {
                                            gapClosed = false;
                                        }
                                        break;
                                    }
                                }
                                if (gapClosed == true && gapLength <= MergeGap) {
                                    offset = rowOffset + (gapStart * bytesPerPixel);
                                    for (fillCol = gapStart; fillCol <= (gapStart + gapLength); fillCol++) {
                                        matchMap[fillCol + rowStart] = 1;
                                        pixel[offset] = overlay[offset];
                                        offset++;
                                        pixel[offset] = overlay[offset];
                                        offset++;
                                        pixel[offset] = overlay[offset];
                                        offset++;
                                        // After the three colour bytes the offset skips the rest
                                        // of the pixel, leaving the frame's fourth byte unchanged.
                                        offset += bytesPerPixel - 3;
                                    }
                                    mergeCol += gapLength;
                                }
                            }
                        }
                        rowOffset += rowBytes;
                    }
                }
            }
        }
    }
}
