/*
 * Holds the last reported value of each camera property for one device handle. Each value is read
 * through a parameterless method and written through a one-argument overload of the same name. The
 * Apply methods route an incoming numeric property id to a setter, each using its own table, so
 * the same id can mean different things in different methods. Ids a method does not list leave
 * every field unchanged. FindPictureProperty reads back the item lists that ApplyPictureProperty
 * stores, using the same ids.
 */
using System;

public sealed partial class CameraProperties : EventSource
{
    private IntPtr handle;
    private string name;
    private bool isEnabled;
    /// <summary>
    /// Most uint fields start at uint.MaxValue in the constructor; the focus-mode case in
    /// ApplyPropertyValue reads that value as not yet received.
    /// </summary>
    private uint battery;
    private uint iso;
    private uint aperture;
    private uint shutterSpeed;
    private uint exposureCompensation;
    private uint aeMode;
    private uint driveMode;
    private uint imageQuality;
    private uint whiteBalance;
    private uint colorTone;
    private uint zoom;
    private uint focus;
    /// <summary>
    /// The constructor does not set this, so it stays 0 until the first focus-mode value arrives
    /// through ApplyPropertyValue.
    /// </summary>
    private uint resolution;
    private uint focusMode;
    private uint meteringMode;
    private uint afMode;
    private NativeApi.EdsFocusInfo focusInfo;
    private uint timeout;
    private uint orientation;
    private NativeApi.EdsRect bounds;
    private uint tone;
    private bool canDownloadImage;
    private bool isLocked;
    private uint pressure;
    private uint temperature;
    private uint deviceId;
    private uint sharpness;
    private uint contrast;
    private uint saturation;
    /// <summary>
    /// Only ApplyByteProperty fills this, and it keeps the caller's array instance itself.
    /// </summary>
    private byte[] data;
    private int count;
    /// <summary>
    /// These item lists are stored by ApplyPictureProperty and returned by FindPictureProperty;
    /// until then they hold their default value.
    /// </summary>
    private NativeApi.ItemList picture;
    private NativeApi.ItemList thumbnail;
    private NativeApi.ItemList preview;
    private NativeApi.ItemList movie;
    private NativeApi.ItemList audio;
    private NativeApi.ItemList screen;
    private NativeApi.ItemList panel;
    private NativeApi.ItemList viewer;
    private NativeApi.ItemList monitor;
    private NativeApi.ItemList flash;
    private NativeApi.ItemList strobe;
    private NativeApi.ItemList remote;
    private NativeApi.ItemList sensor;
    /// <summary>
    /// Public, and no method here reads or sets it; callers assign it directly.
    /// </summary>
    public CameraState JobState;
    /// <summary>
    /// Read and written only through GetFocusPosition and SetFocusPosition; no Apply method changes
    /// it.
    /// </summary>
    private int focusPosition;

    /// <summary>
    /// Most numeric properties start at uint.MaxValue, the value ApplyPropertyValue checks for
    /// focus mode. Zoom starts at 0, Temperature at 1 and CanDownloadImage at true. Fields not set
    /// here, such as Resolution, Name, FocusInfo and the item lists, keep their type defaults.
    /// </summary>
    public CameraProperties(IntPtr cameraHandle)
    {
        Handle(cameraHandle);
        Battery(uint.MaxValue);
        Iso(uint.MaxValue);
        Aperture(uint.MaxValue);
        ShutterSpeed(uint.MaxValue);
        ExposureCompensation(uint.MaxValue);
        AeMode(uint.MaxValue);
        DriveMode(uint.MaxValue);
        ImageQuality(uint.MaxValue);
        WhiteBalance(uint.MaxValue);
        ColorTone(uint.MaxValue);
        Focus(uint.MaxValue);
        FocusMode(uint.MaxValue);
        MeteringMode(uint.MaxValue);
        AfMode(uint.MaxValue);
        Timeout(uint.MaxValue);
        Orientation(uint.MaxValue);
        Tone(uint.MaxValue);
        Zoom(0u);
        CanDownloadImage(true);
        Pressure(uint.MaxValue);
        Temperature(1u);
        DeviceId(uint.MaxValue);
        Sharpness(uint.MaxValue);
        Contrast(uint.MaxValue);
        Saturation(uint.MaxValue);
    }

    /// <summary>
    /// Each property is a pair of overloads: with no argument it returns the field, and with a
    /// value it replaces the field, with no checks.
    /// </summary>
    public IntPtr Handle()
    {
        return handle;
    }

    public void Handle(IntPtr value)
    {
        handle = value;
    }

    public string Name()
    {
        return name;
    }

    public void Name(string value)
    {
        name = value;
    }

    public bool IsEnabled()
    {
        return isEnabled;
    }

    public void IsEnabled(bool value)
    {
        isEnabled = value;
    }

    public uint Battery()
    {
        return battery;
    }

    public void Battery(uint value)
    {
        battery = value;
    }

    public uint Iso()
    {
        return iso;
    }

    public void Iso(uint value)
    {
        iso = value;
    }

    public uint Aperture()
    {
        return aperture;
    }

    public void Aperture(uint value)
    {
        aperture = value;
    }

    public uint ShutterSpeed()
    {
        return shutterSpeed;
    }

    public void ShutterSpeed(uint value)
    {
        shutterSpeed = value;
    }

    public uint ExposureCompensation()
    {
        return exposureCompensation;
    }

    public void ExposureCompensation(uint value)
    {
        exposureCompensation = value;
    }

    public uint AeMode()
    {
        return aeMode;
    }

    public void AeMode(uint value)
    {
        aeMode = value;
    }

    public uint DriveMode()
    {
        return driveMode;
    }

    public void DriveMode(uint value)
    {
        driveMode = value;
    }

    public uint ImageQuality()
    {
        return imageQuality;
    }

    public void ImageQuality(uint value)
    {
        imageQuality = value;
    }

    public uint WhiteBalance()
    {
        return whiteBalance;
    }

    public void WhiteBalance(uint value)
    {
        whiteBalance = value;
    }

    public uint ColorTone()
    {
        return colorTone;
    }

    public void ColorTone(uint value)
    {
        colorTone = value;
    }

    public uint Zoom()
    {
        return zoom;
    }

    public void Zoom(uint value)
    {
        zoom = value;
    }

    public uint Focus()
    {
        return focus;
    }

    public void Focus(uint value)
    {
        focus = value;
    }

    public uint Resolution()
    {
        return resolution;
    }

    public void Resolution(uint value)
    {
        resolution = value;
    }

    public uint FocusMode()
    {
        return focusMode;
    }

    public void FocusMode(uint value)
    {
        focusMode = value;
    }

    public uint MeteringMode()
    {
        return meteringMode;
    }

    public void MeteringMode(uint value)
    {
        meteringMode = value;
    }

    public uint AfMode()
    {
        return afMode;
    }

    public void AfMode(uint value)
    {
        afMode = value;
    }

    public NativeApi.EdsFocusInfo FocusInfo()
    {
        return focusInfo;
    }

    public void FocusInfo(NativeApi.EdsFocusInfo value)
    {
        focusInfo = value;
    }

    public uint Timeout()
    {
        return timeout;
    }

    public void Timeout(uint value)
    {
        timeout = value;
    }

    public uint Orientation()
    {
        return orientation;
    }

    public void Orientation(uint value)
    {
        orientation = value;
    }

    public NativeApi.EdsRect Bounds()
    {
        return bounds;
    }

    public void Bounds(NativeApi.EdsRect value)
    {
        bounds = value;
    }

    public uint Tone()
    {
        return tone;
    }

    public void Tone(uint value)
    {
        tone = value;
    }

    public bool CanDownloadImage()
    {
        return canDownloadImage;
    }

    public void CanDownloadImage(bool value)
    {
        canDownloadImage = value;
    }

    public bool IsLocked()
    {
        return isLocked;
    }

    public void IsLocked(bool value)
    {
        isLocked = value;
    }

    public uint Pressure()
    {
        return pressure;
    }

    public void Pressure(uint value)
    {
        pressure = value;
    }

    public uint Temperature()
    {
        return temperature;
    }

    public void Temperature(uint value)
    {
        temperature = value;
    }

    public uint DeviceId()
    {
        return deviceId;
    }

    public void DeviceId(uint value)
    {
        deviceId = value;
    }

    public uint Sharpness()
    {
        return sharpness;
    }

    public void Sharpness(uint value)
    {
        sharpness = value;
    }

    public uint Contrast()
    {
        return contrast;
    }

    public void Contrast(uint value)
    {
        contrast = value;
    }

    public uint Saturation()
    {
        return saturation;
    }

    public void Saturation(uint value)
    {
        saturation = value;
    }

    /// <summary>
    /// Returns the same array instance that was stored, so a caller that changes it changes what
    /// later readers see.
    /// </summary>
    public byte[] Data()
    {
        return data;
    }

    public void Data(byte[] value)
    {
        data = value;
    }

    public int Count()
    {
        return count;
    }

    public void Count(int value)
    {
        count = value;
    }

    public NativeApi.ItemList Picture()
    {
        return picture;
    }

    public void Picture(NativeApi.ItemList value)
    {
        picture = value;
    }

    public NativeApi.ItemList Thumbnail()
    {
        return thumbnail;
    }

    public void Thumbnail(NativeApi.ItemList value)
    {
        thumbnail = value;
    }

    public NativeApi.ItemList Preview()
    {
        return preview;
    }

    public void Preview(NativeApi.ItemList value)
    {
        preview = value;
    }

    public NativeApi.ItemList Movie()
    {
        return movie;
    }

    public void Movie(NativeApi.ItemList value)
    {
        movie = value;
    }

    public NativeApi.ItemList Audio()
    {
        return audio;
    }

    public void Audio(NativeApi.ItemList value)
    {
        audio = value;
    }

    public NativeApi.ItemList Screen()
    {
        return screen;
    }

    public void Screen(NativeApi.ItemList value)
    {
        screen = value;
    }

    public NativeApi.ItemList Panel()
    {
        return panel;
    }

    public void Panel(NativeApi.ItemList value)
    {
        panel = value;
    }

    public NativeApi.ItemList Viewer()
    {
        return viewer;
    }

    public void Viewer(NativeApi.ItemList value)
    {
        viewer = value;
    }

    public NativeApi.ItemList Monitor()
    {
        return monitor;
    }

    public void Monitor(NativeApi.ItemList value)
    {
        monitor = value;
    }

    public NativeApi.ItemList Flash()
    {
        return flash;
    }

    public void Flash(NativeApi.ItemList value)
    {
        flash = value;
    }

    public NativeApi.ItemList Strobe()
    {
        return strobe;
    }

    public void Strobe(NativeApi.ItemList value)
    {
        strobe = value;
    }

    public NativeApi.ItemList Remote()
    {
        return remote;
    }

    public void Remote(NativeApi.ItemList value)
    {
        remote = value;
    }

    public NativeApi.ItemList Sensor()
    {
        return sensor;
    }

    public void Sensor(NativeApi.ItemList value)
    {
        sensor = value;
    }

    /// <summary>
    /// Routes numeric property values to their setters; for example, id 1028 with value 5 sets Iso
    /// to 5. Ids without a case fall out of the switch and change nothing.
    /// </summary>
    public void ApplyPropertyValue(uint propertyId, uint value)
    {
        switch (propertyId)
        {
            case 1078:
                Battery(value);
                return;
            case 1028:
                Iso(value);
                return;
            case 1025:
                Aperture(value);
                return;
            case 1030:
                AeMode(value);
                return;
            case 1029:
                ExposureCompensation(value);
                return;
            case 1026:
                DriveMode(value);
                return;
            case 1027:
                ImageQuality(value);
                return;
            case 1031:
                WhiteBalance(value);
                return;
            case 256:
                ColorTone(value);
                return;
            case 1281:
                Focus(value);
                return;
            case 1280:
                // The first focus-mode value, which arrives while FocusMode still holds its
                // starting uint.MaxValue, is also copied into Resolution. Later values update
                // FocusMode only, so values 3 and then 7 leave Resolution at 3 and FocusMode at 7.
                if (FocusMode() == uint.MaxValue)
                {
                    Resolution(value);
                }
                FocusMode(value);
                return;
            case 1284:
                MeteringMode(value);
                return;
            case 1294:
                AfMode(value);
                return;
            case 1034:
                Zoom(value);
                return;
            case 1536:
                Orientation(value);
                return;
            case 1537:
                Tone(value);
                return;
            case 16778261:
                Pressure(value);
                return;
            case 16778274:
                Sharpness(value);
                return;
            case 16778296:
                Contrast(value);
                return;
            case 16778273:
                Saturation(value);
                return;
            // These four ids are matched but store nothing, just like ids with no case.
            case 1032:
            case 1033:
            case 1282:
            case 1283:
                return;
        }
    }

    /// <summary>
    /// Only two ids take effect here: 8 sets Timeout and 262 sets ShutterSpeed. Any other id
    /// returns without a change.
    /// </summary>
    public void ApplyCodeValue(uint propertyId, uint value)
    {
        if (propertyId != 8u)
        {
            if (propertyId == 262u)
            {
                ShutterSpeed(value);
                return;
            }
        }
        else
        {
            Timeout(value);
        }
    }

    /// <summary>
    /// For id 2 the string becomes Name. IsEnabled is set true only when the string contains the
    /// text returned by StringResolver.LookupString, and each new name recomputes it. value must
    /// not be null, because Contains is called on it.
    /// </summary>
    public void ApplyStringProperty(uint propertyId, string value)
    {
        if (propertyId == 2u)
        {
            Name(value);
            IsEnabled(value.Contains(StringResolver.LookupString(1204568002)));
        }
    }

    /// <summary>
    /// Id 260 stores the focus info structure; other ids are ignored.
    /// </summary>
    public void ApplyFocusInfo(uint propertyId, NativeApi.EdsFocusInfo value)
    {
        if (propertyId == 260u)
        {
            FocusInfo(value);
        }
    }

    /// <summary>
    /// Id 16778275 reads DeviceId from the first four bytes in the machine's byte order, so the
    /// array needs at least four bytes or BitConverter throws. Id 16778502 keeps the array itself
    /// as Data.
    /// </summary>
    public void ApplyByteProperty(uint propertyId, byte[] value)
    {
        switch (propertyId)
        {
            case 16778275:
                DeviceId(BitConverter.ToUInt32(value, 0));
                return;
            case 16778502:
                Data(value);
                return;
        }
    }

    /// <summary>
    /// Only id 1345 updates Bounds, which Position later reads.
    /// </summary>
    public void ApplyBounds(uint propertyId, NativeApi.EdsRect value)
    {
        if (propertyId == 1345u)
        {
            Bounds(value);
        }
    }

    /// <summary>
    /// Reuses many ids from ApplyPropertyValue but maps them to item lists instead; for example,
    /// 1078 stores Picture here while it sets Battery there. The ref parameter is only read.
    /// </summary>
    public void ApplyPictureProperty(uint propertyId, ref NativeApi.ItemList value)
    {
        switch (propertyId)
        {
            case 1078:
                Picture(value);
                return;
            case 1025:
                Thumbnail(value);
                return;
            case 262:
                Preview(value);
                return;
            case 1030:
                Audio(value);
                return;
            case 1029:
                Movie(value);
                return;
            case 1026:
                Screen(value);
                return;
            case 1027:
                Panel(value);
                return;
            case 1031:
                Viewer(value);
                return;
            case 256:
                Monitor(value);
                return;
            case 1294:
                Flash(value);
                return;
            case 1536:
                Strobe(value);
                return;
            case 1537:
                Remote(value);
                return;
            case 16778275:
                Sensor(value);
                return;
            // Matched but stores nothing. FindPictureProperty has no case for this id either, so
            // it returns the default list.
            case 1028:
                return;
        }
    }

    /// <summary>
    /// Mirrors the cases in ApplyPictureProperty. Any id without a case, including 1028, returns
    /// default(NativeApi.ItemList), so an id added to one switch needs adding to the other.
    /// </summary>
    public NativeApi.ItemList FindPictureProperty(uint propertyId)
    {
        NativeApi.ItemList result = default(NativeApi.ItemList);
        switch (propertyId)
        {
            case 1078:
                result = Picture();
                break;
            case 1025:
                result = Thumbnail();
                break;
            case 262:
                result = Preview();
                break;
            case 1030:
                result = Audio();
                break;
            case 1029:
                result = Movie();
                break;
            case 1026:
                result = Screen();
                break;
            case 1027:
                result = Panel();
                break;
            case 1031:
                result = Viewer();
                break;
            case 256:
                result = Monitor();
                break;
            case 1294:
                result = Flash();
                break;
            case 1536:
                result = Strobe();
                break;
            case 1537:
                result = Remote();
                break;
            // 16778275 returns Sensor here, yet in ApplyByteProperty the same id sets DeviceId; it
            // is another id whose meaning depends on the method.
            case 16778275:
                result = Sensor();
                break;
        }
        return result;
    }

    /// <summary>
    /// Separate from Focus and FocusInfo; only SetFocusPosition changes it.
    /// </summary>
    public int GetFocusPosition()
    {
        return focusPosition;
    }

    public void SetFocusPosition(int value)
    {
        focusPosition = value;
    }

    /// <summary>
    /// Copies only x and y from Bounds into a new point. Before ApplyBounds runs, these come from
    /// the default rectangle.
    /// </summary>
    public NativeApi.EdsPoint Position()
    {
        NativeApi.EdsPoint point = new NativeApi.EdsPoint();
        point.x = Bounds().x;
        point.y = Bounds().y;
        return point;
    }

    // What a long card job (download, delete) is doing; the progress dialog's cancel sets ShuttingDown.
    public enum CameraState
    {
        None,
        Downloading,
        Deleting,
        ShuttingDown
    }
}
