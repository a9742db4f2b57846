/*
 * Reads a device's date-time, time-zone and summer-time properties through NativeApi, using a
 * handle taken from the CommandDispatcher. It shows the date-time shifted into local time in an
 * editable text box, and when OK is clicked it writes back only the values that changed. The
 * constructor must run InitializeComponent before it fills the combo box and the text box, and it
 * fills shownZones in step with the combo items so that a selected index maps back to a raw zone
 * value. While the dialog is open, the zone and summer-time handlers shift the displayed text by
 * the change in offset, and the OK handler subtracts the final offset again before it stores the
 * time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public sealed class DateTimeEditForm : Form
{
    #region Fields

    /// <summary>
    /// Property IDs passed to NativeApi GetPropertyData, SetPropertyData and GetPropertyDesc for
    /// the date-time, zone and summer-time values.
    /// </summary>
    private const uint PropDateTime = 0x01000016;
    private const uint PropTimeZone = 0x01000017;
    private const uint PropSummerTime = 0x01000018;

    private readonly CommandDispatcher camera;
    private readonly string originalText;
    /// <summary>
    /// Last text accepted by OnDateTimeLeave; it is put back into the box when new input fails to
    /// parse or its year is out of range.
    /// </summary>
    private string lastValidText;
    /// <summary>
    /// Raw zone value: its upper 16 bits are the key into ZoneNames, and its lower 16 bits, cast to
    /// short, are used as a minute offset.
    /// </summary>
    private uint timeZone;
    /// <summary>
    /// Zone whose offset is currently included in the displayed text, so OnTimeZoneCommitted can
    /// remove the old offset before it adds the new one.
    /// </summary>
    private uint shownTimeZone;
    private readonly bool originalDst;
    /// <summary>
    /// Summer-time state that the displayed text currently reflects, so OnSummerTimeChanged shifts
    /// the time by an hour only on a real change.
    /// </summary>
    private bool shownDst;
    private readonly IntPtr cameraRef = IntPtr.Zero;
    private NativeApi.ItemList timeZoneList;
    /// <summary>
    /// Raw zone values in the same order as the comboTimeZone items, so SelectedIndex indexes this
    /// list directly.
    /// </summary>
    private readonly List<uint> shownZones = new List<uint>();
    private IContainer components;
    /// <summary>
    /// Display names keyed by the upper 16 bits of a zone value; any entry whose name equals the
    /// 0xFFFFFFFF entry's name is left out of the combo list.
    /// </summary>
    protected Dictionary<uint, string> ZoneNames = new Dictionary<uint, string>();
    private Label labelDateTime;
    private ComboBox comboTimeZone;
    private CheckBox checkSummerTime;
    private GroupBox groupTimeZone;
    private Button buttonOk;
    private Button buttonCancel;
    private TextBox textDateTime;

    #endregion

    #region Constructors and Destructors

    public DateTimeEditForm(ref CommandDispatcher camera)
    {
        this.ZoneNames.Add(0, StringResolver.LookupString(1204567283));
        this.ZoneNames.Add(1, StringResolver.LookupString(1204567294));
        this.ZoneNames.Add(2, StringResolver.LookupString(1204567252));
        this.ZoneNames.Add(3, StringResolver.LookupString(1204567077));
        this.ZoneNames.Add(4, StringResolver.LookupString(1204567099));
        this.ZoneNames.Add(5, StringResolver.LookupString(1204567048));
        this.ZoneNames.Add(6, StringResolver.LookupString(1204567063));
        this.ZoneNames.Add(7, StringResolver.LookupString(1204567139));
        this.ZoneNames.Add(8, StringResolver.LookupString(1204567155));
        this.ZoneNames.Add(9, StringResolver.LookupString(1204567105));
        this.ZoneNames.Add(10, StringResolver.LookupString(1204567118));
        this.ZoneNames.Add(11, StringResolver.LookupString(1204567130));
        this.ZoneNames.Add(12, StringResolver.LookupString(1204564906));
        this.ZoneNames.Add(13, StringResolver.LookupString(1204564918));
        this.ZoneNames.Add(14, StringResolver.LookupString(1204564868));
        this.ZoneNames.Add(15, StringResolver.LookupString(1204564880));
        this.ZoneNames.Add(16, StringResolver.LookupString(1204564892));
        this.ZoneNames.Add(17, StringResolver.LookupString(1204564969));
        this.ZoneNames.Add(18, StringResolver.LookupString(1204564982));
        this.ZoneNames.Add(19, StringResolver.LookupString(1204564930));
        this.ZoneNames.Add(20, StringResolver.LookupString(1204564942));
        this.ZoneNames.Add(21, StringResolver.LookupString(1204564955));
        this.ZoneNames.Add(22, StringResolver.LookupString(1204564776));
        this.ZoneNames.Add(23, StringResolver.LookupString(1204564791));
        this.ZoneNames.Add(24, StringResolver.LookupString(1204564743));
        this.ZoneNames.Add(25, StringResolver.LookupString(1204564762));
        this.ZoneNames.Add(26, StringResolver.LookupString(1204564841));
        this.ZoneNames.Add(27, StringResolver.LookupString(1204564855));
        this.ZoneNames.Add(28, StringResolver.LookupString(1204564806));
        this.ZoneNames.Add(29, StringResolver.LookupString(1204564820));
        this.ZoneNames.Add(30, StringResolver.LookupString(1204564641));
        this.ZoneNames.Add(31, StringResolver.LookupString(1204564659));
        this.ZoneNames.Add(32, StringResolver.LookupString(1204564611));
        this.ZoneNames.Add(33, StringResolver.LookupString(1204564626));
        this.ZoneNames.Add(34, StringResolver.LookupString(1204564638));
        this.ZoneNames.Add(35, StringResolver.LookupString(1204564715));
        this.ZoneNames.Add(256, StringResolver.LookupString(1204564728));
        this.ZoneNames.Add(0xFFFFFFFF, StringResolver.LookupString(1204566456));
        this.camera = camera;
        this.cameraRef = this.camera.GetContext().Handle();

        // The controls must exist before the combo box, check box and text box are filled below.
        this.InitializeComponent();

        NativeApi.EdsTime tempTime;
        // The device time is read as stored; the zone and summer-time offsets are added further
        // down for display.
        NativeApi.GetPropertyData(this.cameraRef, PropDateTime, 0, out tempTime);

        NativeApi.GetPropertyData(this.cameraRef, PropTimeZone, 0, out this.timeZone);

        this.timeZoneList = new NativeApi.ItemList();
        NativeApi.GetPropertyDesc(this.cameraRef, PropTimeZone, out this.timeZoneList);
        this.comboTimeZone.Items.Clear();
        int i;
        for (i = 0; i < this.timeZoneList.Count; i++) {
            string tValue;
            // A combo index differs from i whenever an entry is skipped, hence the parallel
            // shownZones list. If the device's zone is not among the shown entries, nothing is
            // selected and shownTimeZone stays 0.
            if (this.ZoneNames.TryGetValue((uint) (this.timeZoneList.Values[i] >> 16), out tValue))
            {
                if (!tValue.Equals(StringResolver.LookupString(1204566456)))
                {
                    this.comboTimeZone.Items.Add(tValue);
                    this.shownZones.Add((uint) this.timeZoneList.Values[i]);
                    if ((long) this.timeZone == this.timeZoneList.Values[i])
                    {
                        this.comboTimeZone.SelectedIndex = this.comboTimeZone.Items.Count - 1;
                        this.timeZone = (uint) this.timeZoneList.Values[i];
                        this.shownTimeZone = this.timeZone;
                    }
                }
            }
        }

        uint dst;
        NativeApi.GetPropertyData(this.cameraRef, PropSummerTime, 0, out dst);
        // Only the value 1 checks the box. Setting Checked raises CheckedChanged while the text
        // box is still empty, so OnSummerTimeChanged finds nothing to parse and only records the
        // state.
        if (dst == 1)
        {
            this.checkSummerTime.Checked = true;
        }
        
        this.originalDst = this.checkSummerTime.Checked;
        this.shownDst = this.originalDst;

        DateTime temp1 = this.ToDateTime(tempTime);
        // Example: if the zone's low 16 bits are 540 and summer time is on, the offset is 1 h +
        // 540 min = 10 h, so a stored 01:00 is shown as 11:00.
        short sec = (short) this.timeZone;
        TimeSpan offset = new TimeSpan(0, Convert.ToInt32(this.checkSummerTime.Checked), sec, 0);
        temp1 = temp1.Add(offset);
        tempTime = this.ToEdsTime(temp1);
        // originalText is the baseline that OnOkClick compares against to decide whether the time
        // must be written.
        this.originalText = this.FormatTime(tempTime);
        this.lastValidText = this.originalText;
        this.textDateTime.Text = this.originalText;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Runs before the dialog closes with OK, because buttonOk carries DialogResult.OK.
    /// </summary>
    private void OnOkClick(object sender, EventArgs e)
    {
        int index = this.comboTimeZone.SelectedIndex;
        // With no selection (index -1), the device's own zone is kept.
        uint tz = index >= 0 ? this.shownZones[index] : this.timeZone;
        if (this.timeZone != tz)
        {
            NativeApi.SetPropertyData(this.cameraRef, PropTimeZone, 0, 4, tz);
        }

        this.timeZone = tz;

        string temp = this.textDateTime.Text;
        // Unchanged text skips parsing and writing, so the time is sent only after the user edits
        // it or a zone or summer-time change shifts it.
        if (this.originalText != temp)
        {
            System.Globalization.DateTimeStyles style = System.Globalization.DateTimeStyles.None;
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(StringResolver.LookupString(1204564674));
            DateTime dValue;
            if (DateTime.TryParseExact(temp, StringResolver.LookupString(1204564686), culture, style, out dValue))
            {
                // Reverses the display shift: with a shown 11:00 and an offset of 10 h, the device
                // receives 01:00.
                short sec = (short) this.timeZone;
                TimeSpan offset = new TimeSpan(0, Convert.ToInt32(this.checkSummerTime.Checked), sec, 0);
                dValue = dValue.Subtract(offset);
                NativeApi.EdsTime tempTime = this.ToEdsTime(dValue);
                NativeApi.SetPropertyData(this.cameraRef, PropDateTime, 0, Marshal.SizeOf(typeof (NativeApi.EdsTime)), tempTime);
            }
            else
            {
                MessageBox.Show(StringResolver.LookupString(1204564517));
                // Setting None keeps the form open after the failed parse.
                this.DialogResult = DialogResult.None;
            }
        }
        
        // Summer time is written as 1 or 0, and only when it differs from the value read at load.
        if (this.originalDst != this.checkSummerTime.Checked)
        {
            NativeApi.SetPropertyData(this.cameraRef, PropSummerTime, 0, 4, Convert.ToUInt32(this.checkSummerTime.Checked));
        }
    }

    /// <summary>
    /// Validates the text when focus leaves the box, using the same culture and format strings as
    /// OnOkClick.
    /// </summary>
    private void OnDateTimeLeave(object sender, EventArgs e)
    {
        System.Globalization.DateTimeStyles style = System.Globalization.DateTimeStyles.None;
        System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(StringResolver.LookupString(1204564674));
        string format = StringResolver.LookupString(1204564686);
        string nValue = this.textDateTime.Text;
        if (this.lastValidText != nValue)
        {
            DateTime dValue;
            if (!DateTime.TryParseExact(nValue, format, culture, style, out dValue))
            {
                MessageBox.Show(StringResolver.LookupString(1204564517));
                this.textDateTime.Text = this.lastValidText;
                return;
            }

            // Parsing has succeeded here, so the first four characters are read as the year; 2019
            // through 2050 inclusive are accepted.
            int iValue = int.Parse(nValue.Substring(0, 4));
            if (!this.IsInRange(iValue, 2019, 2050))
            {
                MessageBox.Show(StringResolver.LookupString(1204564499));
                this.textDateTime.Text = this.lastValidText;
            }

            // After a range failure the text was already restored, so this stores the old value
            // again; otherwise it accepts the new text.
            this.lastValidText = this.textDateTime.Text;
        }
    }

    /// <summary>
    /// Raised only by user selection, so setting SelectedIndex in the constructor does not run it.
    /// </summary>
    private void OnTimeZoneCommitted(object sender, EventArgs e)
    {
        int index = this.comboTimeZone.SelectedIndex;
        uint tz = this.shownZones[index];
        
        if (this.shownTimeZone != tz)
        {
            DateTime dv;
            // Swaps offsets: for example, going from 540 to 480 minutes turns a shown 11:00 into
            // 10:00. The summer-time hour is left as it is.
            if (DateTime.TryParse(this.textDateTime.Text, out dv))
            {
                short value = (short) this.shownTimeZone;
                TimeSpan bv = new TimeSpan(0, 0, value, 0);
                dv = dv.Subtract(bv);
                value = (short) tz;
                bv = new TimeSpan(0, 0, value, 0);
                dv = dv.Add(bv);
                this.textDateTime.Text = this.FormatTime(this.ToEdsTime(dv));
            }
        }
        
        // Recorded even when the text could not be parsed.
        this.shownTimeZone = tz;
    }

    /// <summary>
    /// Adds an hour when the box becomes checked and removes one when it is cleared, so the text
    /// keeps showing local time.
    /// </summary>
    private void OnSummerTimeChanged(object sender, EventArgs e)
    {
        DateTime dv;
        if (this.shownDst != this.checkSummerTime.Checked)
        {
            if (DateTime.TryParse(this.textDateTime.Text, out dv))
            {
                TimeSpan bv = new TimeSpan(0, 1, 0, 0);
                if (!this.checkSummerTime.Checked)
                {
                    bv = new TimeSpan(0, -1, 0, 0);
                }

                dv = dv.Add(bv);
                this.textDateTime.Text = this.FormatTime(this.ToEdsTime(dv));
            }
        }

        this.shownDst = this.checkSummerTime.Checked;
    }

    /// <summary>
    /// Copies the fields one to one; the DateTime constructor throws if any field is out of range.
    /// </summary>
    private DateTime ToDateTime(NativeApi.EdsTime vValue)
    {
        return
            new DateTime(
                vValue.Year, vValue.Month, vValue.Day,
                vValue.Hour, vValue.Minute, vValue.Second, vValue.Milliseconds);
    }

    /// <summary>
    /// Inverse of ToDateTime, so offsets can be applied with DateTime arithmetic, which carries
    /// across day and month boundaries.
    /// </summary>
    private NativeApi.EdsTime ToEdsTime(DateTime vValue)
    {
        NativeApi.EdsTime nValue;
        nValue.Year = vValue.Year;
        nValue.Month = vValue.Month;
        nValue.Day = vValue.Day;
        nValue.Hour = vValue.Hour;
        nValue.Minute = vValue.Minute;
        nValue.Second = vValue.Second;
        nValue.Milliseconds = vValue.Millisecond;
        return nValue;
    }

    /// <summary>
    /// Builds the text from year, month, day, hour and minute, with separators and number formats
    /// from StringResolver. Seconds and milliseconds are dropped, so a round trip through the text
    /// truncates them.
    /// </summary>
    private string FormatTime(NativeApi.EdsTime vValue)
    {
        return
            vValue.Year.ToString(StringResolver.LookupString(1204564604)) +
            StringResolver.LookupString(1204564549) + vValue.Month.ToString(StringResolver.LookupString(1204564557)) +
            StringResolver.LookupString(1204564549) + vValue.Day.ToString(StringResolver.LookupString(1204564557)) +
            StringResolver.LookupString(1204564566) + vValue.Hour.ToString(StringResolver.LookupString(1204564557)) +
            StringResolver.LookupString(1204564574) + vValue.Minute.ToString(StringResolver.LookupString(1204564557));
    }

    /// <summary>
    /// Both bounds are inclusive.
    /// </summary>
    private bool IsInRange(int nValue, int pValue, int eValue)
    {
        return (pValue <= nValue && nValue <= eValue);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Wires SelectionChangeCommitted, CheckedChanged, Click and Leave to the handlers above, and
    /// gives the OK and Cancel buttons dialog results so that either one closes the form.
    /// </summary>
    private void InitializeComponent()
    {
        this.labelDateTime = new Label();
        this.comboTimeZone = new ComboBox();
        this.checkSummerTime = new CheckBox();
        this.groupTimeZone = new GroupBox();
        this.buttonOk = new Button();
        this.buttonCancel = new Button();
        this.textDateTime = new TextBox();
        this.groupTimeZone.SuspendLayout();
        this.SuspendLayout();
        this.labelDateTime.AutoSize = true;
        this.labelDateTime.Location = new System.Drawing.Point(12, 9);
        this.labelDateTime.Name = StringResolver.LookupString(1204567638);
        this.labelDateTime.Size = new System.Drawing.Size(198, 12);
        this.labelDateTime.TabIndex = 0;
        this.labelDateTime.Text = StringResolver.LookupString(1204564390);
        this.comboTimeZone.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboTimeZone.FormattingEnabled = true;
        this.comboTimeZone.Location = new System.Drawing.Point(6, 18);
        this.comboTimeZone.Name = StringResolver.LookupString(1204567622);
        this.comboTimeZone.Size = new System.Drawing.Size(209, 20);
        this.comboTimeZone.TabIndex = 5;
        this.comboTimeZone.SelectionChangeCommitted += new System.EventHandler(this.OnTimeZoneCommitted);
        this.checkSummerTime.AutoSize = true;
        this.checkSummerTime.Location = new System.Drawing.Point(221, 22);
        this.checkSummerTime.Name = StringResolver.LookupString(1204564370);
        this.checkSummerTime.Size = new System.Drawing.Size(133, 16);
        this.checkSummerTime.TabIndex = 6;
        this.checkSummerTime.Text = StringResolver.LookupString(1204564450);
        this.checkSummerTime.UseVisualStyleBackColor = true;
        this.checkSummerTime.CheckedChanged += new System.EventHandler(this.OnSummerTimeChanged);
        this.groupTimeZone.Controls.Add(this.comboTimeZone);
        this.groupTimeZone.Controls.Add(this.checkSummerTime);
        this.groupTimeZone.Location = new System.Drawing.Point(12, 59);
        this.groupTimeZone.Name = StringResolver.LookupString(1204567429);
        this.groupTimeZone.Size = new System.Drawing.Size(360, 59);
        this.groupTimeZone.TabIndex = 7;
        this.groupTimeZone.TabStop = false;
        this.groupTimeZone.Text = StringResolver.LookupString(1204564477);
        this.buttonOk.DialogResult = DialogResult.OK;
        this.buttonOk.Location = new System.Drawing.Point(216, 127);
        this.buttonOk.Name = StringResolver.LookupString(1204567612);
        this.buttonOk.Size = new System.Drawing.Size(75, 23);
        this.buttonOk.TabIndex = 8;
        this.buttonOk.Text = StringResolver.LookupString(1204564432);
        this.buttonOk.UseVisualStyleBackColor = true;
        this.buttonOk.Click += new System.EventHandler(this.OnOkClick);
        this.buttonCancel.DialogResult = DialogResult.Cancel;
        this.buttonCancel.Location = new System.Drawing.Point(297, 127);
        this.buttonCancel.Name = StringResolver.LookupString(1204567659);
        this.buttonCancel.Size = new System.Drawing.Size(75, 23);
        this.buttonCancel.TabIndex = 9;
        this.buttonCancel.Text = StringResolver.LookupString(1204564441);
        this.buttonCancel.UseVisualStyleBackColor = true;
        this.textDateTime.Location = new System.Drawing.Point(14, 25);
        this.textDateTime.Name = StringResolver.LookupString(1204564262);
        this.textDateTime.Size = new System.Drawing.Size(184, 19);
        this.textDateTime.TabIndex = 10;
        this.textDateTime.Leave += new System.EventHandler(this.OnDateTimeLeave);
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(384, 162);
        this.Controls.Add(this.textDateTime);
        this.Controls.Add(this.buttonCancel);
        this.Controls.Add(this.buttonOk);
        this.Controls.Add(this.groupTimeZone);
        this.Controls.Add(this.labelDateTime);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringResolver.LookupString(1204564277);
        this.Text = StringResolver.LookupString(1204567548);
        this.groupTimeZone.ResumeLayout(false);
        this.groupTimeZone.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
}
