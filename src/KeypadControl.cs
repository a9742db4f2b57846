/*
 * A twelve-key keypad laid out in four rows of three. LayoutItems gives each key its caption, plus
 * a font family and style for keys 9 and 11, then places it. OnItemMouseDown maps the clicked
 * rectangle back to its key and acts on that key's style.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;

public sealed class KeypadControl : OptionPanel
{
	public KeypadControl()
	{
		Mode = LayoutMode.Keypad;
		ItemSize = 64;
		SetSpacing(12);
		SetItemFontSize(38.0);
		CreateItems(12, 38);
	}

	public override double GetItemFontSize()
	{
		return Items[0].GetFontSize();
	}

	public override void SetItemFontSize(double fontSize)
	{
		for (int i = 0; i < ItemCount; i++)
		{
			// Key 11 uses a font 10 smaller than the others; with the default of 38 that is 28.
			if (i == 11)
			{
				Items[i].SetFontSize(fontSize - 10.0);
			}
			else
			{
				Items[i].SetFontSize(fontSize);
			}
		}
	}

	public override void LayoutItems()
	{
		double left = Spacing();
		double top = Spacing();
		for (int i = 0; i < ItemCount; i++)
		{
			switch (i)
			{
			case 0:
				Items[i].caption = StringResolver.LookupString(1204583425);
				break;
			case 1:
				Items[i].caption = StringResolver.LookupString(1204581147);
				break;
			case 2:
				Items[i].caption = StringResolver.LookupString(1204581246);
				break;
			case 3:
				// Keys 3, 6 and 9 start a new row: left returns to the spacing, and top moves down
				// by one key height plus the spacing.
				left = Spacing();
				top += Items[0].GetHeight() + Spacing();
				Items[i].caption = StringResolver.LookupString(1204578959);
				break;
			case 4:
				Items[i].caption = StringResolver.LookupString(1204578967);
				break;
			case 5:
				Items[i].caption = StringResolver.LookupString(1204552602);
				break;
			case 6:
				left = Spacing();
				top += Items[0].GetHeight() + Spacing();
				Items[i].caption = StringResolver.LookupString(1204616549);
				break;
			case 7:
				Items[i].caption = StringResolver.LookupString(1204578975);
				break;
			case 8:
				Items[i].caption = StringResolver.LookupString(1204602182);
				break;
			case 9:
				left = Spacing();
				top += Items[0].GetHeight() + Spacing();
				Items[i].SetFontFamily(StringResolver.LookupString(1204568287));
				Items[i].caption = StringResolver.LookupString(1204583228);
				// Style 2 makes a press clear the result box, and style 1 (key 11) sends a fixed
				// string. Keys left at style 0 send their own text.
				Items[i].style = 2;
				break;
			case 10:
				Items[i].caption = StringResolver.LookupString(1204565416);
				break;
			case 11:
				Items[i].SetFontFamily(StringResolver.LookupString(1204568287));
				Items[i].caption = StringResolver.LookupString(1204601871);
				Items[i].style = 1;
				break;
			}
			ArrangeItem(i, ref left, top);
		}
	}

	public override void OnItemMouseDown(object sender, MouseButtonEventArgs e)
	{
		base.OnItemMouseDown(sender, e);
		try
		{
			int i = 0;
			string text = string.Empty;
			ThumbnailCell cell = null;
			Rectangle rectangle = (Rectangle)sender;
			for (; i < ItemCount; i++)
			{
				if (rectangle == Items[i].frame)
				{
					cell = Items[i];
					break;
				}
			}
			// If sender matches no key, cell stays null and the resulting exception is caught
			// below, so the press does nothing.
			switch (cell.style)
			{
			case 0:
				text = cell.GetText().ToString();
				break;
			case 1:
				text = StringResolver.LookupString(1204607890);
				break;
			case 2:
			{
				RichTextBox richTextBox = Editor.MainWindow.ResultBox as RichTextBox;
				if (richTextBox != null)
				{
					richTextBox.Document.Blocks.Clear();
				}
				return;
			}
			}
			// SendKeys.Send delivers the text as keystrokes to the active window.
			System.Windows.Forms.SendKeys.Send(text);
		}
		catch
		{
		}
	}
}
