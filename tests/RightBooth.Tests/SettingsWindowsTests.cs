using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

// The small settings windows that load under Mono (Windows Forms only): the background-shot prompt of the
// green-screen window and the video result window. The options and event settings windows read WPF statics
// (DisplayTarget, Editor.MainWindow) and are checked by reading.
public class SettingsWindowsTests
{
    private static T Find<T>(Form form, string name) where T : Control
    {
        Control[] found = form.Controls.Find(name, true);
        Assert.Single(found);
        return (T)found[0];
    }

    [Fact]
    public void SettingsDialogClosesWithOk()
    {
        using (SettingsDialog dialog = new SettingsDialog())
        {
            dialog.Show();
            Application.DoEvents();
            Assert.True(dialog.Visible);
            Find<Button>(dialog, "okButton").PerformClick();
            Application.DoEvents();
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            Assert.False(dialog.Visible);
        }
    }

    [Fact]
    public void ResultFormShowsTheFileItWasGiven()
    {
        string file = Path.Combine(Path.GetTempPath(), "result-test-" + Guid.NewGuid().ToString("N") + ".mp4");
        File.WriteAllBytes(file, new byte[4096]);
        try
        {
            using (ResultForm form = new ResultForm { FilePath = file })
            {
                form.Show();
                Application.DoEvents();
                Assert.Equal(file, form.FilePath);
                Assert.Equal(file, Find<TextBox>(form, "fileTextBox").Text);
                Assert.True(Find<Button>(form, "playButton").Enabled);
                Assert.Contains("KB", Find<Label>(form, "infoLabel").Text);
                form.Close();
            }
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void ResultFormWithoutFileOffersNothingToPlay()
    {
        string file = Path.Combine(Path.GetTempPath(), "missing-" + Guid.NewGuid().ToString("N") + ".mp4");
        using (ResultForm form = new ResultForm { FilePath = file })
        {
            form.Show();
            Application.DoEvents();
            Assert.Equal(file, Find<TextBox>(form, "fileTextBox").Text);
            Assert.False(Find<Button>(form, "playButton").Enabled);
            Assert.False(Find<Button>(form, "folderButton").Enabled);
            form.Close();
        }
    }
}
