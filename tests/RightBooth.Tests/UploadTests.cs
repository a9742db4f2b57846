using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

// Upload: a new output file goes to the upload queue and on to an FTP server (a small one on 127.0.0.1); when the
// server can't be reached the queued files stay for the next run.
public class UploadTests
{
	[Fact]
	public void NewFileGoesThroughTheQueueToTheFtpServer()
	{
		string folder = NewQueue();
		string photo = folder + "photo1.jpg";
		File.WriteAllBytes(photo, Encoding.ASCII.GetBytes("a photo of the booth"));
		using (FtpListener server = new FtpListener())
		{
			UploadQueue.remoteRoot = "127.0.0.1:" + server.Port.ToString() + "/booth";
			BoothScreens.StartWorkerThread(photo, 1, 1);
			Assert.Equal("a photo of the booth", server.WaitForFile("/booth/photo1.jpg"));
			Assert.True(SpinWait.SpinUntil(() => Directory.GetFiles(UploadQueue.localRoot).Length == 0, 10000));
		}
		Directory.Delete(folder, true);
	}

	[Fact]
	public void QueuedFilesStayWhenTheServerCantBeReached()
	{
		string folder = NewQueue();
		File.WriteAllText(UploadQueue.localRoot + "photo1.jpg", "one");
		File.WriteAllText(UploadQueue.localRoot + "photo2.jpg", "two");
		TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
		closed.Start();
		UploadQueue.remoteRoot = "127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port.ToString() + "/booth";
		closed.Stop();
		UploadQueue.UploadPending();
		Assert.Equal(2, Directory.GetFiles(UploadQueue.localRoot).Length);
		Directory.Delete(folder, true);
	}

	private static string NewQueue()
	{
		string folder = Path.Combine(Path.GetTempPath(), "rb-upload-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		Directory.CreateDirectory(folder + "queue");
		UploadQueue.localRoot = folder + "queue" + Path.DirectorySeparatorChar;
		UploadQueue.useSftp = false;
		UploadQueue.deferUploads = false;
		UploadQueue.userName = "booth";
		UploadQueue.password = "secret";
		UploadQueue.connectTimeoutSeconds = 10;
		BoothScreens.UploadEnabled = true;
		return folder;
	}

	// A small FTP server (passive mode): takes each stored file, answers every other command with success
	private sealed class FtpListener : IDisposable
	{
		private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

		private readonly Dictionary<string, string> files = new Dictionary<string, string>();

		public FtpListener()
		{
			this.listener.Start();
			new Thread(this.Serve) { IsBackground = true }.Start();
		}

		public int Port
		{
			get { return ((IPEndPoint)this.listener.LocalEndpoint).Port; }
		}

		public string WaitForFile(string path)
		{
			string content = null;
			Assert.True(SpinWait.SpinUntil(() => { lock (this.files) { return this.files.TryGetValue(path, out content); } }, 30000), "no file reached the FTP server");
			return content;
		}

		private void Serve()
		{
			try
			{
				while (true)
				{
					using (TcpClient client = this.listener.AcceptTcpClient())
					{
						this.Talk(client.GetStream());
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private void Talk(NetworkStream stream)
		{
			StreamReader reader = new StreamReader(stream, Encoding.ASCII);
			StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
			writer.WriteLine("220 test server");
			string folder = "/";
			TcpListener data = null;
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				string verb = line.Split(' ')[0].ToUpperInvariant();
				string argument = line.Length > verb.Length ? line.Substring(verb.Length + 1) : string.Empty;
				if (verb == "USER")
				{
					writer.WriteLine("331 password please");
				}
				else if (verb == "PWD")
				{
					writer.WriteLine("257 \"" + folder + "\"");
				}
				else if (verb == "CWD")
				{
					folder = argument.StartsWith("/") ? argument : folder.TrimEnd('/') + "/" + argument;
					writer.WriteLine("250 ok");
				}
				else if (verb == "PASV")
				{
					data = new TcpListener(IPAddress.Loopback, 0);
					data.Start();
					int port = ((IPEndPoint)data.LocalEndpoint).Port;
					writer.WriteLine("227 Entering Passive Mode (127,0,0,1," + (port / 256).ToString() + "," + (port % 256).ToString() + ")");
				}
				else if (verb == "STOR")
				{
					writer.WriteLine("150 send it");
					using (TcpClient client = data.AcceptTcpClient())
					{
						string content = new StreamReader(client.GetStream(), Encoding.ASCII).ReadToEnd();
						lock (this.files)
						{
							this.files[argument.StartsWith("/") ? argument : folder.TrimEnd('/') + "/" + argument] = content;
						}
					}
					data.Stop();
					writer.WriteLine("226 stored");
				}
				else if (verb == "QUIT")
				{
					writer.WriteLine("221 bye");
					return;
				}
				else
				{
					writer.WriteLine((verb == "PASS" ? "230" : "200") + " ok");
				}
			}
		}

		public void Dispose()
		{
			this.listener.Stop();
		}
	}
}
