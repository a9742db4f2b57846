/*
 * Shows a list box of text choices for the FocusableItem held in Source; clicking an entry writes
 * its text into Source and hides the panel. Size and font setters also apply to the inner list
 * box, so it keeps filling the panel and matches its text style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

public sealed class ListPanel : DrawableElement
{
    /// <summary>
    /// Must be set before AddItem or a click, because both use it.
    /// </summary>
    public FocusableItem Source;
    private readonly ListBox listBox = new ListBox();

    public ListPanel()
    {
        SetContent(ContentCanvas);
        ContentCanvas.Children.Add(listBox);
        listBox.MouseUp += OnListMouseUp;
    }

    public void ClearItems()
    {
        listBox.Items.Clear();
    }

    /// <summary>
    /// Height grows with the item count, up to three rows of the Source element's height. With
    /// Source 20 high, two items give 40 and five give 60. Every call also shows the panel.
    /// </summary>
    public void AddItem(string text)
    {
        listBox.Items.Add(text);
        if (listBox.Items.Count > 3)
        {
            SetHeight(((DrawableElement)Source).GetHeight() * 3d);
        }
        else
        {
            SetHeight(((DrawableElement)Source).GetHeight() * listBox.Items.Count);
        }
        ElementExtensions.Show(this);
    }

    public override void SetWidth(double value)
    {
        base.SetWidth(value);
        FitChild(listBox);
    }

    public override void SetHeight(double value)
    {
        base.SetHeight(value);
        FitChild(listBox);
    }

    public override void SetFontFamily(string value)
    {
        base.SetFontFamily(value);
        listBox.FontFamily = new FontFamily(value);
    }

    public override void SetBold(bool value)
    {
        base.SetBold(value);
        if (value)
        {
            listBox.FontWeight = FontWeights.Bold;
            return;
        }
        listBox.FontWeight = FontWeights.Normal;
    }

    public override void SetItalic(bool value)
    {
        base.SetItalic(value);
        if (value)
        {
            listBox.FontStyle = FontStyles.Italic;
            return;
        }
        listBox.FontStyle = FontStyles.Normal;
    }

    public override void SetFontSize(double value)
    {
        base.SetFontSize(value);
        listBox.FontSize = value;
    }

    /// <summary>
    /// The fill and color setters below all call this, so the list text follows the brush from
    /// GetForegroundBrush after each change.
    /// </summary>
    private void UpdateForeground()
    {
        listBox.Foreground = GetForegroundBrush();
    }

    public override void SetFillOpacity(int value)
    {
        base.SetFillOpacity(value);
        UpdateForeground();
    }

    public override void SetForeColor(Color value)
    {
        base.SetForeColor(value);
        UpdateForeground();
    }

    public override void SetBackColor(Color value)
    {
        base.SetBackColor(value);
        UpdateForeground();
    }

    public override void SetFillMode(int value)
    {
        base.SetFillMode(value);
        UpdateForeground();
    }

    /// <summary>
    /// Runs on any mouse-up, so a click while nothing is selected leaves the panel open.
    /// </summary>
    private void OnListMouseUp(object sender, MouseButtonEventArgs e)
    {
        if (listBox.SelectedItem == null)
        {
            return;
        }
        Source.SetText(listBox.SelectedItem.ToString());
        ElementExtensions.Hide(this);
    }
}
