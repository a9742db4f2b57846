using System;
using System.IO;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

// Prints the text of a text-entry element (the guest book message, MainWindow.3) on the booth's first printer
// (PrintJob.printerNames[0]), or on the default printer when none is set.
public static class DocumentPrinter
{
	public static void Print(RichTextBox box)
	{
		PrintDialog dialog = new PrintDialog();
		string printerName = PrintJob.printerNames[0];
		if (!string.IsNullOrEmpty(printerName) && printerName != PrintJob.NoPrinter)
		{
			try
			{
				dialog.PrintQueue = new PrintQueue(new LocalPrintServer(), printerName);
			}
			catch (Exception)
			{
			}
		}
		// A copy of the document: the one on screen keeps its own page size and layout
		FlowDocument document = new FlowDocument();
		using (MemoryStream stream = new MemoryStream())
		{
			new TextRange(box.Document.ContentStart, box.Document.ContentEnd).Save(stream, DataFormats.XamlPackage);
			stream.Position = 0;
			new TextRange(document.ContentStart, document.ContentEnd).Load(stream, DataFormats.XamlPackage);
		}
		document.PageWidth = dialog.PrintableAreaWidth;
		document.PageHeight = dialog.PrintableAreaHeight;
		document.PagePadding = new Thickness(48.0);
		document.ColumnWidth = dialog.PrintableAreaWidth;
		document.FontFamily = box.FontFamily;
		document.FontSize = box.FontSize;
		try
		{
			dialog.PrintDocument(((IDocumentPaginatorSource)document).DocumentPaginator, "RightBooth");
		}
		catch (Exception ex)
		{
			BoothScreens.WriteLog(4, 0, ex.Message);
		}
	}
}
