using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

// Button element that shows a line of text
public class ButtonItem : DrawableElement
{

    //Store the text for this button
    private string _text;

    //Uses the alternate set of captions
    public bool UsesSecondarySet;

    //Store the actual text component
    public AlignedTextBlock _labelText = new AlignedTextBlock();

    //Store the caption number, below zero for other text sources
    public int TextIndex = -1;


    //Default Constructor
    public ButtonItem()
    {
        Mode = LayoutMode.Button;
        SetContent(ContentCanvas);
        ContentCanvas.Children.Add(_labelText);
    }


    public override void Activate()
    {
        base.Activate();
        // Sizing is redone on activation because setJokeSize does nothing while
        // BoothScreens.LayoutSuspended is set.
        setJokeSize();
    }


    public override void SetWidth(double stepValue)
    {
        base.SetWidth(stepValue);
        setJokeSize();
    }


    public override void SetHeight(double stepValue)
    {
        base.SetHeight(stepValue);
        // The label takes the new height before it is sized, so ArrangeText works on the current
        // height.
        _labelText.ContentHeight = this.Height;
        setJokeSize();
    }


    public override void SetTextAlignment(int alignValue)
    {
        base.SetTextAlignment(alignValue);
        _labelText.Alignment = alignValue;
        setJokeSize();
    }


    //Fits the text inside the border and padding
    private void setJokeSize()
    {
        // While layout is suspended nothing is sized, and a later call such as Activate has to
        // size the label.
        if (BoothScreens.LayoutSuspended)
        {
            return;
        }

        if (HasBorder())
        {
            // Below the minimum width the label takes the minimum width itself, so it can be wider
            // than the button.
            if (this.Width < GetMinimumWidth())
            {
                _labelText.Width = GetMinimumWidth();
            }
            else
            {
                // Border and padding are taken off both sides: a Width of 200 with border 4 and
                // padding 6 gives 200 - (4 + 6) * 2 = 180.
                _labelText.Width = this.Width - (GetBorderWidth() + GetPadding()) * 2d;
            }
            _labelText.BorderWidth = GetBorderWidth();
        }
        else
        {
            // With no border only the padding is taken off, and the label's border width is set to
            // zero.
            _labelText.Width = this.Width - GetPadding() * 2d;
            _labelText.BorderWidth = 0d;
        }
        _labelText.Inset = GetPadding();
        _labelText.ArrangeText();
    }


    public override void SetBorderWidth(double stepValue)
    {
        base.SetBorderWidth(stepValue);
        setJokeSize();
    }


    //Override the set font family method
    public override void SetFontFamily(string intStrValue)
    {
        base.SetFontFamily(intStrValue);
        _labelText.FontFamily = new FontFamily(intStrValue);
        setJokeSize();
    }


    //Override the set font weight method
    public override void SetBold(bool intBoolValue)
    {
        base.SetBold(intBoolValue);
        if (intBoolValue)
        {
            _labelText.FontWeight = FontWeights.Bold;
        }
        else
        {
            _labelText.FontWeight = FontWeights.Normal;
        }
        setJokeSize();
    }


    //Override the set font italic method
    public override void SetItalic(bool intBoolValue)
    {
        base.SetItalic(intBoolValue);
        if (intBoolValue)
        {
            _labelText.FontStyle = FontStyles.Italic;
        }
        else
        {
            _labelText.FontStyle = FontStyles.Normal;
        }
        setJokeSize();
    }


    //Override the set font size
    public override void SetFontSize(double intFontValue)
    {
        base.SetFontSize(intFontValue);
        _labelText.FontSize = intFontValue;
        setJokeSize();
    }


    public override void SetPadding(double stepValue)
    {
        base.SetPadding(stepValue);
        setJokeSize();
    }


    //Method to set text forecolor
    private void setJokeForecolor()
    {
        // The brush is read back from the base class after each fill, colour or label change made
        // there.
        _labelText.Foreground = GetForegroundBrush();
    }


    public override void SetFillMode(int value)
    {
        base.SetFillMode(value);
        setJokeForecolor();
    }


    public override void SetForeColor(Color colorValue)
    {
        base.SetForeColor(colorValue);
        setJokeForecolor();
    }


    public override void SetBackColor(Color colorValue)
    {
        base.SetBackColor(colorValue);
        setJokeForecolor();
    }


    public override void SetLabel(string value)
    {
        base.SetLabel(value);
        setJokeForecolor();
    }


    public override void SetFillAngle(int value)
    {
        base.SetFillAngle(value);
        setJokeForecolor();
    }


    public override void SetFillOpacity(int value)
    {
        base.SetFillOpacity(value);
        setJokeForecolor();
    }


    //Gets the text the button shows
    public override string GetText()
    {
        // Any TextIndex of 0 or more reads a caption, and the secondary set shifts the index by
        // SecondaryTextOffset.
        if (this.TextIndex > -1)
        {
            if (this.UsesSecondarySet)
            {
                return BoothScreens.GetText(TextIndex + BoothScreens.SecondaryTextOffset);
            }
            return BoothScreens.GetText(TextIndex);
        }
        // Only the setting branch of SetText assigns _text, and it keeps the text before its
        // tokens are expanded.
        return _text;
    }


    //Method to set text
    public override void SetText(string textValue)
    {
        // In the caption, count and file branches textValue is not used.
        if (this.TextIndex > -1)
        {
            if (this.UsesSecondarySet)
            {
                this._labelText.Text = BoothScreens.ExpandTokens(BoothScreens.GetText(TextIndex + BoothScreens.SecondaryTextOffset), Kind);
            }
            else
            {
                this._labelText.Text = BoothScreens.ExpandTokens(BoothScreens.GetText(TextIndex), Kind);
            }
        }
        else if (this.TextIndex == -5)
        {
            // The count slot is Kind minus 80, so a Kind of 82 reads MediaCounts[2].
            this._labelText.Text = BoothScreens.MediaCounts[(int)Kind - 80].ToString();
        }
        else if (this.TextIndex == -99)
        {
            // Text is read from a file, the custom one when it exists
            string textFile;
            if (File.Exists(BoothScreens.CustomTextFile))
            {
                textFile = BoothScreens.CustomTextFile;
            }
            else
            {
                textFile = BoothScreens.DefaultTextFile;
            }
            this._labelText.Text = File.ReadAllText(textFile);
            // The file that was actually read is registered with the base as a resource.
            base.RegisterResource(textFile, null);
        }
        else
        {
            // A stored setting takes the place of the given text
            string theText = BoothScreens.GetSetting(SettingKey);
            // Only an empty setting falls back to textValue. A null one is not equal to
            // string.Empty and is kept.
            if (theText == string.Empty)
            {
                theText = textValue;
            }
            this._labelText.Text = BoothScreens.ExpandTokens(theText, Kind);
            // _text keeps the unexpanded text, so DescribeState writes the tokens rather than
            // their values.
            _text = theText;
        }
        setJokeSize();
    }


    //Writes the settings of this button
    public override string DescribeState()
    {
        //First get a list of the base class + then this one
        StringBuilder classString = new StringBuilder();

        //Store the string
        classString.AppendLine(base.DescribeState());
        // TextIndex and UsesSecondarySet are written before the text because reading the text back
        // calls SetText, which uses both.
        classString.AppendLine(StringResolver.LookupString(1204607642) + TextIndex.ToString());
        classString.AppendLine(StringResolver.LookupString(1204607722) + UsesSecondarySet.ToString());
        classString.AppendLine(StringResolver.LookupString(1204607789) + BoothScreens.EncodeText(GetText()));
        classString.AppendLine(GetStyleDescription());

        //Return the string
        return classString.ToString();
    }


    //Reads one setting of this button
    public override void SetProperty(string label, string value)
    {
        if (label == StringResolver.LookupString(1204570326))
        {
            this.TextIndex = Convert.ToInt32(value);
        }
        else if (label == StringResolver.LookupString(1204570149))
        {
            this.UsesSecondarySet = Convert.ToBoolean(value);
        }
        else if (label == StringResolver.LookupString(1204570173))
        {
            // SetText uses TextIndex and UsesSecondarySet as they stand at this moment, so those
            // settings must be read first.
            this.SetText(BoothScreens.DecodeText(value));
        }
        else if (LoadStyleSetting(label, value) == true)
        {
            //Handled as a style setting
        }
        else
        {
            base.SetProperty(label, value);
        }
    }


    //Sets the cursor on the text as well
    public override void ApplyCursor(Cursor cursor)
    {
        base.ApplyCursor(cursor);
        // The label is a separate element, so the cursor has to be applied to it on its own.
        this.ApplyCursor(_labelText, cursor);
    }


    //Default settings of a new button
    public override void Reset()
    {
        base.Reset();
        // SetFontSize and SetBold each resize the label, and the last call sizes it once more
        // after the remaining settings.
        SetFontSize(24d);
        // A NaN height lets the label size itself to its text.
        _labelText.Height = double.NaN;
        _labelText.Alignment = 4;
        SetBold(true);
        HasText = true;
        SetShadow(false);
        SetCornerRadius(0);
        setJokeSize();
    }
}
