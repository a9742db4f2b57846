using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

// Text input (name, e-mail, phone, comments); earlier entries are offered in MainWindow.SharedListPanel
public sealed class FocusableItem : DrawableElement
{
	public readonly RichTextBox InputBox = new RichTextBox();

	// The input takes the focus when its screen is shown
	public bool HasFocus;

	// The text is cleared when the input takes the focus
	public bool ClearOnFocus;

	private EventHandler focusHandlers;

	private int maxLines = 1;

	private string committedText = string.Empty;

	public FocusableItem()
	{
		this.Mode = LayoutMode.Focusable;
		this.InputBox.Background = Brushes.Transparent;
		this.InputBox.BorderThickness = new Thickness(0.0);
		this.InputBox.AcceptsReturn = false;
		this.InputBox.VerticalContentAlignment = VerticalAlignment.Center;
		this.InputBox.PreviewKeyDown += this.OnInputKeyDown;
		this.InputBox.TextChanged += this.OnInputTextChanged;
		this.InputBox.GotKeyboardFocus += this.OnInputFocused;
		this.SetContent(this.InputBox);
	}

	// Runs when the input is done with (Enter on a one-line input): the focus moves on
	public void AddFocusHandler(EventHandler handler)
	{
		EventHandler current = this.focusHandlers;
		EventHandler snapshot;
		do
		{
			snapshot = current;
			current = Interlocked.CompareExchange(ref this.focusHandlers, snapshot + handler, snapshot);
		}
		while (current != snapshot);
	}

	// Lines the input takes: 1 is a one-line input
	public void SetMaxLines(int lines)
	{
		this.maxLines = lines < 1 ? 1 : lines;
		this.InputBox.AcceptsReturn = this.maxLines > 1;
		this.InputBox.VerticalScrollBarVisibility = this.maxLines > 1 ? ScrollBarVisibility.Auto : ScrollBarVisibility.Hidden;
	}

	public override string GetText()
	{
		TextRange range = new TextRange(this.InputBox.Document.ContentStart, this.InputBox.Document.ContentEnd);
		return range.Text.TrimEnd('\r', '\n');
	}

	public override void SetText(string value)
	{
		base.SetText(value);
		this.InputBox.Document.Blocks.Clear();
		this.InputBox.Document.Blocks.Add(new Paragraph(new Run(value ?? string.Empty)));
		this.ApplyTextStyle();
	}

	// Takes the text as entered and keeps it for the suggestions of later sessions
	public void CommitText()
	{
		this.committedText = this.GetText().Trim();
		if (this.committedText != string.Empty)
		{
			BoothScreens.AddToHistory(this.committedText);
		}
		ElementExtensions.Hide(Editor.MainWindow.SharedListPanel);
	}

	// Writes the text to a file: rich text for .rtf, plain text otherwise
	public void SaveText(string path)
	{
		TextRange range = new TextRange(this.InputBox.Document.ContentStart, this.InputBox.Document.ContentEnd);
		using (FileStream stream = File.Create(path))
		{
			range.Save(stream, Path.GetExtension(path).ToLower() == ".rtf" ? DataFormats.Rtf : DataFormats.Text);
		}
	}

	private void OnInputKeyDown(object sender, KeyEventArgs e)
	{
		if (e.Key == Key.Return && this.maxLines <= 1)
		{
			e.Handled = true;
			this.CommitText();
			EventHandler handlers = this.focusHandlers;
			if (handlers != null)
			{
				handlers(this, EventArgs.Empty);
			}
		}
		else if (e.Key == Key.Return && this.InputBox.Document.Blocks.Count >= this.maxLines)
		{
			e.Handled = true;
		}
	}

	private void OnInputFocused(object sender, KeyboardFocusChangedEventArgs e)
	{
		if (this.ClearOnFocus && !BoothScreens.IsEditorMode)
		{
			this.SetText(string.Empty);
		}
	}

	// Offers earlier entries that start like the text under the input
	private void OnInputTextChanged(object sender, TextChangedEventArgs e)
	{
		if (BoothScreens.IsEditorMode || !this.InputBox.IsKeyboardFocusWithin)
		{
			return;
		}
		ListPanel list = Editor.MainWindow.SharedListPanel;
		if (list == null)
		{
			return;
		}
		Panel host = this.Parent as Panel;
		if (list.Parent == null && host != null)
		{
			host.Children.Add(list);
		}
		list.Source = this;
		list.SetWidth(this.GetWidth());
		list.SetFontFamily(this.GetFontFamily());
		list.SetFontSize(this.GetFontSize());
		list.Left = this.Left;
		list.Top = this.Top + this.GetHeight();
		Panel.SetZIndex(list, Panel.GetZIndex(this) + 1);
		BoothScreens.PopulateFilteredList(list, this.GetText());
	}

	private void ApplyTextStyle()
	{
		this.InputBox.FontFamily = new FontFamily(this.GetFontFamily());
		this.InputBox.FontSize = this.GetFontSize();
		this.InputBox.FontWeight = this.IsBold() ? FontWeights.Bold : FontWeights.Normal;
		this.InputBox.FontStyle = this.IsItalic() ? FontStyles.Italic : FontStyles.Normal;
		this.InputBox.Foreground = this.GetForegroundBrush();
		this.InputBox.CaretBrush = new SolidColorBrush(this.GetForeColor());
		TextAlignment alignment = TextAlignment.Left;
		if (this.GetTextAlignment() % 3 == 1)
		{
			alignment = TextAlignment.Center;
		}
		else if (this.GetTextAlignment() % 3 == 2)
		{
			alignment = TextAlignment.Right;
		}
		foreach (Block block in this.InputBox.Document.Blocks)
		{
			block.TextAlignment = alignment;
		}
	}

	public override void SetFontFamily(string value)
	{
		base.SetFontFamily(value);
		this.ApplyTextStyle();
	}

	public override void SetFontSize(double value)
	{
		base.SetFontSize(value);
		this.ApplyTextStyle();
	}

	public override void SetBold(bool value)
	{
		base.SetBold(value);
		this.ApplyTextStyle();
	}

	public override void SetItalic(bool value)
	{
		base.SetItalic(value);
		this.ApplyTextStyle();
	}

	public override void SetTextAlignment(int value)
	{
		base.SetTextAlignment(value);
		this.ApplyTextStyle();
	}

	public override void SetForeColor(Color value)
	{
		base.SetForeColor(value);
		this.ApplyTextStyle();
	}

	public override void SetBackColor(Color value)
	{
		base.SetBackColor(value);
		this.ApplyTextStyle();
	}

	public override void SetFillMode(int value)
	{
		base.SetFillMode(value);
		this.ApplyTextStyle();
	}

	public override void RefreshLayout()
	{
		base.RefreshLayout();
		this.FitChild(this.InputBox);
	}

	public override void ApplyCursor(Cursor cursor)
	{
		base.ApplyCursor(cursor);
		this.ApplyCursor(this.InputBox, cursor);
	}

	public override void Activate()
	{
		base.Activate();
		this.InputBox.IsHitTestVisible = !BoothScreens.IsEditorMode;
		if (!BoothScreens.IsEditorMode && this.HasFocus)
		{
			this.InputBox.Focus();
		}
	}

	public override void Reset()
	{
		base.Reset();
		this.HasFocus = false;
		this.ClearOnFocus = false;
		this.SetMaxLines(1);
		this.SetBackgroundColor(Colors.White);
		this.SetForeColor(Colors.Black);
		this.SetFontSize(24.0);
		this.SetTextAlignment(3);
		this.SetBorderWidth(1.0);
	}

	public override string DescribeState()
	{
		StringBuilder builder = new StringBuilder();
		builder.AppendLine(base.DescribeState());
		builder.AppendLine(GetStyleDescription());
		builder.AppendLine(Line("Lines", this.maxLines));
		builder.AppendLine(Line("HasFocus", this.HasFocus));
		builder.AppendLine(Line("ClearOnFocus", this.ClearOnFocus));
		return builder.ToString();
	}

	public override void SetProperty(string key, string value)
	{
		switch (key)
		{
			case "Lines":
				this.SetMaxLines(Convert.ToInt32(value));
				break;
			case "HasFocus":
				this.HasFocus = Convert.ToBoolean(value);
				break;
			case "ClearOnFocus":
				this.ClearOnFocus = Convert.ToBoolean(value);
				break;
			default:
				base.SetProperty(key, value);
				break;
		}
	}
}
