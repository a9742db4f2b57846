/*
 * Holds the display language mode and the dark-theme flag, and applies both to WinForms and WPF
 * controls. LoadMode reads the saved mode from the settings folder. On first run it derives the
 * mode from the culture code, saves it and shows a selection dialog. LoadLocalizedStrings then
 * fills the numbered string table from the per-mode language file and rebuilds the display-name
 * map from it. ApplyDarkTheme and ApplyWpfThemeTo walk control trees, recoloring when IsDarkTheme
 * is set and replacing the text of controls whose Tag holds a positive string number, so the
 * strings must be loaded before forms are themed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

public static partial class ThemeManager
{
	public static System.Drawing.Color GetTextColor()
	{
		System.Drawing.Color result;
		// Dark theme yields black text and light theme dim gray.
		if (ThemeManager.IsDarkTheme)
		{
			result = System.Drawing.Color.Black;
		}
		else
		{
			result = System.Drawing.Color.DimGray;
		}
		return result;
	}

	public static string GetThemeName()
	{
		string result;
		if (ThemeManager.IsDarkTheme)
		{
			result = StringResolver.LookupString(1204576816);
		}
		else
		{
			result = StringResolver.LookupString(1204576824);
		}
		return result;
	}

	/// <summary>
	/// Matches the lowercased input against five resolved keys and returns localized string 20026
	/// plus the matching position. For example, a match at index 2 returns string 20028. No match
	/// falls back to 20026, the same result as the first key. A null input throws at ToLower.
	/// </summary>
	public static string LookupLanguageId(string x)
	{
		string[] array = new string[]
		{
			StringResolver.LookupString(1204576768),
			StringResolver.LookupString(1204576780),
			StringResolver.LookupString(1204576791),
			StringResolver.LookupString(1204576870),
			StringResolver.LookupString(1204576890)
		};
		x = x.ToLower();
		for (int i = 0; i < array.Length; i++)
		{
			if (x == array[i])
			{
				return ThemeManager.GetLocalizedString(20026 + i);
			}
		}
		return ThemeManager.GetLocalizedString(20026);
	}

	public static void SaveMode(int x)
	{
		ThemeManager.CurrentMode = x;
		// The mode is written as plain decimal text to the file that LoadMode reads back with
		// Convert.ToInt32.
		File.WriteAllText(BoothScreens.SettingsFolder + StringResolver.LookupString(1204576838), x.ToString());
	}

	/// <summary>
	/// Returns early when the data folder already holds the file or the mode is 0. Otherwise it
	/// copies the file from the app folder when present, overwriting, then starts RunUpdater on a
	/// new thread and opens a LoadingForm.
	/// </summary>
	public static void InitializeUpdater()
	{
		if (File.Exists(BoothScreens.DataFolder + StringResolver.LookupString(1204576856)))
		{
			return;
		}
		if (ThemeManager.CurrentMode == 0)
		{
			return;
		}
		if (File.Exists(BoothScreens.AppFolder + StringResolver.LookupString(1204576856)))
		{
			File.Copy(BoothScreens.AppFolder + StringResolver.LookupString(1204576856), BoothScreens.DataFolder + StringResolver.LookupString(1204576856), true);
		}
		// The ThreadStart is created once, bound to SharedInstance and cached in StartDelegate, so
		// repeat calls reuse it.
		Thread thread = new Thread(ThemeManager.ThreadStartHolder.StartDelegate ?? (ThemeManager.ThreadStartHolder.StartDelegate = new ThreadStart(ThemeManager.ThreadStartHolder.SharedInstance.RunUpdater)));
		thread.Start();
		new LoadingForm(ThemeManager.GetLocalizedString(19997), true);
	}

	/// <summary>
	/// Inverse of GetDisplayName: a linear scan returns the key of the first entry whose value
	/// equals x, and input with no match is returned unchanged.
	/// </summary>
	public static string ReverseLookupName(string x)
	{
		foreach (KeyValuePair<string, string> keyValuePair in ThemeManager.DisplayNames)
		{
			if (keyValuePair.Value == x)
			{
				return keyValuePair.Key;
			}
		}
		return x;
	}

	/// <summary>
	/// Maps localized text to its fixed name; unknown text is returned as given.
	/// </summary>
	public static string GetDisplayName(string x)
	{
		string result;
		if (ThemeManager.DisplayNames.TryGetValue(x, out result))
		{
			return result;
		}
		return x;
	}

	public static void LoadMode()
	{
		if (File.Exists(BoothScreens.SettingsFolder + StringResolver.LookupString(1204576838)))
		{
			// Convert.ToInt32 throws if the settings file does not hold a number.
			ThemeManager.CurrentMode = Convert.ToInt32(File.ReadAllText(BoothScreens.SettingsFolder + StringResolver.LookupString(1204576838)));
			// A stored mode of 4 is turned into 0 both in memory and on disk.
			if (ThemeManager.CurrentMode == 4)
			{
				ThemeManager.CurrentMode = 0;
				ThemeManager.SaveMode(0);
			}
		}
		else
		{
			// First run: three known culture codes map to modes 3, 1 and 2, and any other code
			// gets mode 0, which is saved at once.
			string text = BoothScreens.GetCultureCode();
			if (text == StringResolver.LookupString(1204576684))
			{
				ThemeManager.SaveMode(3);
			}
			else if (text == StringResolver.LookupString(1204576693))
			{
				ThemeManager.SaveMode(1);
			}
			else if (text == StringResolver.LookupString(1204576702))
			{
				ThemeManager.SaveMode(2);
			}
			else
			{
				ThemeManager.SaveMode(0);
			}
			ThemeManager.LoadLocalizedStrings();
			ModeSelectDialog modeSelectDialog = new ModeSelectDialog();
			modeSelectDialog.ShowDialog();
		}
		ThemeManager.LoadLocalizedStrings();
	}

	/// <summary>
	/// A missing number comes back as its decimal text, so 4288 with no entry yields "4288". A gap
	/// in the language file therefore shows up as a number on screen instead of throwing.
	/// </summary>
	public static string GetLocalizedString(int x)
	{
		string result;
		if (ThemeManager.LocalizedStrings.TryGetValue(x, out result))
		{
			return result;
		}
		return x.ToString();
	}

	private static void LocalizeControl(System.Windows.Forms.Control x)
	{
		// Microsoft.VisualBasic's Information.IsNumeric: Mono on Debian lacks that assembly
		double tag;
		// Convert.ToString turns a null Tag into an empty string, which fails TryParse, so
		// untagged controls keep their text; zero or negative tags are also skipped.
		if (double.TryParse(Convert.ToString(x.Tag), out tag))
		{
			int num = Convert.ToInt32(x.Tag);
			if (num > 0)
			{
				x.Text = ThemeManager.GetLocalizedString(num);
			}
		}
	}

	/// <summary>
	/// Branches are tested in order and only one applies. A Button or ComboBox changes only when
	/// its back color is exactly Silver. The final branch covers only controls left White or
	/// Transparent, plus CheckedListBoxes; Transparent ones get white text but keep their
	/// background. Every child is then recursed into, whichever branch matched.
	/// </summary>
	private static void ApplyDarkToControl(System.Windows.Forms.Control x)
	{
		if (x is System.Windows.Forms.Button || x is System.Windows.Forms.ComboBox)
		{
			if (x.BackColor == System.Drawing.Color.Silver)
			{
				x.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
				x.BackColor = System.Drawing.Color.FromArgb(100, 100, 100);
			}
		}
		else if (x is System.Windows.Forms.DataGridView)
		{
			System.Windows.Forms.DataGridView dataGridView = x as System.Windows.Forms.DataGridView;
			dataGridView.BackgroundColor = System.Drawing.Color.FromArgb(33, 33, 39);
			dataGridView.ForeColor = System.Drawing.Color.Black;
		}
		else if (x is System.Windows.Forms.TabPage || x is System.Windows.Forms.TrackBar)
		{
			x.BackColor = System.Drawing.Color.FromArgb(33, 33, 39);
		}
		else if (x is System.Windows.Forms.TextBox)
		{
			x.BackColor = System.Drawing.Color.LightGray;
		}
		else if (x is System.Windows.Forms.NumericUpDown)
		{
			x.ForeColor = System.Drawing.Color.Black;
		}
		else if (x.BackColor == System.Drawing.Color.White || x.BackColor == System.Drawing.Color.Transparent || x is System.Windows.Forms.CheckedListBox)
		{
			x.ForeColor = System.Drawing.Color.White;
			if (x.BackColor != System.Drawing.Color.Transparent)
			{
				x.BackColor = System.Drawing.Color.FromArgb(33, 33, 39);
			}
		}
		foreach (object obj in x.Controls)
		{
			ThemeManager.ApplyDarkToControl((System.Windows.Forms.Control)obj);
		}
	}

	public static void ApplyDarkTheme(System.Windows.Forms.Form x)
	{
		if (ThemeManager.IsDarkTheme)
		{
			// The form itself gets a darker gray (26,26,26) than the (33,33,39) used on child
			// controls.
			x.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
			foreach (object obj in x.Controls)
			{
				ThemeManager.ApplyDarkToControl((System.Windows.Forms.Control)obj);
			}
		}
		// Localization runs whether or not the dark theme is on.
		ThemeManager.LocalizeControlTree(x);
	}

	private static void LocalizeControlTree(System.Windows.Forms.Control x)
	{
		// Only TextBox and DataGridView take their RightToLeft setting from the current language.
		// Every control, the root included, then gets its Tag text before its children are
		// visited.
		if (x is System.Windows.Forms.TextBox || x is System.Windows.Forms.DataGridView)
		{
			if (ImageLoader.IsRightToLeftLanguage())
			{
				x.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			}
			else
			{
				x.RightToLeft = System.Windows.Forms.RightToLeft.No;
			}
		}
		ThemeManager.LocalizeControl(x);
		foreach (object obj in x.Controls)
		{
			ThemeManager.LocalizeControlTree((System.Windows.Forms.Control)obj);
		}
	}

	/// <summary>
	/// Walks the visual tree through VisualTreeHelper, so an element whose template has not been
	/// applied yet contributes no children. Each child is recolored by the first type it matches,
	/// then recursed into.
	/// </summary>
	private static void ApplyWpfDarkTheme(System.Windows.FrameworkElement x)
	{
		Brush brush = new SolidColorBrush(Color.FromRgb(33, 33, 33));
		for (int i = 0; i < VisualTreeHelper.GetChildrenCount(x); i++)
		{
			FrameworkElement frameworkElement = (FrameworkElement)VisualTreeHelper.GetChild(x, i);
			Canvas canvas = frameworkElement as Canvas;
			if (canvas != null)
			{
				canvas.Background = new SolidColorBrush(Color.FromRgb(44, 44, 47));
			}
			else
			{
				Button button = frameworkElement as Button;
				if (button != null)
				{
					// Brush equality here is by instance, so only buttons still using the shared
					// Brushes.White object are darkened; a separately created white brush is left
					// alone.
					if (button.Background.Equals(Brushes.White))
					{
						button.Foreground = Brushes.White;
						button.Background = brush;
					}
				}
				else
				{
					System.Windows.Controls.Label label = frameworkElement as System.Windows.Controls.Label;
					if (label != null)
					{
						object background = label.Background;
						SolidColorBrush solidColorBrush = background as SolidColorBrush;
						// Only a background of exactly (192,192,192) becomes near-black, but every
						// label gets white text.
						if (solidColorBrush != null && solidColorBrush.Color.R == 192 && solidColorBrush.Color.G == 192 && solidColorBrush.Color.B == 192)
						{
							label.Background = new SolidColorBrush(Color.FromRgb(20, 20, 20));
						}
						label.Foreground = Brushes.White;
					}
					else
					{
						System.Windows.Controls.CheckBox checkBox = frameworkElement as System.Windows.Controls.CheckBox;
						if (checkBox != null)
						{
							checkBox.Foreground = Brushes.White;
						}
						else
						{
							System.Windows.Controls.RadioButton radioButton = frameworkElement as System.Windows.Controls.RadioButton;
							if (radioButton != null)
							{
								radioButton.Foreground = Brushes.White;
							}
							else
							{
								System.Windows.Controls.Expander expander = frameworkElement as System.Windows.Controls.Expander;
								if (expander != null)
								{
									expander.Foreground = Brushes.White;
									expander.Background = new SolidColorBrush(Color.FromRgb(20, 20, 20));
								}
								else
								{
									// Editor elements handle their own look: NumericInput switches
									// to its light gray background and IItemView is told to
									// Refresh.
									Editor.NumericInput numericInput = frameworkElement as Editor.NumericInput;
									if (numericInput != null)
									{
										numericInput.SetLightGrayBackground();
									}
									else
									{
										Editor.IItemView refreshable = frameworkElement as Editor.IItemView;
										if (refreshable != null)
										{
											refreshable.Refresh();
										}
									}
								}
							}
						}
					}
				}
			}
			ThemeManager.ApplyWpfDarkTheme(frameworkElement);
		}
	}

	public static void ApplyWpfThemeTo(System.Windows.FrameworkElement x, System.Windows.FrameworkElement y)
	{
		// Both passes start from y's children, so y itself is neither recolored nor relabeled.
		if (ThemeManager.IsDarkTheme)
		{
			ThemeManager.ApplyWpfDarkTheme(y);
		}
		ThemeManager.LocalizeWpfElement(y);
	}

	private static void LocalizeWpfElement(System.Windows.FrameworkElement x)
	{
		for (int i = 0; i < VisualTreeHelper.GetChildrenCount(x); i++)
		{
			FrameworkElement frameworkElement = (FrameworkElement)VisualTreeHelper.GetChild(x, i);
			// Convert.ToInt32 returns 0 for a null Tag, so untagged elements are skipped without
			// error.
			int num = Convert.ToInt32(frameworkElement.Tag);
			if (num > 0)
			{
				string text = ThemeManager.GetLocalizedString(num);
				System.Windows.Controls.Button button = frameworkElement as System.Windows.Controls.Button;
				if (button != null)
				{
					button.Content=(text);
				}
				else
				{
					System.Windows.Controls.Label label = frameworkElement as System.Windows.Controls.Label;
					if (label != null)
					{
						label.Content=(text);
					}
					else
					{
						System.Windows.Controls.CheckBox checkBox = frameworkElement as System.Windows.Controls.CheckBox;
						if (checkBox != null)
						{
							checkBox.Content=(text);
						}
						else
						{
							System.Windows.Controls.RadioButton radioButton = frameworkElement as System.Windows.Controls.RadioButton;
							if (radioButton != null)
							{
								radioButton.Content=(text);
							}
							else
							{
								System.Windows.Controls.Expander expander = frameworkElement as System.Windows.Controls.Expander;
								if (expander != null)
								{
									// An Expander shows the text as its Header; the other types
									// take it as Content.
									expander.Header=(text);
								}
								else
								{
									// CheckBox and RadioButton derive from ToggleButton and are
									// caught above, so this last case covers other toggle types.
									System.Windows.Controls.Primitives.ToggleButton toggleButton = frameworkElement as System.Windows.Controls.Primitives.ToggleButton;
									if (toggleButton != null)
									{
										toggleButton.Content=(text);
									}
								}
							}
						}
					}
				}
			}
			ThemeManager.LocalizeWpfElement(frameworkElement);
		}
	}

	internal static void LoadLocalizedStrings()
	{
		string text = BoothScreens.LanguageFolder + StringResolver.LookupString(1204576647) + ThemeManager.CurrentMode.ToString() + StringResolver.LookupString(1204576661);
		// The mode-0 file is used whenever the current mode has no file of its own.
		if (!File.Exists(text))
		{
			// only the English texts (mode 0) ship
			text = BoothScreens.LanguageFolder + StringResolver.LookupString(1204576647) + 0.ToString() + StringResolver.LookupString(1204576661);
		}
		string text2 = string.Empty;
		int num = 0;
		// The table is cleared before the file check, so a missing fallback file leaves it empty
		// and every lookup returns its bare number.
		ThemeManager.LocalizedStrings.Clear();
		if (File.Exists(text))
		{
			using (StreamReader streamReader = File.OpenText(text))
			{
				string text3;
				while ((text3 = streamReader.ReadLine()) != null)
				{
					// Parses line by line. A line starting with the first marker closes the open
					// entry. A line starting with the second marker opens a new entry, splitting
					// number from first text at the first separator. Other lines are appended to
					// the open entry with a resolved joiner. An entry is committed only when the
					// next marker line is read, and lines with no open entry are dropped.
					if (BoothScreens.TakeLeft(text3, 1) == StringResolver.LookupString(1204576736))
					{
						if (num > 0)
						{
							// Dictionary.Add throws on a repeated number, so each number may
							// appear only once per file.
							ThemeManager.LocalizedStrings.Add(num, text2);
							num = 0;
						}
					}
					else if (BoothScreens.TakeLeft(text3, 1) == StringResolver.LookupString(1204576744))
					{
						if (num > 0)
						{
							ThemeManager.LocalizedStrings.Add(num, text2);
							num = 0;
						}
						text3 = text3.Substring(1);
						string[] array = text3.Split(BoothScreens.SeparatorChars, 2);
						// 0 doubles as the no-open-entry state, so an entry numbered 0 or below is
						// never stored.
						num = Convert.ToInt32(array[0]);
						text2 = array[1];
					}
					else if (num > 0)
					{
						text2 = text2 + StringResolver.LookupString(1204576752) + text3;
					}
				}
			}
		}
		ThemeManager.DisplayNames.Clear();
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11000), StringResolver.LookupString(1204576761));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11001), StringResolver.LookupString(1204576709));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11002), StringResolver.LookupString(1204576723));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11003), StringResolver.LookupString(1204576550));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11004), StringResolver.LookupString(1204576567));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11005), StringResolver.LookupString(1204576526));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11006), StringResolver.LookupString(1204576615));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11007), StringResolver.LookupString(1204576636));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11008), StringResolver.LookupString(1204576593));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11009), StringResolver.LookupString(1204576417));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11010), StringResolver.LookupString(1204576433));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11011), StringResolver.LookupString(1204576384));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11012), StringResolver.LookupString(1204576397));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11013), StringResolver.LookupString(1204576480));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11014), StringResolver.LookupString(1204567403));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11015), StringResolver.LookupString(1204576501));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11016), StringResolver.LookupString(1204576457));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11017), StringResolver.LookupString(1204576476));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11018), StringResolver.LookupString(1204576301));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11019), StringResolver.LookupString(1204576318));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11020), StringResolver.LookupString(1204576273));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11021), StringResolver.LookupString(1204576355));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11022), StringResolver.LookupString(1204576374));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11023), StringResolver.LookupString(1204576325));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11024), StringResolver.LookupString(1204576344));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11025), StringResolver.LookupString(1204578219));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11026), StringResolver.LookupString(1204578239));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11027), StringResolver.LookupString(1204578195));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11028), StringResolver.LookupString(1204578281));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11029), StringResolver.LookupString(1204578301));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11047), StringResolver.LookupString(1204578252));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11048), StringResolver.LookupString(1204578271));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11030), StringResolver.LookupString(1204578099));
		ThemeManager.DisplayNames.Add(StringResolver.LookupString(1204578051), StringResolver.LookupString(1204578051));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11031), StringResolver.LookupString(1204564441));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11032), StringResolver.LookupString(1204578074));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11033), StringResolver.LookupString(1204578149));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11034), StringResolver.LookupString(1204578161));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11035), StringResolver.LookupString(1204578112));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11036), StringResolver.LookupString(1204578126));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11037), StringResolver.LookupString(1204577958));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11038), StringResolver.LookupString(1204577982));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11039), StringResolver.LookupString(1204577942));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11040), StringResolver.LookupString(1204578020));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11041), StringResolver.LookupString(1204578046));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11042), StringResolver.LookupString(1204578008));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11043), StringResolver.LookupString(1204577842));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11044), StringResolver.LookupString(1204577792));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11045), StringResolver.LookupString(1204577818));
		ThemeManager.DisplayNames.Add(ThemeManager.GetLocalizedString(11046), StringResolver.LookupString(1204577908));
	}

	/// <summary>
	/// Keys are localized display text and values are fixed names; read by GetDisplayName and
	/// ReverseLookupName.
	/// </summary>
	private static readonly Dictionary<string, string> DisplayNames = new Dictionary<string, string>();

	/// <summary>
	/// Number-to-text table filled only by LoadLocalizedStrings and read by GetLocalizedString.
	/// </summary>
	private static readonly Dictionary<int, string> LocalizedStrings = new Dictionary<int, string>();

	/// <summary>
	/// Selects which language file LoadLocalizedStrings opens; 0 is also the fallback file's
	/// number.
	/// </summary>
	public static int CurrentMode = 0;

	/// <summary>
	/// Starts on, so forms are recolored unless something turns it off before they are built.
	/// </summary>
	public static bool IsDarkTheme = true;

	[Serializable]
	private sealed partial class ThreadStartHolder
	{
		public ThreadStartHolder()
		{
		}

		/// <summary>
		/// Cached by InitializeUpdater on first use.
		/// </summary>
		public static ThreadStart StartDelegate;

		public static readonly ThemeManager.ThreadStartHolder SharedInstance = new ThemeManager.ThreadStartHolder();
	}
}
