/*
 * On-screen keyboard built as an OptionPanel of indexed keys, with BoothScreens.BoothType choosing
 * among layout variants. LayoutItems gives each key a caption, a subtitle, a detail string and a
 * style by index, and places the keys row by row. OnItemMouseUp finds the clicked key by its frame
 * rectangle. It either types the key's text through SendKeys or, for special styles, relabels the
 * whole keyboard with captions, subtitles or details. The flags capsEnabled, isShift, isAlternate,
 * isSymbols and isMemorizing carry the mode between clicks, and ResetKeyboard restores the caption
 * layout.
 */
using System;
using System.IO;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

public sealed class VirtualKeyboard : OptionPanel
{
	public VirtualKeyboard()
	{
		this.Mode = LayoutMode.Keyboard;
		// LayoutItems indexes keys 19, 33 and 34 directly, and on booth type 3 keys up to 43, so
		// the items created here must cover those indices.
		this.CreateItems(44, 18);
	}

	/// <summary>
	/// Booth type 0 gets the smaller panel size; every other booth type gets the larger one, and
	/// KeyboardHeight below follows the same rule.
	/// </summary>
	public static double KeyboardWidth()
	{
		if (BoothScreens.BoothType == 0)
		{
			return 444.0;
		}
		return 464.0;
	}

	public static double KeyboardHeight()
	{
		if (BoothScreens.BoothType == 0)
		{
			return 180.0;
		}
		return 224.0;
	}

	/// <summary>
	/// Visits every key once, sets its strings and style, then hands ArrangeItem the running x
	/// (num) and the row y (num2). Rows break at keys 10, 19 and 28, where y moves down by key 0's
	/// height plus spacing and x resets. Keys 10 and 35 start 20 units further right than the other
	/// row starts.
	/// </summary>
	public override void LayoutItems()
	{
		double num = this.Spacing();
		double num2 = this.Spacing();
		// Booth type 3 starts the main rows one key row lower, because keys 35 and up return y to
		// the top row and use that space.
		if (BoothScreens.BoothType == 3)
		{
			num2 += this.ItemSize + this.Spacing();
		}
		for (int i = 0; i < this.ItemCount; i++)
		{
			// Keys above 34 are visible only on booth type 3, and they are never marked blank.
			if (i > 34)
			{
				ElementExtensions.SetVisible(this.Items[i].canvas, BoothScreens.BoothType == 3);
				this.Items[i].isBlank = false;
			}
			switch (i)
			{
			// Keys 0 and 10 swap their captions depending on whether the booth type is 0, and keys
			// 1 and 20 do the same.
			case 0:
				if (BoothScreens.BoothType == 0)
				{
					this.Items[i].caption = StringResolver.LookupString(1204602334);
				}
				else
				{
					this.Items[i].caption = StringResolver.LookupString(1204602150);
				}
				this.Items[i].subtitle = StringResolver.LookupString(1204583425);
				this.Items[i].detail = StringResolver.LookupString(1204602158);
				break;
			case 1:
				if (BoothScreens.BoothType == 0)
				{
					this.Items[i].caption = StringResolver.LookupString(1204576816);
				}
				else
				{
					this.Items[i].caption = StringResolver.LookupString(1204602166);
				}
				this.Items[i].subtitle = StringResolver.LookupString(1204581147);
				this.Items[i].detail = StringResolver.LookupString(1204602174);
				break;
			case 2:
				this.Items[i].caption = StringResolver.LookupString(1204602118);
				this.Items[i].subtitle = StringResolver.LookupString(1204581246);
				this.Items[i].detail = StringResolver.LookupString(1204602126);
				break;
			case 3:
				this.Items[i].caption = StringResolver.LookupString(1204580847);
				this.Items[i].subtitle = StringResolver.LookupString(1204578959);
				this.Items[i].detail = StringResolver.LookupString(1204602134);
				break;
			case 4:
				this.Items[i].caption = StringResolver.LookupString(1204602142);
				this.Items[i].subtitle = StringResolver.LookupString(1204578967);
				this.Items[i].detail = StringResolver.LookupString(1204576744);
				break;
			case 5:
				this.Items[i].caption = StringResolver.LookupString(1204602214);
				this.Items[i].subtitle = StringResolver.LookupString(1204552602);
				this.Items[i].detail = StringResolver.LookupString(1204568058);
				break;
			case 6:
				this.Items[i].caption = StringResolver.LookupString(1204582210);
				this.Items[i].subtitle = StringResolver.LookupString(1204616549);
				this.Items[i].detail = StringResolver.LookupString(1204602222);
				break;
			case 7:
				this.Items[i].caption = StringResolver.LookupString(1204602230);
				this.Items[i].subtitle = StringResolver.LookupString(1204578975);
				this.Items[i].detail = StringResolver.LookupString(1204560626);
				break;
			case 8:
				this.Items[i].caption = StringResolver.LookupString(1204602238);
				this.Items[i].subtitle = StringResolver.LookupString(1204602182);
				this.Items[i].detail = StringResolver.LookupString(1204602190);
				break;
			case 9:
				this.Items[i].caption = StringResolver.LookupString(1204602198);
				this.Items[i].subtitle = StringResolver.LookupString(1204565416);
				this.Items[i].detail = StringResolver.LookupString(1204585619);
				break;
			// Second row: x resets to 20 plus spacing, and y drops by key 0's height plus spacing.
			case 10:
				num = 20.0 + this.Spacing();
				num2 += this.Items[0].GetHeight() + this.Spacing();
				if (BoothScreens.BoothType == 0)
				{
					this.Items[i].caption = StringResolver.LookupString(1204602150);
				}
				else
				{
					this.Items[i].caption = StringResolver.LookupString(1204602334);
				}
				this.Items[i].subtitle = StringResolver.LookupString(1204552306);
				this.Items[i].detail = StringResolver.LookupString(1204582692);
				break;
			case 11:
				this.Items[i].caption = StringResolver.LookupString(1204602206);
				this.Items[i].subtitle = StringResolver.LookupString(1204564549);
				this.Items[i].detail = StringResolver.LookupString(1204564239);
				break;
			case 12:
				this.Items[i].caption = StringResolver.LookupString(1204581212);
				this.Items[i].subtitle = StringResolver.LookupString(1204564574);
				this.Items[i].detail = StringResolver.LookupString(1204602022);
				break;
			case 13:
				this.Items[i].caption = StringResolver.LookupString(1204602030);
				this.Items[i].subtitle = StringResolver.LookupString(1204602038);
				this.Items[i].detail = StringResolver.LookupString(1204576736);
				break;
			case 14:
				this.Items[i].caption = StringResolver.LookupString(1204560314);
				this.Items[i].subtitle = StringResolver.LookupString(1204563125);
				this.Items[i].detail = StringResolver.LookupString(1204557361);
				break;
			case 15:
				this.Items[i].caption = StringResolver.LookupString(1204602046);
				this.Items[i].subtitle = StringResolver.LookupString(1204563133);
				this.Items[i].detail = StringResolver.LookupString(1204557524);
				break;
			case 16:
				this.Items[i].caption = StringResolver.LookupString(1204601990);
				this.Items[i].subtitle = StringResolver.LookupString(1204601998);
				this.Items[i].detail = StringResolver.LookupString(1204602006);
				break;
			case 17:
				this.Items[i].caption = StringResolver.LookupString(1204602015);
				this.Items[i].subtitle = StringResolver.LookupString(1204560618);
				this.Items[i].detail = StringResolver.LookupString(1204602087);
				break;
			case 18:
				this.Items[i].caption = StringResolver.LookupString(1204602095);
				if (BoothScreens.BoothType == 0)
				{
					this.Items[i].subtitle = StringResolver.LookupString(1204563317);
					this.Items[i].detail = StringResolver.LookupString(1204582184);
				}
				else
				{
					this.Items[i].subtitle = StringResolver.LookupString(1204602103);
					this.Items[i].detail = StringResolver.LookupString(1204602111);
				}
				break;
			// Third row, starting at the left edge. Style 1 is what OnItemMouseUp treats as shift.
			case 19:
				num = this.Spacing();
				num2 += this.Items[0].GetHeight() + this.Spacing();
				this.Items[i].SetWidth(50.0);
				this.Items[i].caption = StringResolver.LookupString(1204612048);
				this.Items[i].style = 1;
				this.Items[i].SetFontFamily(StringResolver.LookupString(1204568287));
				this.Items[i].isBlank = false;
				break;
			case 20:
				if (BoothScreens.BoothType == 0)
				{
					this.Items[i].caption = StringResolver.LookupString(1204602166);
				}
				else
				{
					this.Items[i].caption = StringResolver.LookupString(1204576816);
				}
				this.Items[i].subtitle = StringResolver.LookupString(1204602055);
				this.Items[i].detail = StringResolver.LookupString(1204602063);
				break;
			case 21:
				this.Items[i].caption = StringResolver.LookupString(1204583228);
				this.Items[i].subtitle = StringResolver.LookupString(1204602071);
				this.Items[i].detail = StringResolver.LookupString(1204602079);
				break;
			case 22:
				this.Items[i].caption = StringResolver.LookupString(1204601895);
				this.Items[i].subtitle = StringResolver.LookupString(1204601903);
				this.Items[i].detail = StringResolver.LookupString(1204563786);
				break;
			case 23:
				this.Items[i].caption = StringResolver.LookupString(1204581649);
				this.Items[i].subtitle = StringResolver.LookupString(1204563786);
				this.Items[i].detail = StringResolver.LookupString(1204563786);
				break;
			case 24:
				this.Items[i].caption = StringResolver.LookupString(1204576824);
				this.Items[i].subtitle = StringResolver.LookupString(1204583433);
				this.Items[i].detail = StringResolver.LookupString(1204583433);
				break;
			case 25:
				this.Items[i].caption = StringResolver.LookupString(1204601911);
				this.Items[i].subtitle = StringResolver.LookupString(1204582061);
				this.Items[i].detail = StringResolver.LookupString(1204582061);
				break;
			case 26:
				this.Items[i].caption = StringResolver.LookupString(1204601919);
				this.Items[i].subtitle = StringResolver.LookupString(1204601863);
				this.Items[i].detail = StringResolver.LookupString(1204601863);
				break;
			// A style 3 click sends a fixed string. The key is 50 wide on booth type 0 and 80 wide
			// elsewhere.
			case 27:
				if (BoothScreens.BoothType == 0)
				{
					this.Items[i].SetWidth(50.0);
				}
				else
				{
					this.Items[i].SetWidth(80.0);
				}
				this.Items[i].caption = StringResolver.LookupString(1204601871);
				this.Items[i].style = 3;
				this.Items[i].SetFontFamily(StringResolver.LookupString(1204568287));
				this.Items[i].isBlank = false;
				break;
			// Fourth row. Style 5 is the toggle between caption and subtitle labels.
			case 28:
				num = this.Spacing();
				num2 += this.Items[0].GetHeight() + this.Spacing();
				this.Items[i].caption = StringResolver.LookupString(1204601879);
				this.Items[i].subtitle = StringResolver.LookupString(1204601953);
				this.Items[i].style = 5;
				this.Items[i].SetWidth(50.0);
				this.Items[i].isBlank = false;
				break;
			// Style 7 starts memorize mode, and SetSecondaryKeyVisible shows or hides this key.
			case 29:
				this.Items[i].caption = StringResolver.LookupString(1204601963);
				this.Items[i].style = 7;
				this.Items[i].SetFontFamily(StringResolver.LookupString(1204568287));
				this.Items[i].SetWidth(50.0);
				this.Items[i].isBlank = false;
				break;
			case 30:
				this.Items[i].SetWidth(150.0);
				this.Items[i].caption = StringResolver.LookupString(1204601972);
				this.Items[i].isBlank = false;
				break;
			case 31:
				this.Items[i].caption = StringResolver.LookupString(1204563786);
				break;
			case 32:
				this.Items[i].caption = StringResolver.LookupString(1204601920);
				break;
			// Style 4 sends a fixed string. The key's visibility follows ShowFrame once the loop
			// ends.
			case 33:
				this.Items[i].SetWidth(86.0);
				this.Items[i].caption = StringResolver.LookupString(1204601928);
				this.Items[i].style = 4;
				this.Items[i].isBlank = false;
				break;
			// Style 6 toggles the symbol labels. This key is laid out here, but after the loop it
			// is moved onto key 19's spot and hidden.
			case 34:
				this.Items[i].caption = StringResolver.LookupString(1204601940);
				this.Items[i].detail = StringResolver.LookupString(1204601879);
				this.Items[i].style = 6;
				this.Items[i].SetWidth(50.0);
				this.Items[i].isBlank = false;
				break;
			// Keys 35 and up go back to the top row, which is free only on booth type 3.
			case 35:
				num = 20.0 + this.Spacing();
				num2 = this.Spacing();
				this.Items[i].caption = StringResolver.LookupString(1204601950);
				break;
			case 36:
				this.Items[i].caption = StringResolver.LookupString(1204582184);
				break;
			case 37:
				this.Items[i].caption = StringResolver.LookupString(1204563317);
				break;
			case 38:
				this.Items[i].caption = StringResolver.LookupString(1204607910);
				break;
			case 39:
				this.Items[i].caption = StringResolver.LookupString(1204607918);
				break;
			case 40:
				this.Items[i].caption = StringResolver.LookupString(1204607926);
				break;
			case 41:
				this.Items[i].caption = StringResolver.LookupString(1204607934);
				break;
			case 42:
				this.Items[i].caption = StringResolver.LookupString(1204564574);
				break;
			case 43:
				this.Items[i].caption = StringResolver.LookupString(1204583433);
				break;
			}
			// x is passed by reference so ArrangeItem can move it on for the next key; only the
			// row breaks above reset it.
			this.ArrangeItem(i, ref num, num2);
		}
		// Keys 34 and 19 share one position. The mode switches and ResetKeyboard later show one
		// key or the other, never both.
		ElementExtensions.SetPosition(this.Items[34].canvas, ElementExtensions.GetLeft(this.Items[19].canvas), ElementExtensions.GetTop(this.Items[19].canvas));
		ElementExtensions.Hide(this.Items[34].canvas);
		ElementExtensions.SetVisible(this.Items[33].canvas, this.ShowFrame);
		// On booth type 3, keys 26, 27, 42 and 43 move to sit right of keys 18, 41, 25 and 42. Key
		// 42 moves before key 43 so that 43 follows 42's new position.
		if (BoothScreens.BoothType == 3)
		{
			this.PlaceAfter(26, 18);
			this.PlaceAfter(27, 41);
			this.PlaceAfter(42, 25);
			this.PlaceAfter(43, 42);
		}
	}

	/// <summary>
	/// Affects only key 29, the style 7 key that starts memorize mode.
	/// </summary>
	public void SetSecondaryKeyVisible(bool visible)
	{
		ElementExtensions.SetVisible(this.Items[29].canvas, visible);
	}

	/// <summary>
	/// The sender must be one of the keys' frame rectangles, matched by reference. Style 0 types
	/// its own text, styles 2 to 4 type fixed strings, and styles 1, 5 and 6 only relabel keys and
	/// return without typing. The empty catch swallows every exception, so a failed click types
	/// nothing.
	/// </summary>
	public override void OnItemMouseUp(object sender, MouseButtonEventArgs e)
	{
		base.OnItemMouseUp(sender, e);
		try
		{
			string value = string.Empty;
			Rectangle rectangle = (Rectangle)sender;
			ThumbnailCell key = null;
			for (int num = 0; num < this.ItemCount; num++)
			{
				if (rectangle == this.Items[num].frame)
				{
					key = this.Items[num];
					break;
				}
			}
			// If no frame matched, key is still null and this line throws into the catch, so
			// nothing is sent.
			int style = key.style;
			switch (style)
			{
			case 0:
				value = key.GetText();
				// Case is chosen only while capsEnabled is set. With Caps Lock on, text is upper
				// case unless shift is also active; without Caps Lock, shift gives upper case.
				// Example: Caps Lock on and isShift true turn "a" into "A" and then back to "a".
				if (this.capsEnabled)
				{
					if (System.Windows.Forms.Control.IsKeyLocked(System.Windows.Forms.Keys.Capital))
					{
						value = value.ToUpper();
						if (this.isShift)
						{
							value = value.ToLower();
						}
					}
					else if (this.isShift)
					{
						value = value.ToUpper();
					}
				}
				// Shift lasts for one character: ApplyLowerCase lowers the labels and clears
				// isShift after each typed key.
				this.ApplyLowerCase();
				break;
			// Shift raises the labels of key ranges 0-9, 10-18, 20-26 and 35 up, skips the special
			// keys 19 and 27-34, fills key 19 white and sends nothing.
			case 1:
			{
				this.isShift = true;
				for (int i = 0; i < 10; i++)
				{
					this.Items[i].SetText(this.Items[i].GetText().ToUpper());
				}
				this.Items[19].frame.Fill = Brushes.White;
				for (int j = 10; j < 19; j++)
				{
					this.Items[j].SetText(this.Items[j].GetText().ToUpper());
				}
				for (int k = 20; k < 27; k++)
				{
					this.Items[k].SetText(this.Items[k].GetText().ToUpper());
				}
				for (int l = 35; l < this.ItemCount; l++)
				{
					this.Items[l].SetText(this.Items[l].GetText().ToUpper());
				}
				this.lastKeyStyle = style;
				return;
			}
			case 2:
				value = StringResolver.LookupString(1204607878);
				break;
			case 3:
				value = StringResolver.LookupString(1204607890);
				break;
			case 4:
				value = StringResolver.LookupString(1204576736);
				break;
			// Toggles every key between caption and subtitle labels. Returning to captions shows
			// keys above 34 on booth type 3; switching to subtitles hides them on booth type 0.
			// Keys with an empty subtitle keep whatever text they already show.
			case 5:
				for (int m = 0; m < this.ItemCount; m++)
				{
					this.Items[m].ShowLabel();
					if (this.isAlternate)
					{
						this.Items[m].SetText(this.Items[m].caption);
						if (m > 34 && BoothScreens.BoothType == 3)
						{
							ElementExtensions.Show(this.Items[m].canvas);
						}
					}
					else
					{
						if (this.Items[m].subtitle != string.Empty)
						{
							this.Items[m].SetText(this.Items[m].subtitle);
						}
						if (m > 34 && BoothScreens.BoothType == 0)
						{
							ElementExtensions.Hide(this.Items[m].canvas);
						}
					}
				}
				// Either direction ends memorize mode and the symbol layout. Case handling is on
				// only when the captions are back.
				this.isMemorizing = false;
				this.isAlternate = !this.isAlternate;
				this.capsEnabled = !this.isAlternate;
				// Shift shows in the caption layout and key 34 shows in the alternate one.
				ElementExtensions.SetVisible(this.Items[19].canvas, !this.isAlternate);
				ElementExtensions.SetVisible(this.Items[34].canvas, this.isAlternate);
				this.isSymbols = false;
				this.Items[33].SetText(this.Items[33].caption);
				this.ApplyLowerCase();
				this.lastKeyStyle = style;
				return;
			// Toggles between detail and subtitle labels. It leaves isAlternate, capsEnabled and
			// the visibility of keys 19 and 34 unchanged.
			case 6:
				for (int n = 0; n < this.ItemCount; n++)
				{
					this.Items[n].ShowLabel();
					if (this.isSymbols)
					{
						if (this.Items[n].subtitle != string.Empty)
						{
							this.Items[n].SetText(this.Items[n].subtitle);
						}
					}
					else
					{
						if (this.Items[n].detail != string.Empty)
						{
							this.Items[n].SetText(this.Items[n].detail);
						}
						if (n > 34 && BoothScreens.BoothType == 0)
						{
							ElementExtensions.Hide(this.Items[n].canvas);
						}
					}
				}
				this.isMemorizing = false;
				this.isSymbols = !this.isSymbols;
				if (this.isSymbols)
				{
					this.Items[34].SetText(this.Items[34].detail);
				}
				else
				{
					this.Items[34].SetText(this.Items[34].caption);
				}
				this.ApplyLowerCase();
				this.lastKeyStyle = style;
				return;
			// The first press after a different mode key restarts at image 0; repeated presses
			// continue from where the last one stopped. Each blank key gets the next path from
			// memorizeSounds, and the index wraps to 0 at the end. Example with 3 paths and 2
			// blank keys: the first press uses images 0 and 1, the second uses 2 and 0.
			case 7:
				if (this.lastKeyStyle != style)
				{
					this.SelectedIndex = 0;
				}
				this.isMemorizing = true;
				for (int m = 0; m < this.ItemCount; m++)
				{
					if (this.Items[m].isBlank)
					{
						this.Items[m].SetImage(this.memorizeSounds[this.SelectedIndex]);
						int next = this.SelectedIndex + 1;
						this.SelectedIndex = next;
						if (next == this.memorizeSounds.Length)
						{
							this.SelectedIndex = 0;
						}
					}
					if (this.Items[m].subtitle != string.Empty)
					{
						this.Items[m].SetText(this.Items[m].subtitle);
					}
					if (m > 34 && BoothScreens.BoothType == 0)
					{
						ElementExtensions.Hide(this.Items[m].canvas);
					}
				}
				this.isAlternate = true;
				this.capsEnabled = false;
				ElementExtensions.SetVisible(this.Items[19].canvas, !this.isAlternate);
				ElementExtensions.SetVisible(this.Items[34].canvas, this.isAlternate);
				this.isSymbols = false;
				this.Items[33].SetText(this.Items[33].caption);
				this.ApplyLowerCase();
				this.lastKeyStyle = style;
				// This case breaks instead of returning, so the sending step below still runs,
				// with value still empty.
				break;
			}
			// Key 30's caption is replaced by a different string before it is typed.
			if (value == StringResolver.LookupString(1204601972))
			{
				value = StringResolver.LookupString(1204564566);
			}
			// A blank key clicked in memorize mode is not typed. Its thumbnail gets a border in
			// the active text's border colour, or white if that text has none. Then a fixed string
			// is sent and the clipboard is pasted into the result box, but only for text-entry
			// commands.
			if (this.isMemorizing && key.isBlank)
			{
				Brush brush = Brushes.White;
				if (Editor.MainWindow.ActiveText.HasBorder())
				{
					brush = new SolidColorBrush(Editor.MainWindow.ActiveText.GetBorderColor());
				}
				ImageLoader.SetBorder(key.thumbnail, brush, 1, 3);
				System.Windows.Forms.SendKeys.Send(StringResolver.LookupString(1204564566));
				// Processes pending messages so the keys just sent are handled before the paste.
				System.Windows.Forms.Application.DoEvents();
				RichTextBox richTextBox = (object)Editor.MainWindow.ResultBox as RichTextBox;
				if (richTextBox != null)
				{
					if (Editor.MainWindow.ActiveText.CommandCode == CommandId.TextEntry || Editor.MainWindow.ActiveText.CommandCode == CommandId.RichTextEntry)
					{
						richTextBox.Paste();
					}
				}
				else
				{
					((RichTextBox)(object)Editor.MainWindow.ResultBox).Paste();
				}
				this.HideInstructionLabel();
				BoothScreens.commandHandler.ReleaseDragCapture();
			}
			else
			{
				// Every other key, including the fixed-string styles, is typed into the focused
				// window.
				System.Windows.Forms.SendKeys.Send(value);
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Lowers the same key ranges that shift raises and clears isShift, which ends a pending shift.
	/// </summary>
	private void ApplyLowerCase()
	{
		for (int i = 0; i < 10; i++)
		{
			this.Items[i].SetText(this.Items[i].GetText().ToLower());
		}
		for (int j = 10; j < 19; j++)
		{
			this.Items[j].SetText(this.Items[j].GetText().ToLower());
		}
		for (int k = 20; k < 27; k++)
		{
			this.Items[k].SetText(this.Items[k].GetText().ToLower());
		}
		for (int l = 35; l < this.ItemCount; l++)
		{
			this.Items[l].SetText(this.Items[l].GetText().ToLower());
		}
		this.isShift = false;
	}

	/// <summary>
	/// Restores the caption layout from any mode: caps handling on, shift key shown, key 34 hidden
	/// and all labels in lower case.
	/// </summary>
	public void ResetKeyboard()
	{
		for (int i = 0; i < this.ItemCount; i++)
		{
			this.Items[i].ShowLabel();
			this.Items[i].SetText(this.Items[i].caption);
		}
		this.isMemorizing = false;
		this.isAlternate = false;
		this.capsEnabled = true;
		this.isSymbols = false;
		this.Items[33].SetText(this.Items[33].caption);
		ElementExtensions.SetVisible(this.Items[19].canvas, true);
		ElementExtensions.SetVisible(this.Items[34].canvas, false);
		this.ApplyLowerCase();
	}

	/// <summary>
	/// Puts key i on key j's row, just right of it. Example: j at left 10 with width 50 and spacing
	/// 4 puts i at left 64.
	/// </summary>
	private void PlaceAfter(int i, int j)
	{
		ElementExtensions.SetPosition(this.Items[i].canvas, ElementExtensions.GetLeft(this.Items[j].canvas) + this.Items[j].GetWidth() + this.Spacing(), ElementExtensions.GetTop(this.Items[j].canvas));
	}

	/// <summary>
	/// Image paths gathered once at construction from the top level of one resource folder;
	/// memorize mode cycles through them using SelectedIndex.
	/// </summary>
	private readonly string[] memorizeSounds = BoothScreens.GetFilePaths(BoothScreens.resourceFolder + ThemeManager.GetLocalizedString(20037) + StringResolver.LookupString(1204564239), BoothScreens.ImageSearchPattern, SearchOption.TopDirectoryOnly, 0);

	/// <summary>
	/// Caps Lock and shift affect typed text only while this is set; the alternate and memorize
	/// layouts clear it.
	/// </summary>
	private bool capsEnabled = true;

	/// <summary>
	/// Set by the shift key and cleared by ApplyLowerCase after the next character or mode change.
	/// </summary>
	private bool isShift;

	/// <summary>
	/// True while subtitle labels from style 5 or style 7 are shown.
	/// </summary>
	private bool isAlternate;

	/// <summary>
	/// True while detail labels from style 6 are shown.
	/// </summary>
	private bool isSymbols;

	/// <summary>
	/// While true, clicking a blank key pastes instead of typing.
	/// </summary>
	private bool isMemorizing;

	/// <summary>
	/// Set only by styles 1, 5, 6 and 7. Style 7 compares against it to decide whether to restart
	/// the image sequence, and typed characters leave it unchanged.
	/// </summary>
	private int lastKeyStyle;
}
