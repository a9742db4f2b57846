using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Share jobs: e-mail (and its offline queue) through a small SMTP server on 127.0.0.1, the animated GIF of
// three frames, the About and Loading windows. One class: the jobs share the program's static settings.
public class ShareTests
{
	[Fact]
	public void MailWithAttachmentReachesTheSmtpServer()
	{
		string folder = ShareTests.NewFolder();
		string list = ShareTests.WriteClipList(folder);
		using (SmtpListener server = new SmtpListener())
		{
			ShareTests.UseServer(server, folder);
			string error = ReportMailer.SendFiles(StringResolver.LookupString(1204581246), list, false, false, false);
			Assert.Equal(string.Empty, error);
			string message = server.WaitForMessage();
			Assert.Contains("RCPT TO:<guest@example.com>", server.Commands);
			Assert.Contains("clip.mp4", message);
			Assert.Contains("attachment", message);
		}
	}

	[Fact]
	public void QueuedMailIsSentAgain()
	{
		string folder = ShareTests.NewFolder();
		string list = ShareTests.WriteClipList(folder);
		using (SmtpListener server = new SmtpListener())
		{
			ShareTests.UseServer(server, folder);
			ReportMailer.WriteLogFile(ReportMailer.NextLogNumber(), StringResolver.LookupString(1204581246), true, list, "Ann", "Lee", "queued@example.com");
			string queueFile = BoothScreens.GetOutputFolder() + StringResolver.LookupString(1204581048);
			Assert.True(File.Exists(queueFile));
			Assert.Equal(1, ReportMailer.SendQueuedMail());
			string message = server.WaitForMessage();
			Assert.Contains("RCPT TO:<queued@example.com>", server.Commands);
			Assert.Contains("clip.mp4", message);
			Assert.False(File.Exists(queueFile));
			Assert.Equal("guest@example.com", BoothScreens.MailAddress);
		}
	}

	[Fact]
	public void AnimatedGifIsBuiltFromThreeFrames()
	{
		string folder = ShareTests.NewFolder();
		BoothScreens.TempFolder = folder;
		ImageAnimator.FramePaths.Clear();
		Color[] colors = new Color[] { Color.Red, Color.Green, Color.Blue };
		for (int i = 0; i < colors.Length; i++)
		{
			string frame = Path.Combine(folder, "frame" + i.ToString() + ".jpg");
			using (Bitmap bitmap = new Bitmap(64, 48))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					graphics.Clear(colors[i]);
				}
				bitmap.Save(frame, ImageFormat.Jpeg);
			}
			ImageAnimator.FramePaths.Add(frame);
		}
		ImageAnimator.FrameDelaySeconds = 0.25;
		ImageAnimator.UseQuantize = true;
		string output = Path.Combine(folder, "anim.gif");
		ImageAnimator.WriteAnimation(output);
		byte[] gif = File.ReadAllBytes(output);
		Assert.Equal("GIF89a", Encoding.ASCII.GetString(gif, 0, 6));
		Assert.Equal(3, ShareTests.CountGifFrames(gif));
	}

	// The image descriptors of a GIF: its frames
	private static int CountGifFrames(byte[] gif)
	{
		int position = 13;
		if ((gif[10] & 0x80) != 0)
		{
			position += 3 << ((gif[10] & 7) + 1);
		}
		int frames = 0;
		while (position < gif.Length && gif[position] != 0x3B)
		{
			if (gif[position] == 0x21)
			{
				position += 2;
			}
			else
			{
				frames++;
				byte packed = gif[position + 9];
				position += 10;
				if ((packed & 0x80) != 0)
				{
					position += 3 << ((packed & 7) + 1);
				}
				position++;
			}
			while (gif[position] != 0)
			{
				position += gif[position] + 1;
			}
			position++;
		}
		return frames;
	}

	[Fact]
	public void AboutAndLoadingWindowsOpen()
	{
		using (MainForm2 about = new MainForm2())
		{
			about.Show();
			Application.DoEvents();
			Assert.True(about.Visible);
			Assert.NotNull(about.Icon);
			about.Close();
		}
		LoadingForm loading = new LoadingForm("Test", false);
		Application.DoEvents();
		Assert.True(loading.Visible);
		Assert.True(BoothScreens.IsConverting);
		BoothScreens.IsConverting = false;
		DateTime until = DateTime.Now.AddSeconds(10.0);
		while (loading.Visible && DateTime.Now < until)
		{
			Application.DoEvents();
			Thread.Sleep(20);
		}
		Assert.False(loading.Visible);
	}

	private static string NewFolder()
	{
		string folder = Path.Combine(Path.GetTempPath(), "rightbooth-share-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		Directory.CreateDirectory(folder);
		return folder;
	}

	// A short video file and the list file that names it, as the booth hands them to the mailer
	private static string WriteClipList(string folder)
	{
		string clip = folder + "clip.mp4";
		File.WriteAllBytes(clip, new byte[] { 0, 0, 0, 24, 102, 116, 121, 112, 109, 112, 52, 50 });
		string list = folder + "list.txt";
		File.WriteAllText(list, clip);
		return list;
	}

	private static void UseServer(SmtpListener server, string folder)
	{
		BoothScreens.SetBaseFolder(folder);
		ReportMailer.SmtpHost = "127.0.0.1";
		ReportMailer.SmtpPort = server.Port;
		ReportMailer.UseSsl = false;
		ReportMailer.TimeoutMinutes = 1;
		ReportMailer.SenderAddress = "booth@example.com";
		ReportMailer.SmtpPassword = "secret";
		ReportMailer.IncludeDefaultRecipient = true;
		ReportMailer.ExtraRecipients = string.Empty;
		ReportMailer.IsPersonalMode = false;
		BoothScreens.MailAddress = "guest@example.com";
		BoothScreens.ResizeVideoForMail = false;
	}

	// A small SMTP server: takes each mail it is sent, answers every command with success
	private sealed class SmtpListener : IDisposable
	{
		private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

		private readonly List<string> messages = new List<string>();

		private readonly StringBuilder commands = new StringBuilder();

		private readonly Thread thread;

		public SmtpListener()
		{
			this.listener.Start();
			this.thread = new Thread(this.Serve);
			this.thread.IsBackground = true;
			this.thread.Start();
		}

		public int Port
		{
			get { return ((IPEndPoint)this.listener.LocalEndpoint).Port; }
		}

		public string Commands
		{
			get
			{
				lock (this.commands)
				{
					return this.commands.ToString();
				}
			}
		}

		public string WaitForMessage()
		{
			DateTime until = DateTime.Now.AddSeconds(30.0);
			while (DateTime.Now < until)
			{
				lock (this.messages)
				{
					if (this.messages.Count > 0)
					{
						return this.messages[0];
					}
				}
				Thread.Sleep(20);
			}
			throw new TimeoutException("no mail reached the SMTP server");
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
			catch (SocketException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
		}

		private void Talk(NetworkStream stream)
		{
			StreamReader reader = new StreamReader(stream, Encoding.ASCII);
			StreamWriter writer = new StreamWriter(stream, Encoding.ASCII);
			writer.NewLine = "\r\n";
			writer.AutoFlush = true;
			writer.WriteLine("220 localhost SMTP test server");
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				lock (this.commands)
				{
					this.commands.AppendLine(line);
				}
				string verb = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
				if (verb == "EHLO")
				{
					writer.WriteLine("250-localhost");
					writer.WriteLine("250 8BITMIME");
				}
				else if (verb == "DATA")
				{
					writer.WriteLine("354 end with <CRLF>.<CRLF>");
					StringBuilder message = new StringBuilder();
					string dataLine;
					while ((dataLine = reader.ReadLine()) != null && dataLine != ".")
					{
						message.AppendLine(dataLine);
					}
					lock (this.messages)
					{
						this.messages.Add(message.ToString());
					}
					writer.WriteLine("250 queued");
				}
				else if (verb == "QUIT")
				{
					writer.WriteLine("221 bye");
					return;
				}
				else
				{
					writer.WriteLine("250 OK");
				}
			}
		}

		public void Dispose()
		{
			this.listener.Stop();
		}
	}
}
