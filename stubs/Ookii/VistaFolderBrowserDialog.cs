// Stand-in for Ookii.Dialogs.WinForms' VistaFolderBrowserDialog (the Vista-style folder picker), which can't be
// had here. Written from its callers (BoothScreens.BrowseForFolder, Editor.ExportWindow): the same properties,
// shown through Windows Forms' own FolderBrowserDialog.
using System;
using System.Windows.Forms;

namespace Ookii.Dialogs.WinForms
{
	public sealed class VistaFolderBrowserDialog
	{
		public string Description { get; set; } = string.Empty;

		public Environment.SpecialFolder RootFolder { get; set; } = Environment.SpecialFolder.Desktop;

		public string SelectedPath { get; set; } = string.Empty;

		public bool ShowNewFolderButton { get; set; } = true;

		public DialogResult ShowDialog()
		{
			return this.ShowDialog(null);
		}

		public DialogResult ShowDialog(IWin32Window owner)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.Description = this.Description;
				dialog.RootFolder = this.RootFolder;
				dialog.SelectedPath = this.SelectedPath;
				dialog.ShowNewFolderButton = this.ShowNewFolderButton;
				DialogResult result = owner == null ? dialog.ShowDialog() : dialog.ShowDialog(owner);
				if (result == DialogResult.OK)
				{
					this.SelectedPath = dialog.SelectedPath;
				}
				return result;
			}
		}
	}
}
