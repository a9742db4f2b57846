using System;
using System.IO;
using Xunit;

// Setting overrides: Overrides.txt in the settings folder, read at start and at each run of an event, gives an
// element's stored setting (its text or media file, by its setting key) in place of the one in the event.
public class SettingOverridesTests
{
	[Fact]
	public void OverridesFileAnswersTheElementKeys()
	{
		BoothScreens.SettingsFolder = Path.Combine(Path.GetTempPath(), "rb-overrides-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		Directory.CreateDirectory(BoothScreens.SettingsFolder);
		File.WriteAllText(BoothScreens.SettingsFolder + "Overrides.txt", "Title=Welcome to the party\r\n\r\nPhoto=C:\\media\\a=b.jpg\r\n");
		BoothScreens.LoadSettings2();
		Assert.Equal("Welcome to the party", BoothScreens.GetSetting("title"));
		Assert.Equal("C:\\media\\a=b.jpg", BoothScreens.GetSetting("PHOTO"));
		Assert.Equal(string.Empty, BoothScreens.GetSetting("video"));
		Directory.Delete(BoothScreens.SettingsFolder, true);
	}
}
