using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Windows.Forms;

public static partial class BoothScreens
{
	// Licence level check: 2, 3 and 4 are the editions LicenseManager.ValidateKey gives.
	// In the trial (no valid licence) a feature is allowed when its caller allows it in the trial.
	public static bool IsLicensedFor(int level, bool showMessage, bool allowTrial)
	{
		if (LicenseManager.IsRestricted())
		{
			if (allowTrial)
			{
				return true;
			}
		}
		else if (LicenseManager.keyType >= 2 && LicenseManager.keyType <= 4 && LicenseManager.keyType >= level)
		{
			return true;
		}
		if (showMessage)
		{
			Dialogs2.ShowMessage(LicenseManager.GetKeyTypeLabel() + StringResolver.LookupString(1204579411) + LicenseManager.GetKeyTypeName(level), false, false, false);
		}
		return false;
	}

	// Writes a line to the log file; category: 0 camera, 1 player, 2 mail, 3 printer, 4 session, 5 video, 6 settings, 7 camera status
	public static void WriteLog(int category, int severity, string message)
	{
		if (!(LogVerbose || LogEvents || severity > 0 && LogErrors))
		{
			return;
		}
		try
		{
			lock (logLock)
			{
				string folder = DataFolder;
				if (string.IsNullOrEmpty(folder))
				{
					folder = EnsureTrailingSlash(Path.GetTempPath());
				}
				string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + category.ToString() + "\t" + severity.ToString() + "\t" + (message ?? string.Empty).Replace("\r", " ").Replace("\n", " ");
				File.AppendAllText(folder + "Log.txt", line + Environment.NewLine);
			}
		}
		catch
		{
		}
	}

	// Logs the message and has the booth window show it in the error window (its timer shows ErrorWindow)
	public static void ShowMessage(int category, int severity, string message)
	{
		WriteLog(category, Math.Max(severity, 1), message);
		LastError = message;
		ShowErrorWindow = true;
	}

	public static bool HasInternetConnection(bool wait)
	{
		int attempts = wait ? 3 : 1;
		for (int i = 0; i < attempts; i++)
		{
			try
			{
				if (NetworkInterface.GetIsNetworkAvailable())
				{
					IPHostEntry entry = Dns.GetHostEntry(ReportMailer.SmtpHost != null && ReportMailer.SmtpHost != string.Empty ? ReportMailer.SmtpHost : "www.microsoft.com");
					if (entry.AddressList.Length > 0)
					{
						IsOffline = false;
						return true;
					}
				}
			}
			catch
			{
			}
			if (i < attempts - 1)
			{
				Thread.Sleep(1000);
			}
		}
		IsOffline = true;
		return false;
	}

	// Opens a page of the program's web site (the address of the About box's link)
	public static void OpenWebPage(string page)
	{
		try
		{
			Process.Start(StringResolver.LookupString(1204577132) + page);
		}
		catch (Exception ex)
		{
			WriteLog(6, 1, ex.Message);
		}
	}

	// About box: looks for a newer version (the licence server check; it reports when there is no connection)
	public static void ccf()
	{
		Cursor.Current = Cursors.WaitCursor;
		bool started = LicenseManager.StartActivation(true);
		Cursor.Current = Cursors.Default;
		if (!started)
		{
			Dialogs2.ShowMessage(ReportMailer.NoConnectionMessage, false, false, false);
		}
	}

	public static string TakeLeft(string text, int length)
	{
		if (text == null)
		{
			return string.Empty;
		}
		if (length <= 0)
		{
			return string.Empty;
		}
		if (length >= text.Length)
		{
			return text;
		}
		return text.Substring(0, length);
	}

	public static string TakeRight(string text, int length)
	{
		if (text == null)
		{
			return string.Empty;
		}
		if (length <= 0)
		{
			return string.Empty;
		}
		if (length >= text.Length)
		{
			return text;
		}
		return text.Substring(text.Length - length);
	}

	// Culture independent number: accepts both '.' and ',' as the decimal sign
	public static double ParseDouble(string text)
	{
		double value;
		if (text == null)
		{
			return 0.0;
		}
		text = text.Trim().Replace(',', '.');
		if (double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
		{
			return value;
		}
		return 0.0;
	}

	// Reads a whole number from a text box, keeps it between minimum and maximum and writes it back
	public static int ReadNumber(TextBox box, int minimum, int maximum)
	{
		int value;
		if (!int.TryParse(box.Text.Trim(), out value))
		{
			value = minimum;
		}
		if (value < minimum)
		{
			value = minimum;
		}
		if (value > maximum)
		{
			value = maximum;
		}
		box.Text = value.ToString();
		return value;
	}

	// Multi-line text kept on one line of a settings file
	public static string EncodeText(string text)
	{
		if (text == null)
		{
			return string.Empty;
		}
		return text.Replace("\r\n", "\n").Replace('\n', '\u00fe');
	}

	public static string DecodeText(string text)
	{
		if (text == null)
		{
			return string.Empty;
		}
		return text.Replace("\u00fe", Environment.NewLine);
	}

	// The key of a "key=value" line, without spaces
	public static string GetKeyPart(string line, int separatorIndex)
	{
		return line.Substring(0, separatorIndex).Trim();
	}

	// Date and time stamp that names the files of one session
	public static string CreateSessionStamp()
	{
		return DateTime.Now.ToString("yyyyMMdd_HHmmss");
	}

	// Replaces the user and session tokens of a text; [copies] is the count of a copies button
	public static string ExpandTokens(string text, MediaKind kind)
	{
		if (string.IsNullOrEmpty(text) || text.IndexOf('[') < 0)
		{
			return text ?? string.Empty;
		}
		DateTime now = DateTime.Now;
		text = ReplaceToken(text, "[firstname]", FirstName);
		text = ReplaceToken(text, "[lastname]", LastName);
		text = ReplaceToken(text, "[name]", (FirstName + " " + LastName).Trim());
		text = ReplaceToken(text, "[email]", MailAddress);
		text = ReplaceToken(text, "[phone]", PhoneNumber);
		text = ReplaceToken(text, "[field1]", UserField1);
		text = ReplaceToken(text, "[field2]", UserField2);
		text = ReplaceToken(text, "[field3]", UserField3);
		text = ReplaceToken(text, "[event]", EventName);
		text = ReplaceToken(text, "[date]", now.ToShortDateString());
		text = ReplaceToken(text, "[time]", now.ToShortTimeString());
		text = ReplaceToken(text, "[count]", SessionCount.ToString());
		text = ReplaceToken(text, "[photos]", PhotoCount.ToString());
		if ((int)kind >= 80 && (int)kind - 80 < MediaCounts.Length)
		{
			text = ReplaceToken(text, "[copies]", MediaCounts[(int)kind - 80].ToString());
		}
		return text;
	}

	private static string ReplaceToken(string text, string token, string value)
	{
		int index = text.IndexOf(token, StringComparison.OrdinalIgnoreCase);
		while (index >= 0)
		{
			text = text.Substring(0, index) + (value ?? string.Empty) + text.Substring(index + token.Length);
			index = text.IndexOf(token, index + (value ?? string.Empty).Length, StringComparison.OrdinalIgnoreCase);
		}
		return text;
	}

	public static string[] ShowOpenFileDialog(ref string folder, string filter, bool multiSelect)
	{
		using (OpenFileDialog dialog = new OpenFileDialog())
		{
			dialog.Filter = filter;
			dialog.Multiselect = multiSelect;
			dialog.RestoreDirectory = true;
			if (folder != null && Directory.Exists(folder))
			{
				dialog.InitialDirectory = folder;
			}
			if (dialog.ShowDialog() == DialogResult.OK && dialog.FileNames.Length > 0)
			{
				folder = EnsureTrailingSlash(Path.GetDirectoryName(dialog.FileNames[0]));
				return dialog.FileNames;
			}
		}
		return null;
	}

	public static string BrowseForFile(string folder, string title, string filter)
	{
		using (OpenFileDialog dialog = new OpenFileDialog())
		{
			dialog.Title = title;
			dialog.Filter = filter;
			dialog.RestoreDirectory = true;
			if (folder != null && Directory.Exists(folder))
			{
				dialog.InitialDirectory = folder;
			}
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				return dialog.FileName;
			}
		}
		return string.Empty;
	}

	public static string ShowSaveFileDialog(string folder, string fileName, string filter)
	{
		using (SaveFileDialog dialog = new SaveFileDialog())
		{
			dialog.Filter = filter;
			dialog.FileName = fileName;
			dialog.OverwritePrompt = true;
			dialog.RestoreDirectory = true;
			if (folder != null && Directory.Exists(folder))
			{
				dialog.InitialDirectory = folder;
			}
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				return dialog.FileName;
			}
		}
		return string.Empty;
	}

	// Lets the user pick one item (an item is a folder of the item folder)
	public static string ChooseItem(ref string itemName, string folder, bool mustExist)
	{
		using (FolderBrowserDialog dialog = new FolderBrowserDialog())
		{
			dialog.ShowNewFolderButton = !mustExist;
			if (folder != null && Directory.Exists(folder))
			{
				dialog.SelectedPath = folder;
			}
			if (dialog.ShowDialog() == DialogResult.OK && (!mustExist || Directory.Exists(dialog.SelectedPath)))
			{
				itemName = Path.GetFileName(dialog.SelectedPath.TrimEnd('\\', '/'));
				return EnsureTrailingSlash(dialog.SelectedPath);
			}
		}
		return null;
	}

	private static readonly object logLock = new object();
}
