using System;
using System.IO;
using System.Net;
using System.Threading;
using Renci.SshNet;

// Upload of the booth's output files to a server. The queue is the folder localRoot: a new file is copied
// there (RangeLabel.Run) and removed once uploaded; files left there (deferUploads, or a failed upload) go
// with UploadPending, which pollEnabled runs every minute. The settings are preferences (LoadSettings /
// WriteReport, Options dialog). Uploads go by FTP, or with useSftp by SFTP (SSH.NET).
public static class UploadQueue
{
	// Local queue folder.
	public static string localRoot = string.Empty;

	// Server folder: ftp://host/folder, or with useSftp sftp://host:port/folder (a bare host/folder takes the
	// protocol useSftp says; SFTP's port is 22 unless given).
	public static string remoteRoot = string.Empty;

	public static string userName = string.Empty;

	public static string password = string.Empty;

	// FTP: time to connect and get an answer.
	public static int connectTimeoutSeconds = 30;

	// Time a transfer may stall (the SFTP timeout in the Options dialog).
	public static int idleTimeoutSeconds = 60;

	// Keep new files in the queue instead of sending them at once.
	public static bool deferUploads;

	// Send the queued files every minute.
	public static bool pollEnabled;

	public static bool useSftp;

	private static Timer pollTimer;

	private static int busy;

	// Starts the minute poll when pollEnabled.
	public static void Start()
	{
		if (UploadQueue.pollEnabled && UploadQueue.pollTimer == null)
		{
			UploadQueue.pollTimer = new Timer(new TimerCallback(UploadQueue.OnPollTimer), null, 10000, 60000);
		}
	}

	public static void Stop()
	{
		if (UploadQueue.pollTimer != null)
		{
			UploadQueue.pollTimer.Dispose();
			UploadQueue.pollTimer = null;
		}
	}

	private static void OnPollTimer(object state)
	{
		UploadQueue.UploadPending();
	}

	// Sends every file of the queue folder; one run at a time.
	public static void UploadPending()
	{
		if (string.IsNullOrEmpty(UploadQueue.localRoot) || !Directory.Exists(UploadQueue.localRoot))
		{
			return;
		}
		if (Interlocked.Exchange(ref UploadQueue.busy, 1) == 1)
		{
			return;
		}
		try
		{
			foreach (string path in Directory.GetFiles(UploadQueue.localRoot))
			{
				if (!UploadQueue.Upload(path))
				{
					break;
				}
			}
		}
		finally
		{
			Interlocked.Exchange(ref UploadQueue.busy, 0);
		}
	}

	// Sends one queued file and removes it from the queue; false (logged) when it could not be sent.
	public static bool Upload(string path)
	{
		if (string.IsNullOrEmpty(UploadQueue.remoteRoot))
		{
			return false;
		}
		if (UploadQueue.useSftp)
		{
			return UploadSftp(path);
		}
		try
		{
			string folder = UploadQueue.remoteRoot;
			if (!folder.StartsWith("ftp://", StringComparison.OrdinalIgnoreCase))
			{
				folder = "ftp://" + folder;
			}
			if (!folder.EndsWith("/"))
			{
				folder += "/";
			}
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create(folder + Uri.EscapeDataString(Path.GetFileName(path)));
			request.Method = WebRequestMethods.Ftp.UploadFile;
			request.Credentials = new NetworkCredential(UploadQueue.userName, UploadQueue.password);
			request.Timeout = Math.Max(UploadQueue.connectTimeoutSeconds, 1) * 1000;
			request.ReadWriteTimeout = Math.Max(UploadQueue.idleTimeoutSeconds, 1) * 1000;
			request.UseBinary = true;
			byte[] content = File.ReadAllBytes(path);
			request.ContentLength = content.Length;
			using (Stream stream = request.GetRequestStream())
			{
				stream.Write(content, 0, content.Length);
			}
			using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
			{
				BoothScreens.WriteLog(2, 0, response.StatusDescription.Trim() + " " + path);
			}
			File.Delete(path);
			return true;
		}
		catch (Exception ex)
		{
			BoothScreens.WriteLog(2, 1, ex.Message + " " + path);
			return false;
		}
	}

	// Sends one queued file by SFTP into the server folder and removes it from the queue; false (logged) when it
	// could not be sent.
	private static bool UploadSftp(string path)
	{
		try
		{
			string host;
			int port;
			string folder;
			UploadQueue.ParseSftpRoot(UploadQueue.remoteRoot, out host, out port, out folder);
			using (SftpClient client = new SftpClient(host, port, UploadQueue.userName, UploadQueue.password))
			{
				client.ConnectionInfo.Timeout = TimeSpan.FromSeconds(Math.Max(UploadQueue.connectTimeoutSeconds, 1));
				client.OperationTimeout = TimeSpan.FromSeconds(Math.Max(UploadQueue.idleTimeoutSeconds, 1));
				client.Connect();
				using (FileStream stream = File.OpenRead(path))
				{
					client.UploadFile(stream, folder + Path.GetFileName(path), true);
				}
				client.Disconnect();
			}
			BoothScreens.WriteLog(2, 0, "SFTP " + host + " " + path);
			File.Delete(path);
			return true;
		}
		catch (Exception ex)
		{
			BoothScreens.WriteLog(2, 1, ex.Message + " " + path);
			return false;
		}
	}

	// sftp://host:port/folder, host:port/folder or host/folder: the host, the port (22) and the folder ending in '/'
	// (empty: the login folder)
	internal static void ParseSftpRoot(string root, out string host, out int port, out string folder)
	{
		string rest = root.Trim();
		if (rest.StartsWith("sftp://", StringComparison.OrdinalIgnoreCase))
		{
			rest = rest.Substring(7);
		}
		int slash = rest.IndexOf('/');
		string server = slash < 0 ? rest : rest.Substring(0, slash);
		folder = slash < 0 ? string.Empty : rest.Substring(slash + 1);
		if (folder != string.Empty && !folder.EndsWith("/"))
		{
			folder += "/";
		}
		port = 22;
		int colon = server.LastIndexOf(':');
		if (colon > 0 && int.TryParse(server.Substring(colon + 1), out port))
		{
			server = server.Substring(0, colon);
		}
		else
		{
			port = 22;
		}
		host = server;
	}
}
