/*
 * Prints one image file on a printer picked from four slots. The constructor selects a printer and
 * loads its resolution, margins and paper size into static fields. It chooses the orientation from
 * the shapes of paper and image, then prints at once or on a BackgroundWorker. OnPrintPage loads
 * the bitmap at print time and stretches it over the paper minus twice the hard margins. Readiness
 * combines a WMI offline check with System.Printing queue and job flags, and both checks log what
 * they find.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Management;
using System.Printing;
using System.Windows;
using System.Windows.Controls;

public sealed class PrintJob
{
	/// <summary>
	/// With no printer selected, it shows a message and returns, leaving document null. Paper and
	/// margin fields are static, so a new job can change the sizes that a job still printing in the
	/// background reads.
	/// </summary>
	public PrintJob(string imagePath, int copies, bool color, bool draft, string paperName)
	{
		string printerName = PrintJob.SelectPrinter();
		if (printerName == PrintJob.NoPrinter || printerName == string.Empty)
		{
			Dialogs2.ShowMessage(ThemeManager.GetLocalizedString(1263), false, false, false);
			return;
		}
		this.document = new PrintDocument();
		this.document.PrinterSettings.PrinterName = printerName;
		this.document.PrintController = new StandardPrintController();
		this.document.PrintPage += this.OnPrintPage;
		// SelectPrinter always returns a slot entry, so InitPrinter reloads the printer data for
		// every job that gets this far.
		for (int i = 0; i < 4; i++)
		{
			if (printerName == PrintJob.printerNames[i])
			{
				PrintJob.InitPrinter(printerName, i, paperName);
				break;
			}
		}
		BoothScreens.ReadImageSize(imagePath);
		// Image and paper shapes should agree. On wide paper a wide image prints in portrait, and
		// on tall paper a tall image does. Every mismatch, including a square image, turns the
		// page. For example, 827 by 1169 paper and an 1800 by 1200 image give landscape.
		if (PrintJob.paperWidth > PrintJob.paperHeight)
		{
			if (BoothScreens.ImageWidth > BoothScreens.ImageHeight)
			{
				this.landscape = false;
			}
			else
			{
				this.landscape = true;
			}
		}
		else if (BoothScreens.ImageWidth < BoothScreens.ImageHeight)
		{
			this.landscape = false;
		}
		else
		{
			this.landscape = true;
		}
		this.document.DefaultPageSettings.Landscape = this.landscape;
		this.document.DefaultPageSettings.Color = color;
		if (draft)
		{
			// Otherwise the printer's default resolution is kept.
			this.document.DefaultPageSettings.PrinterResolution.Kind = PrinterResolutionKind.Draft;
		}
		// The cast to short makes counts above 32767 wrap.
		this.document.PrinterSettings.Copies = (short)copies;
		// With no paper of this name, the driver default stays, and the static sizes keep the
		// values InitPrinter found.
		PrintJob.ApplyPaperSize(this.document, paperName);
		this.imagePath = imagePath;
		// In the background case the constructor returns before printing ends. Otherwise Print
		// runs on the calling thread.
		if (BoothScreens.PrintInBackground)
		{
			this.worker = new BackgroundWorker();
			this.worker.DoWork += this.OnDoWork;
			this.worker.RunWorkerAsync();
			return;
		}
		this.OnDoWork(null, null);
	}

	/// <summary>
	/// A slot holding this localized label counts as no printer.
	/// </summary>
	public static string NoPrinter = ThemeManager.GetLocalizedString(1250);

	public static string[] printerNames = new string[4];

	public static bool rotatePrinters = false;

	/// <summary>
	/// 1 searches the slots from the first every time. Any other value advances rotationIndex so
	/// that jobs go round the slots.
	/// </summary>
	public static int rotationMode = 1;

	/// <summary>
	/// Starts at -1 so the first advance lands on slot 0.
	/// </summary>
	public static int rotationIndex = -1;

	/// <summary>
	/// In hundredths of an inch, as PaperSize reports it, and used for both orientation and
	/// drawing.
	/// </summary>
	public static int paperWidth;

	public static int paperHeight;

	public static int resolutionX;

	public static int resolutionY;

	/// <summary>
	/// In hundredths of an inch. Twice each margin is taken off the drawn width and height.
	/// </summary>
	public static double hardMarginX;

	public static double hardMarginY;

	public static double marginOffsetX;

	public static double marginOffsetY;

	private readonly bool landscape;

	private readonly PrintDocument document;

	private readonly BackgroundWorker worker;

	private readonly string imagePath;

	/// <summary>
	/// An empty name counts as offline. The looked-up status property of the last result whose name
	/// matches, ignoring case, decides. A printer the query does not return counts as online.
	/// </summary>
	public static bool IsPrinterOffline(string printerName)
	{
		bool offline = false;
		if (printerName == string.Empty)
		{
			return true;
		}
		// Backslashes are doubled before quotes are escaped, so the backslash added for a quote is
		// not doubled again.
		string escapedName = (printerName ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
		ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(string.Format(StringResolver.LookupString(1204616691), escapedName));
		using (ManagementObjectCollection.ManagementObjectEnumerator enumerator = managementObjectSearcher.Get().GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				ManagementBaseObject managementBaseObject = enumerator.Current;
				ManagementObject managementObject = (ManagementObject)managementBaseObject;
				if (managementObject[StringResolver.LookupString(1204616492)].ToString().ToLower() == printerName.ToLower())
				{
					offline = (managementObject[StringResolver.LookupString(1204616503)].ToString().ToLower() == StringResolver.LookupString(1204616457));
				}
			}
		}
		if (offline)
		{
			BoothScreens.WriteLog(3, 1, ThemeManager.GetLocalizedString(1251) + StringResolver.LookupString(1204564566) + printerName);
		}
		return offline;
	}

	/// <summary>
	/// An empty name counts as an error. For the queue whose name matches exactly, the first queue
	/// flag found is kept, and then any flagged job overwrites it, so the last such job wins. A
	/// name with no queue reports no error.
	/// </summary>
	public static bool HasPrinterError(string printerName)
	{
		if (printerName == string.Empty)
		{
			return true;
		}
		string errorText = ThemeManager.GetLocalizedString(1252);
		string paperOutText = ThemeManager.GetLocalizedString(1253);
		string problem = string.Empty;
		PrintServer printServer = new PrintServer();
		foreach (PrintQueue printQueue in printServer.GetPrintQueues(new EnumeratedPrintQueueTypes[]
		{
			EnumeratedPrintQueueTypes.Local,
			EnumeratedPrintQueueTypes.Connections
		}))
		{
			// Refresh updates the queue status before its flags are read.
			printQueue.Refresh();
			if (printQueue.Name == printerName)
			{
				// No toner and low toner give the same message and come before every other queue
				// flag.
				if (!printQueue.HasToner || printQueue.IsTonerLow)
				{
					problem = ThemeManager.GetLocalizedString(1254);
				}
				else if (printQueue.IsInError)
				{
					problem = errorText;
				}
				else if (printQueue.IsOutOfMemory)
				{
					problem = ThemeManager.GetLocalizedString(1255);
				}
				else if (printQueue.IsOutOfPaper)
				{
					problem = paperOutText;
				}
				else if (printQueue.IsPaperJammed)
				{
					problem = ThemeManager.GetLocalizedString(1256);
				}
				else if (printQueue.IsDoorOpened)
				{
					problem = ThemeManager.GetLocalizedString(1257);
				}
				else if (printQueue.IsOutputBinFull)
				{
					problem = ThemeManager.GetLocalizedString(1258);
				}
				foreach (PrintSystemJobInfo printSystemJobInfo in printQueue.GetPrintJobInfoCollection())
				{
					if (printSystemJobInfo.IsBlocked)
					{
						problem = ThemeManager.GetLocalizedString(1259);
					}
					else if (printSystemJobInfo.IsInError)
					{
						problem = errorText;
					}
					else if (printSystemJobInfo.IsOffline)
					{
						problem = ThemeManager.GetLocalizedString(1260);
					}
					else if (printSystemJobInfo.IsPaperOut)
					{
						problem = paperOutText;
					}
					else if (printSystemJobInfo.IsUserInterventionRequired)
					{
						problem = ThemeManager.GetLocalizedString(1261);
					}
				}
			}
		}
		if (problem != string.Empty)
		{
			BoothScreens.WriteLog(3, 1, ThemeManager.GetLocalizedString(1262) + StringResolver.LookupString(1204564566) + printerName + StringResolver.LookupString(1204582977) + problem);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Appends the printer's paper names to any items already in the box. An exception stops the
	/// listing and is ignored.
	/// </summary>
	public static void FillPaperSizes(string printerName, ComboBox comboBox)
	{
		try
		{
			var printDocument = new PrintDocument();
			printDocument.PrinterSettings.PrinterName = printerName;
			foreach (object obj in printDocument.PrinterSettings.PaperSizes)
			{
				var paperSize = (PaperSize)obj;
				comboBox.Items.Add(paperSize.PaperName);
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Takes the first paper whose name matches exactly. With no match nothing changes.
	/// </summary>
	private static void ApplyPaperSize(PrintDocument printDocument, string paperName)
	{
		foreach (object obj in printDocument.PrinterSettings.PaperSizes)
		{
			PaperSize paperSize = (PaperSize)obj;
			if (paperSize.PaperName == paperName)
			{
				printDocument.DefaultPageSettings.PaperSize = paperSize;
				PrintJob.paperWidth = paperSize.Width;
				PrintJob.paperHeight = paperSize.Height;
				break;
			}
		}
	}

	/// <summary>
	/// Loads the default resolution and hard margins, stores the name in slot index, and takes the
	/// paper size from the named paper or the default. If anything throws, including an index
	/// outside 0 to 3, fixed fallback sizes, 360 by 360 resolution and 11.0 margins are used
	/// instead.
	/// </summary>
	public static void InitPrinter(string printerName, int index, string paperName)
	{
		PrintDocument printDocument = new PrintDocument();
		try
		{
			printDocument.PrinterSettings.PrinterName = printerName;
			PrintJob.resolutionX = printDocument.DefaultPageSettings.PrinterResolution.X;
			PrintJob.resolutionY = printDocument.DefaultPageSettings.PrinterResolution.Y;
			PrintJob.hardMarginX = (double)printDocument.DefaultPageSettings.HardMarginX;
			PrintJob.hardMarginY = (double)printDocument.DefaultPageSettings.HardMarginY;
			PrintJob.printerNames[index] = printerName;
			if (paperName == string.Empty)
			{
				PrintJob.paperWidth = printDocument.DefaultPageSettings.PaperSize.Width;
				PrintJob.paperHeight = printDocument.DefaultPageSettings.PaperSize.Height;
			}
			else
			{
				PrintJob.ApplyPaperSize(printDocument, paperName);
			}
		}
		catch
		{
			PrintJob.paperWidth = 827;
			PrintJob.paperHeight = 1169;
			PrintJob.resolutionX = 360;
			PrintJob.resolutionY = 360;
			PrintJob.hardMarginX = 11.0;
			PrintJob.hardMarginY = 11.0;
		}
	}

	// Online and without error. Where the spooler can't be asked (no WMI or System.Printing, as under Mono),
	// a named printer counts as ready.
	private static bool IsPrinterReady(string printerName)
	{
		try
		{
			return !PrintJob.IsPrinterOffline(printerName) && !PrintJob.HasPrinterError(printerName);
		}
		catch (Exception ex)
		{
			BoothScreens.WriteLog(3, 1, ex.Message);
			return !string.IsNullOrEmpty(printerName);
		}
	}

	/// <summary>
	/// Without rotation, slot 0 is used even when it is not ready. Mode 1 tries slots 0 to 3 in
	/// order. Other modes advance rotationIndex, wrapping from 4 to 0, and search from there to the
	/// end and then from 0. For example, index 1 advances to 2 and checks slots 2, 3, 0 and 1. If
	/// no slot is ready, slot 0 is returned.
	/// </summary>
	private static string SelectPrinter()
	{
		if (!PrintJob.rotatePrinters)
		{
			return PrintJob.printerNames[0];
		}
		if (PrintJob.rotationMode == 1)
		{
			for (int i = 0; i < 4; i++)
			{
				if (PrintJob.IsPrinterReady(PrintJob.printerNames[i]))
				{
					return PrintJob.printerNames[i];
				}
			}
		}
		else
		{
			PrintJob.rotationIndex++;
			if (PrintJob.rotationIndex == 4)
			{
				PrintJob.rotationIndex = 0;
			}
			for (int j = PrintJob.rotationIndex; j < 4; j++)
			{
				if (PrintJob.IsPrinterReady(PrintJob.printerNames[j]))
				{
					return PrintJob.printerNames[j];
				}
			}
			for (int k = 0; k < PrintJob.rotationIndex; k++)
			{
				if (PrintJob.IsPrinterReady(PrintJob.printerNames[k]))
				{
					return PrintJob.printerNames[k];
				}
			}
		}
		return PrintJob.printerNames[0];
	}

	/// <summary>
	/// Exceptions from Print are only logged, so the caller never learns that a job failed.
	/// </summary>
	private void OnDoWork(object sender, DoWorkEventArgs e)
	{
		try
		{
			this.document.Print();
		}
		catch (Exception ex)
		{
			BoothScreens.WriteLog(3, 0, ex.Message);
		}
	}

	/// <summary>
	/// The bitmap is reloaded for each page and disposed after drawing. Landscape swaps height and
	/// width to fill the turned page. For example, 827 by 1169 paper with 11.0 margins draws 805 by
	/// 1147 in portrait.
	/// </summary>
	private void OnPrintPage(object sender, PrintPageEventArgs e)
	{
		using (Bitmap bitmap = BoothScreens.LoadBitmap(this.imagePath))
		{
			if (this.landscape)
			{
				e.Graphics.DrawImage(bitmap, new Rectangle(0, 0, (int)((double)PrintJob.paperHeight - PrintJob.hardMarginY * 2.0), (int)((double)PrintJob.paperWidth - PrintJob.hardMarginX * 2.0)));
			}
			else
			{
				e.Graphics.DrawImage(bitmap, new Rectangle(0, 0, (int)((double)PrintJob.paperWidth - PrintJob.hardMarginX * 2.0), (int)((double)PrintJob.paperHeight - PrintJob.hardMarginY * 2.0)));
			}
		}
	}
}
