using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

// A panel of keys (VirtualKeyboard, KeypadControl): CreateItems builds the keys, LayoutItems places them
public class OptionPanel : DrawableElement
{
	public ThumbnailCell[] Items = new ThumbnailCell[0];

	public int ItemCount;

	// Width and height of a key
	public double ItemSize = 40.0;

	// Index of the key sound played next (memory game of the keyboard)
	public int SelectedIndex;

	// The frame key (33) of the keyboard is shown
	public bool ShowFrame = true;

	// Keys drawn as outlines in the border colour instead of filled
	public bool Highlighted;

	private double spacing = 4.0;

	private readonly TextBlock instructionLabel = new TextBlock();

	public OptionPanel()
	{
		this.instructionLabel.IsHitTestVisible = false;
		this.instructionLabel.TextWrapping = TextWrapping.Wrap;
		this.instructionLabel.Visibility = Visibility.Hidden;
		this.ContentCanvas.Children.Add(this.instructionLabel);
	}

	public double Spacing()
	{
		return this.spacing;
	}

	public void SetSpacing(double value)
	{
		this.spacing = value < 0.0 ? 0.0 : value;
	}

	// Builds the keys with their font size, then lays them out
	public void CreateItems(int count, int fontSize)
	{
		for (int i = 0; i < this.ItemCount; i++)
		{
			this.ContentCanvas.Children.Remove(this.Items[i].canvas);
		}
		this.Items = new ThumbnailCell[count];
		this.ItemCount = count;
		for (int i = 0; i < count; i++)
		{
			ThumbnailCell cell = new ThumbnailCell(fontSize);
			cell.Reset();
			cell.SetWidth(this.ItemSize);
			cell.SetHeight(this.ItemSize);
			cell.frame.MouseDown += this.OnFrameMouseDown;
			cell.frame.MouseUp += this.OnFrameMouseUp;
			this.Items[i] = cell;
			this.ContentCanvas.Children.Add(cell.canvas);
		}
		this.LayoutItems();
		this.ApplyKeyColors();
	}

	// Places key i at left/top and moves left past it
	public void ArrangeItem(int index, ref double left, double top)
	{
		ThumbnailCell cell = this.Items[index];
		if (cell.GetWidth() <= 0.0)
		{
			cell.SetWidth(this.ItemSize);
		}
		cell.SetHeight(this.ItemSize);
		if (cell.caption != null)
		{
			cell.SetText(cell.caption);
		}
		ElementExtensions.SetPosition(cell.canvas, left, top);
		left += cell.GetWidth() + this.spacing;
	}

	// Places the keys in rows as wide as the panel
	public virtual void LayoutItems()
	{
		double left = this.spacing;
		double top = this.spacing;
		for (int i = 0; i < this.ItemCount; i++)
		{
			if (left + this.Items[i].GetWidth() > this.ContentCanvas.Width && left > this.spacing)
			{
				left = this.spacing;
				top += this.ItemSize + this.spacing;
			}
			this.ArrangeItem(i, ref left, top);
		}
	}

	// Width of the laid out keys with the spacing around them
	public double GetContentWidth()
	{
		double width = 0.0;
		for (int i = 0; i < this.ItemCount; i++)
		{
			if (this.Items[i].canvas.Visibility == Visibility.Visible)
			{
				width = Math.Max(width, ElementExtensions.GetLeft(this.Items[i].canvas) + this.Items[i].GetWidth());
			}
		}
		return width + this.spacing + this.GetBorderWidth() * 2.0;
	}

	public double GetContentHeight()
	{
		double height = 0.0;
		for (int i = 0; i < this.ItemCount; i++)
		{
			if (this.Items[i].canvas.Visibility == Visibility.Visible)
			{
				height = Math.Max(height, ElementExtensions.GetTop(this.Items[i].canvas) + this.Items[i].GetHeight());
			}
		}
		return height + this.spacing + this.GetBorderWidth() * 2.0;
	}

	public virtual double GetItemFontSize()
	{
		return this.ItemCount > 0 ? this.Items[0].GetFontSize() : this.GetFontSize();
	}

	public virtual void SetItemFontSize(double fontSize)
	{
		for (int i = 0; i < this.ItemCount; i++)
		{
			this.Items[i].SetFontSize(fontSize);
		}
	}

	public void HideInstructionLabel()
	{
		this.instructionLabel.Visibility = Visibility.Hidden;
	}

	private void OnFrameMouseDown(object sender, MouseButtonEventArgs e)
	{
		if (!BoothScreens.IsEditorMode)
		{
			this.OnItemMouseDown(sender, e);
		}
	}

	private void OnFrameMouseUp(object sender, MouseButtonEventArgs e)
	{
		if (!BoothScreens.IsEditorMode)
		{
			this.OnItemMouseUp(sender, e);
		}
	}

	// A key is pressed: it is drawn pressed
	public virtual void OnItemMouseDown(object sender, MouseButtonEventArgs e)
	{
		Rectangle frame = sender as Rectangle;
		if (frame != null)
		{
			frame.Opacity = 0.6;
		}
	}

	public virtual void OnItemMouseUp(object sender, MouseButtonEventArgs e)
	{
		Rectangle frame = sender as Rectangle;
		if (frame != null)
		{
			frame.Opacity = 1.0;
		}
	}

	// Keys filled in the text colour (or outlined in the border colour) with labels in the background colour
	private void ApplyKeyColors()
	{
		Color keyColor = this.Highlighted ? this.GetBorderColor() : this.GetForeColor();
		Color labelColor = this.Highlighted ? this.GetBorderColor() : this.GetBackgroundColor();
		if (labelColor.A == 0)
		{
			labelColor = Colors.Black;
		}
		for (int i = 0; i < this.ItemCount; i++)
		{
			this.Items[i].SetBorder(keyColor, this.Highlighted);
			this.Items[i].SetForeground(new SolidColorBrush(labelColor));
			this.Items[i].SetFontFamily(this.GetFontFamily());
			this.Items[i].SetBold(this.IsBold());
			this.Items[i].SetItalic(this.IsItalic());
		}
	}

	public override void SetForeColor(Color value)
	{
		base.SetForeColor(value);
		this.ApplyKeyColors();
	}

	public override void SetBackgroundColor(Color value)
	{
		base.SetBackgroundColor(value);
		this.ApplyKeyColors();
	}

	public override void SetBorderColor(Color value)
	{
		base.SetBorderColor(value);
		this.ApplyKeyColors();
	}

	public override void SetFontFamily(string value)
	{
		base.SetFontFamily(value);
		this.ApplyKeyColors();
	}

	public override void SetBold(bool value)
	{
		base.SetBold(value);
		this.ApplyKeyColors();
	}

	public override void SetItalic(bool value)
	{
		base.SetItalic(value);
		this.ApplyKeyColors();
	}

	public override void SetWidth(double value)
	{
		base.SetWidth(value);
		if (this.ItemCount > 0)
		{
			this.LayoutItems();
		}
	}

	public override void ApplyCursor(Cursor cursor)
	{
		base.ApplyCursor(cursor);
		for (int i = 0; i < this.ItemCount; i++)
		{
			this.ApplyCursor(this.Items[i].frame, cursor);
		}
	}

	public override void Reset()
	{
		base.Reset();
		this.Highlighted = false;
		this.SetBackgroundColor(Color.FromRgb(40, 40, 40));
		this.SetForeColor(Colors.LightGray);
		this.SetBold(true);
		this.LayoutItems();
		this.ApplyKeyColors();
	}

	public override string DescribeState()
	{
		StringBuilder builder = new StringBuilder();
		builder.AppendLine(base.DescribeState());
		builder.AppendLine(GetStyleDescription());
		builder.AppendLine(Line("KeyFontSize", this.GetItemFontSize()));
		builder.AppendLine(Line("KeySize", this.ItemSize));
		builder.AppendLine(Line("KeySpacing", this.spacing));
		builder.AppendLine(Line("Highlighted", this.Highlighted));
		return builder.ToString();
	}

	public override void SetProperty(string key, string value)
	{
		switch (key)
		{
			case "KeyFontSize":
				this.SetItemFontSize(BoothScreens.ParseDouble(value));
				break;
			case "KeySize":
				this.ItemSize = BoothScreens.ParseDouble(value);
				this.LayoutItems();
				break;
			case "KeySpacing":
				this.SetSpacing(BoothScreens.ParseDouble(value));
				this.LayoutItems();
				break;
			case "Highlighted":
				this.Highlighted = Convert.ToBoolean(value);
				this.ApplyKeyColors();
				break;
			default:
				base.SetProperty(key, value);
				break;
		}
	}
}
