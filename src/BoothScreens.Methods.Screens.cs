using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

public static partial class BoothScreens
{
	// A round button with its caption on its right. x = -1 keeps posX; y = -1 keeps the row (posY), y = -2 is the bottom row.
	// A caption id below 0 adds no caption.
	public static void AddActionButton(double x, double y, MediaKind kind, int textId, CommandId buttonCommand, CommandId captionCommand)
	{
		if (x != -1.0)
		{
			posX = x;
		}
		if (y == -2.0)
		{
			posY = screenHeight - buttonSize - buttonSize / 2.0;
		}
		else if (y != -1.0)
		{
			posY = y;
		}
		commandHandler.AddDialogButton(buttonCommand, buttonImagePath, buttonSkin, kind, posX, posY, buttonSize, buttonSize);
		if (textId >= 0)
		{
			SizeF captionSize = MeasureText(textId, false, kind, 0, false);
			commandHandler.AddStroke(captionCommand, textId, false, string.Empty, posX + buttonSize + 10.0, posY + (buttonSize - captionSize.Height) / 2.0, captionSize.Width, captionSize.Height, 0.0, 3, false, kind);
		}
	}

	// Home button: top left, or at the bottom middle of a portrait screen
	public static void AddHomeButton(CommandId command, bool portrait)
	{
		double size = buttonSize * 0.75;
		if (portrait)
		{
			commandHandler.AddDialogButton(command, buttonImagePath, buttonSkin, MediaKind.Home, (screenWidth - size) / 2.0, screenHeight - size - 40.0, size, size);
			return;
		}
		commandHandler.AddDialogButton(command, buttonImagePath, buttonSkin, MediaKind.Home, 20.0, 20.0, size, size);
	}

	// Exit button: top right, or bottom left
	public static void AddExitButton(bool topRight)
	{
		double size = buttonSize * 0.75;
		if (topRight)
		{
			commandHandler.AddDialogButton(CommandId.Default, buttonImagePath, buttonSkin, MediaKind.Exit, screenWidth - size - 20.0, 20.0, size, size);
			return;
		}
		commandHandler.AddDialogButton(CommandId.Default, buttonImagePath, buttonSkin, MediaKind.Exit, 20.0, screenHeight - size - 20.0, size, size);
	}

	// One button per event language, bottom right, when the event has several languages
	public static void AddLanguageButtons()
	{
		if (!multiLanguage)
		{
			return;
		}
		double size = buttonSize / 2.0;
		double left = screenWidth - (size + 10.0) * 4.0 - 10.0;
		for (int i = 0; i < 4; i++)
		{
			ImageViewer button = commandHandler.AddDialogButton(CommandId.Default, imageFolder + "Language" + (i + 1).ToString() + ".png", string.Empty, MediaKind.Language, left + i * (size + 10.0), screenHeight - size - 10.0, size, size);
			if (button != null)
			{
				button.LanguageCode = i.ToString();
			}
		}
	}

	// "page of pages" caption between the previous and next buttons of a list screen
	public static void AddPagingCaption()
	{
		SizeF captionSize = MeasureString("00 / 00", 0, false);
		commandHandler.AddStroke(CommandId.Caption, -1, false, "1 / 1", (screenWidth - captionSize.Width) / 2.0, screenHeight - buttonSize * 1.5 - captionSize.Height - 10.0, captionSize.Width, captionSize.Height, 0.0, 4, false, MediaKind.Nothing);
	}

	// The "more" button of a list screen (added by the designer when a list screen lacks it)
	public static void AddMoreButton()
	{
		AddActionButton(screenWidth - 150.0 - buttonSize, 20.0, MediaKind.More, -1, CommandId.Default, CommandId.Caption);
	}

	// Ends the screen being built: its three toggles, the on-screen keyboard (margin above the bottom) and its first saved state
	public static void FinishScreen(bool firstToggle, bool secondToggle, bool thirdToggle, bool addKeyboard, int keyboardMargin)
	{
		Editor.MainWindow.Diagram.SetFirstToggle(firstToggle);
		Editor.MainWindow.Diagram.SetSecondToggle(secondToggle);
		Editor.MainWindow.Diagram.SetThirdToggle(thirdToggle);
		if (addKeyboard)
		{
			commandHandler.AddToolElement((screenWidth - VirtualKeyboard.KeyboardWidth()) / 2.0, screenHeight - VirtualKeyboard.KeyboardHeight() - (double)keyboardMargin, 1.0, false);
		}
		commandHandler.ResetHistory();
	}

	// Size of an event text (by number; the second set when secondary); wrap measures it wrapped to the screen.
	// Also gives the left of the text centred on the screen.
	public static SizeF MeasureText(int textId, bool secondary, MediaKind kind, int fontSize, bool wrap)
	{
		string text;
		if (textId == -5)
		{
			text = "00";
		}
		else if (textId < 0)
		{
			text = "W";
		}
		else
		{
			if (secondary)
			{
				textId += SecondaryTextOffset;
			}
			text = ExpandTokens(GetText(textId), kind);
		}
		return MeasureString(text, fontSize, wrap);
	}

	// Size of a text in the event's font; 0 is the default size
	public static SizeF MeasureString(string text, int fontSize, bool wrap)
	{
		if (string.IsNullOrEmpty(text))
		{
			text = "W";
		}
		float size = fontSize > 0 ? (float)fontSize : (float)DefaultFontSize;
		if (size <= 0f)
		{
			size = 24f;
		}
		SizeF result;
		using (Bitmap bitmap = new Bitmap(1, 1))
		{
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				using (Font font = CreateMeasureFont(size))
				{
					if (wrap)
					{
						result = graphics.MeasureString(text, font, (int)Math.Max(screenWidth - 80.0, 100.0));
					}
					else
					{
						result = graphics.MeasureString(text, font);
					}
				}
			}
		}
		result = new SizeF((float)Math.Ceiling(result.Width) + 10f, (float)Math.Ceiling(result.Height));
		defaultLeft = (screenWidth - result.Width) / 2.0;
		centeredLeft = (screenWidth - result.Width) / 2.0;
		return result;
	}

	private static Font CreateMeasureFont(float size)
	{
		try
		{
			if (!string.IsNullOrEmpty(FontName))
			{
				return new Font(FontName, size, FontStyle.Regular, GraphicsUnit.Pixel);
			}
		}
		catch
		{
		}
		return new Font(FontFamily.GenericSansSerif, size, FontStyle.Regular, GraphicsUnit.Pixel);
	}

	// Layout of the screens built by the BoothScreens.cs pieces: centre, margins, preview and thumbnail areas
	public static void PrepareScreen()
	{
		PrepareLayout();
	}

	// Layout values of the default event for the current screen size
	public static void PrepareLayout()
	{
		if (screenWidth <= 0.0 || screenHeight <= 0.0)
		{
			screenWidth = 1920.0;
			screenHeight = 1080.0;
		}
		scaleFactor = (float)(screenHeight / 1080.0);
		screenCenterX = screenWidth / 2.0;
		screenCenterY = screenHeight / 2.0;
		buttonSize = Math.Round(120.0 * scaleFactor);
		buttonSpacing = Math.Round(30.0 * scaleFactor);
		buttonOffset = buttonSize / 2.0;
		defaultTop = Math.Round(40.0 * scaleFactor);
		defaultLeft = centeredLeft = 40.0;
		listRowHeight = (int)Math.Round(60.0 * scaleFactor);
		previewWidth = screenWidth * 0.6;
		previewHeight = previewWidth * 3.0 / 4.0;
		if (previewHeight > screenHeight * 0.7)
		{
			previewHeight = screenHeight * 0.7;
			previewWidth = previewHeight * 4.0 / 3.0;
		}
		previewLeft = (screenWidth - previewWidth) / 2.0;
		previewTop = (screenHeight - previewHeight) / 2.0;
		playbackWidth = previewWidth;
		playbackHeight = previewHeight;
		photoWidth = screenWidth * 0.5;
		photoHeight = photoWidth * 2.0 / 3.0;
		photoLeft = (screenWidth - photoWidth) / 2.0;
		photoTop = (screenHeight - photoHeight) / 2.0;
		PrepareThumbnails(false);
	}

	// The thumbnail grid of the video, photo and item list screens
	public static void PrepareThumbnails(bool itemList)
	{
		gridLeft = 40.0;
		gridTop = defaultTop + buttonSize;
		gridWidth = screenWidth - 80.0;
		if (itemList)
		{
			gridRows = 1;
			gridColumns = 6;
			gridHeight = (gridWidth / gridColumns) * 1.5;
		}
		else
		{
			gridRows = Editor.OptionsDialog.Rows > 0 ? Editor.OptionsDialog.Rows : 2;
			gridColumns = Editor.OptionsDialog.Columns > 0 ? Editor.OptionsDialog.Columns : 3;
			gridHeight = screenHeight - gridTop - buttonSize * 2.0;
		}
	}

	// Page size of the print layout screen: the paper of the first printer at 100 dpi
	public static void ResetPrintLayout()
	{
		if (printWidth <= 0.0 || printHeight <= 0.0)
		{
			printWidth = PrintJob.paperWidth > 0 ? (double)PrintJob.paperWidth * 2.0 : 1654.0;
			printHeight = PrintJob.paperHeight > 0 ? (double)PrintJob.paperHeight * 2.0 : 2338.0;
		}
		Editor.MainWindow.Diagram.SetWidth(printWidth);
		Editor.MainWindow.Diagram.SetHeight(printHeight);
	}

	// A new event (a name not used yet) whose screens the default ones will be
	public static void ResetScreens()
	{
		EventFile = string.Empty;
		EventFile = GetUniqueEventFile();
		EventFolder = GetEventPagesFolder(EventFile);
		if (Directory.Exists(EventFolder))
		{
			foreach (string file in Directory.GetFiles(EventFolder))
			{
				try
				{
					File.Delete(file);
				}
				catch
				{
				}
			}
		}
		FirstListEntries.Clear();
		ModeListEntries.Clear();
		LayerListEntries.Clear();
		FourthListEntries.Clear();
		FirstListOrder.Clear();
		ModeListOrder.Clear();
		LayerListOrder.Clear();
		FourthListOrder.Clear();
	}

	// Makes the folder the pages of the event are saved in
	public static void LoadEventFolder(string folder)
	{
		folder = EnsureTrailingSlash(folder);
		CreateFolder(folder);
		EventFolder = folder;
	}

	// End of BuildScreen: the screen lists and the first screen
	public static void FinishBuild()
	{
		ProgressSplash.ProgressValue = 100;
		PumpMessages(0);
		RefreshScreens(true);
		commandHandler.NavigateTo(StringResolver.LookupString(1204576761));
	}

	// Opens the progress window or changes its text
	public static void ShowProgressText(string text, bool showCancel)
	{
		ProgressSplash.StatusText = text;
		ProgressSplash.wasCancelled = false;
		ProgressSplash.ProgressValue = 0;
		if (progressWindow == null || progressWindow.IsDisposed || !progressWindow.Visible)
		{
			progressWindow = new ProgressSplash(text, showCancel);
			progressWindow.Show();
		}
		PumpMessages(0);
	}

	private static ProgressSplash progressWindow;
}
