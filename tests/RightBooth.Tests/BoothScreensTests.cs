using System.IO;
using System.Windows.Forms;
using Xunit;

// The global module under Mono: it loads with its WPF statics kept apart, and a Windows Forms window that uses it opens.
public class BoothScreensTests
{
    [Fact]
    public void StartUpFoldersAreCreatedAndTheEventTypeWindowOpens()
    {
        BoothScreens.InitializeStoragePaths();
        BoothScreens.InitializeFolders();
        Assert.True(Directory.Exists(BoothScreens.SettingsFolder));
        Assert.True(Directory.Exists(BoothScreens.TempFolder));
        Assert.True(Directory.Exists(BoothScreens.EventsFolder));
        using (ChoiceForm form = new ChoiceForm())
        {
            form.Show();
            Application.DoEvents();
            Assert.Equal(AppMode.None, ChoiceForm.CurrentState);
            form.Close();
        }
    }

    [Fact]
    public void PhotosGoToTheDefaultOutputFolderUntilAnEventNamesItsOwn()
    {
        BoothScreens.InitializeStoragePaths();
        BoothScreens.InitializeFolders();
        Assert.True(Directory.Exists(BoothScreens.GetOutputFolder()));
        string folder = Path.Combine(Path.GetTempPath(), "rb-output-" + System.Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        BoothScreens.EventFile = folder + "Party.rbe";
        BoothScreens.OutputFolder = folder + "Photos" + Path.DirectorySeparatorChar;
        BoothScreens.SaveEvent();
        BoothScreens.OutputFolder = string.Empty;
        BoothScreens.InitializeFolders();
        BoothScreens.LoadEvent(folder + "Party.rbe");
        Assert.Equal(folder + "Photos" + Path.DirectorySeparatorChar, BoothScreens.GetOutputFolder());
        BoothScreens.OutputFolder = string.Empty;
        BoothScreens.SetBaseFolder(BoothScreens.DefaultFolder);
        Directory.Delete(folder, true);
    }

    [Fact]
    public void FitSizeKeepsTheAspectInsideTheBox()
    {
        int width, height;
        BoothScreens.FitSize(1920, 1080, 800, 800, out width, out height);
        Assert.Equal(800, width);
        Assert.Equal(450, height);
        BoothScreens.FitSize(1080, 1920, 800, 800, out width, out height);
        Assert.Equal(450, width);
        Assert.Equal(800, height);
    }
}
