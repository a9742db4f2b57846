using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Download of a new version (DownloadForm) from a small HTTP server on 127.0.0.1, and the version check when its
// server can't be reached.
public class DownloadTests
{
	[Fact]
	public void DownloadWindowFetchesTheSetupFileAndReportsAMissingOne()
	{
		byte[] setup = new byte[200000];
		new Random(1).NextBytes(setup);
		int port;
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		HttpListener server = new HttpListener();
		server.Prefixes.Add("http://127.0.0.1:" + port.ToString() + "/");
		server.Start();
		new Thread(delegate ()
		{
			try
			{
				while (true)
				{
					HttpListenerContext context = server.GetContext();
					if (context.Request.Url.AbsolutePath == "/RightBoothSetup.exe")
					{
						context.Response.ContentLength64 = setup.Length;
						context.Response.OutputStream.Write(setup, 0, setup.Length);
					}
					else
					{
						context.Response.StatusCode = 404;
					}
					context.Response.Close();
				}
			}
			catch (Exception)
			{
			}
		}) { IsBackground = true }.Start();
		string folder = Path.Combine(Path.GetTempPath(), "rb-download-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		Directory.CreateDirectory(folder);
		try
		{
			Assert.True(Download("http://127.0.0.1:" + port.ToString() + "/RightBoothSetup.exe", folder + "RightBoothSetup.exe"));
			Assert.Equal(setup, File.ReadAllBytes(folder + "RightBoothSetup.exe"));
			Assert.Equal(folder + "RightBoothSetup.exe", BoothScreens.DownloadedFile);
			Assert.False(Download("http://127.0.0.1:" + port.ToString() + "/missing.exe", folder + "missing.exe"));
		}
		finally
		{
			server.Stop();
			Directory.Delete(folder, true);
		}
	}

	// As the main window's download button does: the window's own button starts it; its message (done or failed)
	// is closed
	private static bool Download(string url, string destination)
	{
		using (FormDriver.ModalCloser closer = new FormDriver.ModalCloser())
		{
			using (DownloadForm form = new DownloadForm("RightBooth 9.9.9", url, destination))
			{
				form.Show();
				FormDriver.Find<Button>(form, "button2").PerformClick();
				Assert.True(FormDriver.Pump(() => !form.Visible, 30000), "the download did not end");
				Assert.Single(closer.Closed);
				return form.Succeeded;
			}
		}
	}

	[Fact]
	public void VersionCheckReportsFailureWhenItsServerCantBeReached()
	{
		IWebProxy saved = WebRequest.DefaultWebProxy;
		// every web request goes to a port where nothing listens
		WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
		try
		{
			BoothScreens.WebVersion1 = 0;
			Assert.False(LicenseManager.DownloadVersion());
			Assert.False(LicenseManager.updateInProgress);
			Assert.Equal(0, BoothScreens.WebVersion1);
		}
		finally
		{
			WebRequest.DefaultWebProxy = saved;
		}
	}
}
