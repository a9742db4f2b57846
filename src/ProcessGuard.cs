using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

// Keeps the booth running: a small watchdog process starts the program again whenever it is not running,
// until Stop is called. IsRunning and RunAsAdmin are preferences (LoadSettings / WriteReport).
public static class ProcessGuard
{
	// Keep the program running under the watchdog.
	public static bool IsRunning;

	// The watchdog starts the program with administrator rights.
	public static bool RunAsAdmin;

	private static string GuardFile
	{
		get
		{
			return Path.Combine(Path.GetTempPath(), Application.ProductName + ".guard");
		}
	}

	private static string StopFile
	{
		get
		{
			return Path.Combine(Path.GetTempPath(), Application.ProductName + ".guard.stop");
		}
	}

	// Starts the watchdog unless it runs already. True when it was started: it then starts the program
	// itself, so the caller ends this one.
	public static bool StartIfNotRunning()
	{
		if (ProcessGuard.IsGuardAlive())
		{
			return false;
		}
		try
		{
			if (File.Exists(ProcessGuard.StopFile))
			{
				File.Delete(ProcessGuard.StopFile);
			}
			Process guard = Process.Start(ProcessGuard.CreateStartInfo(Application.ExecutablePath));
			File.WriteAllText(ProcessGuard.GuardFile, guard.Id.ToString());
			return true;
		}
		catch (Exception)
		{
			return false;
		}
	}

	// Ends the watchdog, so that the program can close for good.
	public static void Stop()
	{
		if (!ProcessGuard.IsGuardAlive())
		{
			return;
		}
		File.WriteAllText(ProcessGuard.StopFile, string.Empty);
		File.Delete(ProcessGuard.GuardFile);
	}

	private static bool IsGuardAlive()
	{
		int id;
		if (!File.Exists(ProcessGuard.GuardFile) || !int.TryParse(File.ReadAllText(ProcessGuard.GuardFile).Trim(), out id))
		{
			return false;
		}
		try
		{
			return !Process.GetProcessById(id).HasExited;
		}
		catch (ArgumentException)
		{
			return false;
		}
	}

	// The watchdog (Windows PowerShell): every 5 seconds, while no stop file is there, start the program if no
	// process of that name runs.
	private static ProcessStartInfo CreateStartInfo(string exe)
	{
		string name = Path.GetFileNameWithoutExtension(exe);
		string start = "Start-Process -FilePath '" + exe.Replace("'", "''") + "'" + (ProcessGuard.RunAsAdmin ? " -Verb RunAs" : string.Empty);
		ProcessStartInfo info = new ProcessStartInfo();
		info.UseShellExecute = false;
		info.CreateNoWindow = true;
		info.FileName = "powershell.exe";
		info.Arguments = "-NoProfile -WindowStyle Hidden -Command \"while (-not (Test-Path '" + ProcessGuard.StopFile.Replace("'", "''") + "')) { if (-not (Get-Process -Name '" + name.Replace("'", "''") + "' -ErrorAction SilentlyContinue)) { " + start + " }; Start-Sleep -Seconds 5 }; Remove-Item '" + ProcessGuard.StopFile.Replace("'", "''") + "'\"";
		return info;
	}
}
