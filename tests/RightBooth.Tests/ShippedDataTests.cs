using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The data shipped beside the program (app/, copied to the output): on a fresh install the new-event wizard lists the
// themes and draws its layout, label, frame and sample-photo previews from it; the data folder gets the corner masks.
// (The wizard closes through BoothScreens.WriteReport, which touches WPF: it is disposed here, not closed.)
public class ShippedDataTests
{
	[Fact]
	public void NewEventWizardOfAFreshInstallDrawsItsPreviews()
	{
		BoothScreens.InitializeStoragePaths();
		string folder = Path.Combine(Path.GetTempPath(), "rb-data-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		BoothScreens.DataFolder = folder;
		BoothScreens.SettingsFolder = folder;
		BoothScreens.InitializeFolders();
		Assert.True(File.Exists(BoothScreens.MaskFolder + "Mask.png"));
		ThemeManager.SaveMode(0);
		ThemeManager.LoadMode();
		DisplayTarget.InitializeDisplays();
		BoothScreens.LayoutFile = string.Empty;
		BoothScreens.UseFixedBackground = BoothScreens.TextShadow = BoothScreens.RoundedFrame = false;
		using (CaptureSetupForm form = new CaptureSetupForm())
		{
			form.Show();
			// the wizard's pages leave the form while they are not shown: their controls are read from its fields
			Func<string, object> field = name => typeof(CaptureSetupForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
			Assert.Equal(BoothScreens.AppFolder + "Layouts/Standard.png", BoothScreens.LayoutFile);
			Assert.Contains("classic", ((ComboBox)field("cmbThemeError")).Items.Cast<string>());
			Assert.Equal(1000, ((PictureBox)field("picLayout")).Image.Width);
			// text shadow: the frame preview with the theme's labels; rounded frame: the layout previews with the sample photo
			((CheckBox)field("chkThemeFrame1")).Checked = true;
			((CheckBox)field("chkThemeFrame2")).Checked = true;
			Assert.Equal(1000, ((PictureBox)field("picThemeFrameSample")).Image.Width);
			Assert.Equal(1000, ((PictureBox)field("picThemeBitSample1")).Image.Width);
		}
		Directory.Delete(folder, true);
	}
}
