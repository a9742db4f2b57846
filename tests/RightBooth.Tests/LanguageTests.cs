using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

// Language and theme: the language file shipped beside the program (Languages/Strings0.txt, English) is read at
// start and gives the forms their texts by their numeric tags; the dark theme recolours them.
public class LanguageTests
{
	[Fact]
	public void ShippedEnglishTextsAndDarkThemeReachAForm()
	{
		BoothScreens.InitializeStoragePaths();
		BoothScreens.SettingsFolder = Path.Combine(Path.GetTempPath(), "rb-language-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		Directory.CreateDirectory(BoothScreens.SettingsFolder);
		// mode 4 (a language no longer offered) falls back to English and is saved so
		ThemeManager.SaveMode(4);
		ThemeManager.LoadMode();
		Assert.Equal(0, ThemeManager.CurrentMode);
		Assert.Equal("0", File.ReadAllText(BoothScreens.SettingsFolder + "Language.txt"));
		Assert.Equal("Camera preview", ThemeManager.GetLocalizedString(4288));
		ThemeManager.IsDarkTheme = true;
		using (ExportDialog dialog = new ExportDialog())
		{
			// tag 79 is an entry of two lines
			Assert.Equal("An event package holds the event file, its screens and its media files in one file.\r\nExport the event to a package to copy it to another computer, then import it there.", FormDriver.Find<Label>(dialog, "label13").Text);
			Assert.Equal(Color.FromArgb(26, 26, 26), dialog.BackColor);
			Assert.Equal(Color.FromArgb(100, 100, 100), FormDriver.Find<Button>(dialog, "button2").BackColor);
		}
		Directory.Delete(BoothScreens.SettingsFolder, true);
	}
}
