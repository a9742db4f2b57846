using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

public sealed partial class AppWindow : Form
{
    internal static void SetHandleRegistered(bool registered, MediaKind kind)
    {
        if (registered)
        {
            if (!Editor.MainWindow.Items.Contains(kind))
            {
                Editor.MainWindow.Items.Add(kind);
            }
        }
        else
        {
            Editor.MainWindow.Items.Remove(kind);
        }
    }

    private static void ShowError(int code, ref AppWindow.ErrorContext context)
    {
        Dialogs2.ShowMessage(context.Arguments[1] + StringResolver.LookupString(1204579411) + ThemeManager.GetLocalizedString(code), false, false, false);
    }

    private sealed class LaunchState
    {
        public AppWindow Owner;

        public int StartIndex;

        public int EndIndex;

        // Worker thread of OnStartClick: the background video converted to StartIndex x EndIndex (its width and height,
        // fitted to the display) into the owner's file; OnTimerTick polls MediaConverter.ProgressPercent until 100
        public void Run()
        {
            try
            {
                new MediaConverter().PrepareTileLayout(BoothScreens.SourceVideoPath, this.Owner.savedPath, false, true, this.StartIndex, this.EndIndex, 0, 0, false, 0, BoothScreens.VideoQuality, 0);
            }
            catch (Exception ex)
            {
                BoothScreens.WriteLog(6, 2, ex.Message);
            }
            MediaConverter.ProgressPercent = 100;
        }
    }

    [StructLayout(LayoutKind.Auto)]
    private struct ErrorContext
    {
        public string[] Arguments;
    }
}
