using System;
using System.IO;

// The browser engine (CefSharp) that web pages and documents on screens need. It is started once; when it
// can't start because its files are not beside the program, the user may download them (DownloadForm) from the
// program's web site as one package, which is unpacked into the program's folder.
public static class BrowserRuntime
{
	private static readonly string PackageAddress = StringResolver.LookupString(1204577132) + "/downloads/browser.zip";

	public static bool EnsureBrowserFiles(bool offerDownload)
	{
		if (BrowserRuntime.TryStart())
		{
			return true;
		}
		if (!offerDownload || !Dialogs2.Confirm("The browser files are not installed. Download them now?"))
		{
			return false;
		}
		string package = BoothScreens.TempFolder + "browser.zip";
		using (DownloadForm form = new DownloadForm("Browser", BrowserRuntime.PackageAddress, package, true, false, false, false))
		{
			form.ShowDialog();
			if (!form.Succeeded)
			{
				return false;
			}
		}
		try
		{
			using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(package))
			{
				zip.ExtractAll(BoothScreens.AppFolder, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
			}
			File.Delete(package);
		}
		catch (Exception ex)
		{
			BoothScreens.WriteLog(6, 1, ex.Message);
			return false;
		}
		return BrowserRuntime.TryStart();
	}

	// Its own method: the engine's assemblies are only looked for when it runs
	private static bool TryStart()
	{
		try
		{
			return BrowserRuntime.Start();
		}
		catch (Exception ex)
		{
			// The engine's assemblies or native library are missing
			BoothScreens.WriteLog(6, 1, ex.Message);
			return false;
		}
	}

	private static bool Start()
	{
		if (!CefSharp.Cef.IsInitialized)
		{
			CefSharp.Cef.Initialize(new CefSharp.Wpf.CefSettings { CachePath = BoothScreens.DataFolder + "BrowserCache" });
		}
		return CefSharp.Cef.IsInitialized;
	}
}
