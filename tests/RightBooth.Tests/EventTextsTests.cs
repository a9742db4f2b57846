using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Event texts: the English event language shipped beside the program (Languages/English.txt) is a new event's
// language; the screens' texts, the e-mail texts and their descriptions come from it, and the new-event wizard's
// language list copes with it being the only one.
public class EventTextsTests
{
	[Fact]
	public void NewEventGetsTheShippedEnglishTexts()
	{
		BoothScreens.InitializeStoragePaths();
		string folder = Path.Combine(Path.GetTempPath(), "rb-texts-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		BoothScreens.DataFolder = folder;
		BoothScreens.SettingsFolder = folder;
		BoothScreens.InitializeFolders();
		BoothScreens.LoadDeviceLists();
		BoothScreens.LanguageId = -1;
		BoothScreens.TextOverrides.Clear();
		BoothScreens.ApplyLanguage();
		Assert.Equal("English", BoothScreens.GetLanguageName(BoothScreens.DefaultLanguage));
		// the Start screen's line, a text of two lines, and a text's description and wording in the options window
		Assert.Equal("Touch the screen to start", BoothScreens.GetText(0));
		Assert.Equal("Thank you for visiting our booth.\r\nHere is your souvenir.", BoothScreens.GetText(139));
		BoothScreens.TextEntry subject = BoothScreens.TextEntries.Find(entry => entry.Id == 140);
		Assert.Equal("Report e-mail: the subject", subject.Title);
		Assert.Equal("Photo booth report", subject.Value);
		// a guest's language button for a language that is not installed keeps the English texts
		BoothScreens.SetLanguage(2);
		Assert.Equal("I agree", BoothScreens.GetText(70));
		BoothScreens.SetLanguage(0);
		// the wizard of a program in French selects the French event language, which is not installed: the default
		ThemeManager.SaveMode(1);
		ThemeManager.LoadMode();
		DisplayTarget.InitializeDisplays();
		BoothScreens.LanguageId = 0;
		try
		{
			using (CaptureSetupForm form = new CaptureSetupForm())
			{
				Func<string, object> field = name => typeof(CaptureSetupForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
				Assert.Equal(0, ((ListBox)field("lstLanguage")).SelectedIndex);
				Assert.Equal("Welcome!", ((TextBox)field("txtLanguage")).Text);
			}
		}
		finally
		{
			BoothScreens.LanguageId = -1;
			ThemeManager.SaveMode(0);
			ThemeManager.LoadMode();
			Directory.Delete(folder, true);
		}
	}
}
