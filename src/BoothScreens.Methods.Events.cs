using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

public static partial class BoothScreens
{
	// The program's folders; install (AppFolder), per-user data (DataFolder), settings (SettingsFolder) and languages are set by InitializeStoragePaths
	public static void InitializeFolders()
	{
		preferencesFile = SettingsFolder + "Preferences.txt";
		TempFolder = EnsureTrailingSlash(DataFolder + "Temp");
		tempImagePath = TempFolder + "Clipboard.png";
		tempBitmapPath = TempFolder + "Frame.bmp";
		TempPreviewFile = TempFolder + "Preview.jpg";
		DefaultScreen = TempFolder + "Capture.jpg";
		FramedPhotoPath = TempFolder + "Framed.jpg";
		ErrorImagePath = TempFolder + "PrintLayout.jpg";
		SessionFile1 = TempFolder + "Session1.tmp";
		SessionFile2 = TempFolder + "Session2.tmp";
		QuestionFile = TempFolder + "Question.rtf";
		MessageFile = TempFolder + "Message.tmp";
		CacheFolder = EnsureTrailingSlash(DataFolder + "Cache");
		ScaledFolder = EnsureTrailingSlash(DataFolder + "Scaled");
		MaskFolder = EnsureTrailingSlash(DataFolder + "Masks");
		documentsFolder = EnsureTrailingSlash(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
		if (AppFolderName == null || AppFolderName == string.Empty)
		{
			AppFolderName = Path.GetFileNameWithoutExtension(System.Windows.Forms.Application.ExecutablePath);
		}
		EventsFolder = EnsureTrailingSlash(documentsFolder + AppFolderName);
		MediaFolder = EnsureTrailingSlash(EventsFolder + "Media");
		ItemsFolder = EnsureTrailingSlash(EventsFolder + "Items");
		OutputRoot = EnsureTrailingSlash(EventsFolder + "Templates");
		DefaultFolder = EnsureTrailingSlash(EventsFolder + "Output");
		SetBaseFolder(DefaultFolder);
		resourceFolder = EnsureTrailingSlash(AppFolder + "Resources");
		imageFolder = EnsureTrailingSlash(AppFolder + "Graphics");
		TemplatesFolder = EnsureTrailingSlash(AppFolder + "Templates");
		ThemesFolder = EnsureTrailingSlash(AppFolder + "Themes");
		FramesFolder = EnsureTrailingSlash(AppFolder + "Frames");
		SamplesFolder = EnsureTrailingSlash(AppFolder + "Samples");
		defaultTermsFile = AppFolder + "Terms.txt";
		helpFilePath = AppFolder + "Manual.pdf";
		LayoutsFolder = AppFolder;
		FfmpegFolder = AppFolder;
		string[] folders = new string[] { DataFolder, SettingsFolder, TempFolder, CacheFolder, ScaledFolder, MaskFolder, EventsFolder, MediaFolder, ItemsFolder };
		for (int i = 0; i < folders.Length; i++)
		{
			CreateFolder(folders[i]);
		}
		// the corner mask editor's masks: a new data folder gets the ones installed beside the program
		if (GetFilePaths(MaskFolder, "*.png", SearchOption.TopDirectoryOnly, 0).Length == 0)
		{
			foreach (string mask in GetFilePaths(AppFolder + "Masks", "*.png", SearchOption.TopDirectoryOnly, 0))
			{
				File.Copy(mask, MaskFolder + Path.GetFileName(mask));
			}
		}
	}

	// Capture targets, camera and audio devices, event languages and font names
	public static void LoadDeviceLists()
	{
		if (DisplayTarget.All.Count == 0)
		{
			DisplayTarget.InitializeDisplays();
		}
		try
		{
			DisplayTarget.Options.ResolveVideoDevice();
		}
		catch (Exception ex)
		{
			WriteLog(0, 1, ex.Message);
		}
		Languages.Clear();
		if (Directory.Exists(LanguageFolder))
		{
			string[] files = Directory.GetFiles(LanguageFolder, "*.txt");
			Array.Sort(files, StringComparer.OrdinalIgnoreCase);
			for (int i = 0; i < files.Length; i++)
			{
				// the program's own UI texts (ThemeManager) share the folder
				if (!Path.GetFileName(files[i]).StartsWith(StringResolver.LookupString(1204576647)))
				{
					// a new event's language (LanguageId -1) is English, the one the program ships
					if (Path.GetFileNameWithoutExtension(files[i]) == "English")
					{
						DefaultLanguage = Languages.Count;
					}
					Languages.Add(new NamedItem { Id = Languages.Count, Name = Path.GetFileNameWithoutExtension(files[i]) });
				}
			}
		}
		FontNames.Clear();
		try
		{
			using (InstalledFontCollection fonts = new InstalledFontCollection())
			{
				foreach (System.Drawing.FontFamily family in fonts.Families)
				{
					FontNames.Add(family.Name);
				}
			}
		}
		catch
		{
		}
	}

	// The language of the event texts: the chosen one, else the default one
	public static void ApplyLanguage()
	{
		if (LanguageId == -1)
		{
			LoadLanguage(DefaultLanguage);
		}
		else
		{
			LoadLanguage(LanguageId);
		}
	}

	[DllImport("kernel32.dll")]
	private static extern uint SetThreadExecutionState(uint flags);

	// Settings that act once at start: sleep prevention, first-run content, version check
	public static void ApplyStartupSettings()
	{
		if (PreventSleep)
		{
			try
			{
				SetThreadExecutionState(0x80000003u);
			}
			catch
			{
			}
		}
		LoadSettings2();
		ThemeManager.InitializeUpdater();
		if (CheckUpdates)
		{
			try
			{
				LicenseManager.StartActivation(false);
			}
			catch (Exception ex)
			{
				WriteLog(6, 1, ex.Message);
			}
		}
	}

	// The name of a language of the language folder
	public static string GetLanguageName(int id)
	{
		for (int i = 0; i < Languages.Count; i++)
		{
			if (Languages[i].Id == id)
			{
				return Languages[i].Name;
			}
		}
		if (Languages.Count > 0)
		{
			return Languages[0].Name;
		}
		return string.Empty;
	}

	// Reads the event texts of a language; the file has the layout of the program's own language files
	public static void LoadLanguage(int id)
	{
		languageTexts.Clear();
		TextEntries.Clear();
		string name = GetLanguageName(id == -1 ? DefaultLanguage : id);
		if (name == string.Empty)
		{
			return;
		}
		LanguageName = name;
		if (!ReadLanguageFile(name, languageTexts, true))
		{
			return;
		}
		FillTextEntries();
	}

	// The texts of a language file of the language folder; the "~" line that ends an entry describes the text
	// (kept as its TextDefinition when describe is set)
	private static bool ReadLanguageFile(string name, Dictionary<int, string> texts, bool describe)
	{
		string file = LanguageFolder + name + ".txt";
		if (!File.Exists(file))
		{
			return false;
		}
		string text = string.Empty;
		int number = -1;
		using (StreamReader reader = File.OpenText(file))
		{
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				if (TakeLeft(line, 1) == StringResolver.LookupString(1204576736))
				{
					if (number >= 0)
					{
						texts[number] = text;
						if (describe && line.Length > 1)
						{
							TextDefinitions[FindTextDefinition(number)].Description = line.Substring(1);
						}
						number = -1;
					}
				}
				else if (TakeLeft(line, 1) == StringResolver.LookupString(1204576744))
				{
					if (number >= 0)
					{
						texts[number] = text;
					}
					string[] parts = line.Substring(1).Split(SeparatorChars, 2);
					if (!int.TryParse(parts[0], out number))
					{
						number = -1;
					}
					text = parts.Length > 1 ? parts[1] : string.Empty;
				}
				else if (number >= 0)
				{
					text = text + StringResolver.LookupString(1204576752) + line;
				}
			}
		}
		if (number >= 0)
		{
			texts[number] = text;
		}
		return true;
	}

	// The rows of the options window's text list: the report mail's subject and message first, then every text
	// of the language, each with its description, the event's wording and, as its hint, the language's wording
	private static void FillTextEntries()
	{
		FindTextDefinition(140);
		FindTextDefinition(141);
		foreach (int id in languageTexts.Keys.OrderBy(k => k))
		{
			FindTextDefinition(id);
		}
		TextEntries.Clear();
		for (int i = 0; i < TextDefinitions.Count; i++)
		{
			string original;
			languageTexts.TryGetValue(TextDefinitions[i].Id, out original);
			TextEntries.Add(new TextEntry { Id = TextDefinitions[i].Id, Title = TextDefinitions[i].Description, Value = GetText(TextDefinitions[i].Id), Hint = original ?? string.Empty });
		}
	}

	// Chooses which of the event's four languages (the Language1..4 buttons) the screens show: 0 the event's own
	// language with the event's wording, 1-3 the second to fourth language of the language folder. A language that
	// is not installed, or a text it lacks, shows the event's own text.
	public static void SetLanguage(int index)
	{
		activeLanguage = index;
		otherLanguageTexts.Clear();
		if (index > 0 && index < Languages.Count)
		{
			ReadLanguageFile(Languages[index].Name, otherLanguageTexts, false);
		}
	}

	// Event text by number: the chosen other language's text, else the event's own text, else the text of the
	// event's language
	public static string GetText(int id)
	{
		string text;
		if (activeLanguage > 0 && otherLanguageTexts.TryGetValue(id, out text) && text != string.Empty)
		{
			return text;
		}
		for (int i = 0; i < TextOverrides.Count; i++)
		{
			if (TextOverrides[i].Id == id && TextOverrides[i].CustomText != null && TextOverrides[i].CustomText != string.Empty)
			{
				return TextOverrides[i].CustomText;
			}
		}
		if (languageTexts.TryGetValue(id, out text))
		{
			return text;
		}
		return string.Empty;
	}

	// Index of a text's description (added when the text has none)
	public static int FindTextDefinition(int id)
	{
		for (int i = 0; i < TextDefinitions.Count; i++)
		{
			if (TextDefinitions[i].Id == id)
			{
				return i;
			}
		}
		string text;
		if (!languageTexts.TryGetValue(id, out text))
		{
			text = string.Empty;
		}
		TextDefinitions.Add(new TextDefinition { Id = id, Description = id.ToString() + ": " + TakeLeft(text, 40) });
		return TextDefinitions.Count - 1;
	}

	// Index of a text's event override (added, empty, when the text has none)
	public static int FindTextOverride(int id)
	{
		for (int i = 0; i < TextOverrides.Count; i++)
		{
			if (TextOverrides[i].Id == id)
			{
				return i;
			}
		}
		TextOverrides.Add(new TextOverride { Id = id, CustomText = string.Empty });
		return TextOverrides.Count - 1;
	}

	// A font of a button style, when installed; else the default font
	public static string ResolveFontName(string name)
	{
		for (int i = 0; i < FontNames.Count; i++)
		{
			if (string.Equals(FontNames[i], name, StringComparison.OrdinalIgnoreCase))
			{
				return FontNames[i];
			}
		}
		return DefaultFontName;
	}

	// File name of the frame given in a layout description
	public static string GetFrameName(string value)
	{
		return Path.GetFileName(ResolvePath(value.Trim()));
	}

	// An event cannot be changed while a capture, a conversion or a sending runs
	public static bool IsEventLocked()
	{
		return IsBusy || CaptureInProgress || IsConverting || ReportMailer.IsSending;
	}

	// Leaving the designer: the event is saved when changed
	public static void ExitDesignMode()
	{
		if (HasPendingChanges())
		{
			SaveEvent();
		}
		IsEditorMode = false;
	}

	// After the output folder is changed
	public static void ReloadOutputFolder(bool create)
	{
		SetBaseFolder(EnsureTrailingSlash(OutputFolder));
		UpdateSameDriveFlag();
		if (create)
		{
			CreateFolder(GetOutputFolder());
		}
		OutputReady = IsFolderWritable(GetOutputFolder(), false);
	}

	// Length in seconds of the current screen's video
	public static void UpdateVideoLength()
	{
		VideoLength = 0;
		System.Windows.Controls.MediaElement player = Editor.MainWindow.Diagram.Overlay.mediaElement;
		if (player != null && player.NaturalDuration.HasTimeSpan)
		{
			VideoLength = (int)Math.Ceiling(player.NaturalDuration.TimeSpan.TotalSeconds);
		}
	}

	// A capture file of the preferences (one per capture target)
	public static void AddScreenEntry(string value, int index)
	{
		if (index >= 0 && index < ScreenFiles.Length)
		{
			ScreenFiles[index] = value;
			ScreenFileCount = Math.Max(ScreenFileCount, index + 1);
		}
	}

	// The button kinds that have a key (KeyKinds), with the name of the key (KeyNames)
	public static void AddDefaultButtons()
	{
		MediaKind[] kinds = new MediaKind[]
		{
			MediaKind.OK, MediaKind.Next, MediaKind.Previous, MediaKind.Back, MediaKind.Home, MediaKind.Exit, MediaKind.Yes, MediaKind.No,
			MediaKind.Agree, MediaKind.Disagree, MediaKind.Photo, MediaKind.Video, MediaKind.Message, MediaKind.Question, MediaKind.Karaoke,
			MediaKind.Redo, MediaKind.Keep, MediaKind.Print, MediaKind.MailOption, MediaKind.SendToPhoneOption, MediaKind.Skip, MediaKind.More,
			MediaKind.Language, MediaKind.Next_Item, MediaKind.Previous_Item
		};
		for (int i = 0; i < kinds.Length; i++)
		{
			KeyKinds.Add(kinds[i]);
			KeyNames.Add(GetButtonName(kinds[i]));
		}
	}

	public static void AddMultiChoiceButton()
	{
		for (int i = (int)MediaKind.Multi_Choice_1; i <= (int)MediaKind.Multi_Choice_10; i++)
		{
			KeyKinds.Add((MediaKind)i);
			KeyNames.Add(GetButtonName((MediaKind)i));
		}
	}

	public static void AddPrintCopiesButton()
	{
		for (int i = (int)MediaKind.Print_Copies_1; i <= (int)MediaKind.Print_Copies_10; i++)
		{
			KeyKinds.Add((MediaKind)i);
			KeyNames.Add(GetButtonName((MediaKind)i));
		}
	}

	private static string GetButtonName(MediaKind kind)
	{
		return kind.ToString().Replace('_', ' ');
	}

	// The event file: a version line, then "name=value" lines for the event's settings, screen orders, texts and records
	public static void SaveEvent()
	{
		if (EventFile == null || EventFile == string.Empty)
		{
			EventFile = GetUniqueEventFile();
		}
		try
		{
			CreateFolder(Path.GetDirectoryName(EventFile));
			StringBuilder s = new StringBuilder(20000);
			s.AppendLine(StringResolver.LookupString(1204581922) + "=" + EventFileVersion.ToString());
			for (int i = 0; i < eventSettingNames.Length; i++)
			{
				FieldInfo field = GetSettingField(eventSettingNames[i]);
				if (field != null)
				{
					s.AppendLine(eventSettingNames[i] + "=" + FormatSetting(field.GetValue(null)));
				}
			}
			s.AppendLine("FirstListOrder=" + FormatSetting(FirstListOrder));
			s.AppendLine("ModeListOrder=" + FormatSetting(ModeListOrder));
			s.AppendLine("LayerListOrder=" + FormatSetting(LayerListOrder));
			s.AppendLine("FourthListOrder=" + FormatSetting(FourthListOrder));
			for (int i = 0; i < TextOverrides.Count; i++)
			{
				if (TextOverrides[i].CustomText != null && TextOverrides[i].CustomText != string.Empty)
				{
					s.AppendLine("Text" + TextOverrides[i].Id.ToString() + "=" + EncodeText(TextOverrides[i].CustomText));
				}
			}
			for (int i = 0; i < RecordNavigator.Records.Count; i++)
			{
				s.AppendLine("Record=" + EncodeText(RecordNavigator.Records[i]));
			}
			// the event's screens travel in the event file (copies, packages): the version of each page that its
			// counter file names, as "Page=name|contents"; LoadEvent writes them back into the event's pages folder
			if (Directory.Exists(EventFolder))
			{
				foreach (string counter in Directory.GetFiles(EventFolder, "*" + StringResolver.LookupString(1204582229)))
				{
					string name = Path.GetFileNameWithoutExtension(counter);
					string page = EventFolder + name + StringResolver.LookupString(1204582051) + File.ReadAllText(counter).Trim() + StringResolver.LookupString(1204576661);
					if (File.Exists(page))
					{
						s.AppendLine("Page=" + name + "|" + Convert.ToBase64String(File.ReadAllBytes(page)));
					}
				}
			}
			try
			{
				AppendWindowSettings(s);
			}
			catch (Exception ex)
			{
				WriteLog(6, 1, ex.Message);
			}
			File.WriteAllText(EventFile, s.ToString(), Encoding.UTF8);
			eventChanged = screensChanged = mediaChanged = printingChanged = devicesChanged = layoutChanged = fileChanged = false;
		}
		catch (Exception ex)
		{
			ShowMessage(6, 2, ex.Message + " " + EventFile);
		}
	}

	// Reads an event file written by SaveEvent; settings it lacks keep the values of a new event
	public static void LoadEvent(string path)
	{
		if (!File.Exists(path))
		{
			WriteLog(6, 1, path);
			return;
		}
		try
		{
			ResetCaptureState(false);
		}
		catch (Exception ex)
		{
			WriteLog(6, 1, ex.Message);
		}
		EventFile = path;
		EventFolder = GetEventPagesFolder(path);
		CreateFolder(EventFolder);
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
		FirstListOrder.Clear();
		ModeListOrder.Clear();
		LayerListOrder.Clear();
		FourthListOrder.Clear();
		TextOverrides.Clear();
		RecordNavigator.Records.Clear();
		List<string> windowLines = new List<string>();
		string[] lines = File.ReadAllLines(path, Encoding.UTF8);
		for (int i = 0; i < lines.Length; i++)
		{
			int separator = lines[i].IndexOf('=');
			if (separator < 1)
			{
				continue;
			}
			string key = lines[i].Substring(0, separator);
			string value = lines[i].Substring(separator + 1);
			try
			{
				if (key.ToLower() == StringResolver.LookupString(1204581922).ToLower())
				{
					FileVersion = Convert.ToInt32(value);
				}
				else if (key == "FirstListOrder")
				{
					FirstListOrder.AddRange(SplitSetting(value));
				}
				else if (key == "ModeListOrder")
				{
					ModeListOrder.AddRange(SplitSetting(value));
				}
				else if (key == "LayerListOrder")
				{
					LayerListOrder.AddRange(SplitSetting(value));
				}
				else if (key == "FourthListOrder")
				{
					FourthListOrder.AddRange(SplitSetting(value));
				}
				else if (key == "Record")
				{
					RecordNavigator.Records.Add(DecodeText(value));
				}
				else if (key == "Page")
				{
					string name = value.Substring(0, value.IndexOf('|'));
					File.WriteAllBytes(EventFolder + name + StringResolver.LookupString(1204582218) + StringResolver.LookupString(1204576661), Convert.FromBase64String(value.Substring(name.Length + 1)));
					File.WriteAllText(EventFolder + name + StringResolver.LookupString(1204582229), "0");
				}
				else if (key.StartsWith("Text") && char.IsDigit(key[key.Length - 1]) && key.Length > 4 && char.IsDigit(key[4]))
				{
					TextOverrides[FindTextOverride(Convert.ToInt32(key.Substring(4)))].CustomText = DecodeText(value);
				}
				else if (key.StartsWith("Window."))
				{
					windowLines.Add(lines[i]);
				}
				else if (eventSettingNames.Contains(key))
				{
					FieldInfo field = GetSettingField(key);
					if (field != null)
					{
						field.SetValue(null, ParseSetting(field.FieldType, value, field.GetValue(null)));
					}
				}
			}
			catch (Exception ex)
			{
				WriteLog(6, 1, lines[i] + " " + ex.Message);
			}
		}
		if (OutputFolder != string.Empty)
		{
			ReloadOutputFolder(true);
		}
		try
		{
			ReadWindowSettings(windowLines);
		}
		catch (Exception ex)
		{
			WriteLog(6, 1, ex.Message);
		}
		// the event's language (LanguageId), with the event's own texts
		try
		{
			ApplyLanguage();
		}
		catch (Exception ex)
		{
			WriteLog(6, 1, ex.Message);
		}
		RefreshScreens(false);
		eventChanged = screensChanged = mediaChanged = printingChanged = devicesChanged = layoutChanged = fileChanged = false;
	}

	// Settings of the booth window (Editor.MainWindow statics) kept with the event
	private static void AppendWindowSettings(StringBuilder s)
	{
		for (int i = 0; i < windowSettingNames.Length; i++)
		{
			FieldInfo field = typeof(Editor.MainWindow).GetField(windowSettingNames[i], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			if (field != null)
			{
				s.AppendLine("Window." + windowSettingNames[i] + "=" + FormatSetting(field.GetValue(null)));
			}
		}
	}

	private static void ReadWindowSettings(List<string> lines)
	{
		for (int i = 0; i < lines.Count; i++)
		{
			int separator = lines[i].IndexOf('=');
			string name = lines[i].Substring(7, separator - 7);
			if (windowSettingNames.Contains(name))
			{
				FieldInfo field = typeof(Editor.MainWindow).GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
				if (field != null)
				{
					field.SetValue(null, ParseSetting(field.FieldType, lines[i].Substring(separator + 1), field.GetValue(null)));
				}
			}
		}
	}

	// A setting of the event file: a field of BoothScreens, or "Class.Field" for a static field of another class
	private static FieldInfo GetSettingField(string name)
	{
		Type owner = typeof(BoothScreens);
		int dot = name.IndexOf('.');
		if (dot > 0)
		{
			owner = typeof(BoothScreens).Assembly.GetType(name.Substring(0, dot));
			name = name.Substring(dot + 1);
		}
		return owner == null ? null : owner.GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
	}

	// One setting on one line: lists and arrays are joined with 'ý' (their items, such as the folder rows, may hold the field separator 'ÿ')
	private static string FormatSetting(object value)
	{
		if (value == null)
		{
			return string.Empty;
		}
		if (value is string)
		{
			return EncodeText((string)value);
		}
		if (value is bool)
		{
			return value.ToString();
		}
		if (value is Enum)
		{
			return Convert.ToInt32(value).ToString();
		}
		if (value is IFormattable)
		{
			return ((IFormattable)value).ToString(null, System.Globalization.CultureInfo.InvariantCulture);
		}
		if (value is System.Collections.IEnumerable)
		{
			List<string> items = new List<string>();
			foreach (object item in (System.Collections.IEnumerable)value)
			{
				items.Add(FormatSetting(item));
			}
			return string.Join("\u00fd", items.ToArray());
		}
		return System.ComponentModel.TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
	}

	private static string[] SplitSetting(string value)
	{
		if (value == string.Empty)
		{
			return new string[0];
		}
		return value.Split('\u00fd');
	}

	private static object ParseSetting(Type type, string value, object current)
	{
		if (type == typeof(string))
		{
			return DecodeText(value);
		}
		if (type == typeof(bool))
		{
			return Convert.ToBoolean(value);
		}
		if (type.IsEnum)
		{
			return Enum.ToObject(type, Convert.ToInt32(value));
		}
		if (type.IsPrimitive || type == typeof(decimal))
		{
			return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
		}
		if (type.IsArray)
		{
			string[] parts = SplitSetting(value);
			Array array = (current as Array) ?? Array.CreateInstance(type.GetElementType(), parts.Length);
			for (int i = 0; i < parts.Length && i < array.Length; i++)
			{
				array.SetValue(ParseSetting(type.GetElementType(), parts[i], null), i);
			}
			return array;
		}
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
		{
			System.Collections.IList list = (System.Collections.IList)(current ?? Activator.CreateInstance(type));
			list.Clear();
			string[] parts = SplitSetting(value);
			for (int i = 0; i < parts.Length; i++)
			{
				list.Add(ParseSetting(type.GetGenericArguments()[0], parts[i], null));
			}
			return list;
		}
		return System.ComponentModel.TypeDescriptor.GetConverter(type).ConvertFromInvariantString(value);
	}

	// The folder of an event's screen pages: beside the event file, under the event's name
	private static string GetEventPagesFolder(string eventFile)
	{
		return EnsureTrailingSlash(Path.GetDirectoryName(eventFile)) + Path.GetFileNameWithoutExtension(eventFile) + "\\";
	}

	// An event file name of the events folder that is not used yet
	public static string GetUniqueEventFile()
	{
		string name;
		if (EventFile != null && EventFile != string.Empty)
		{
			name = Path.GetFileNameWithoutExtension(EventFile);
		}
		else
		{
			name = ThemeManager.GetLocalizedString(751);
		}
		string extension = StringResolver.LookupString(1204581781);
		string file = EventsFolder + name + extension;
		int number = 2;
		while (File.Exists(file) || Directory.Exists(GetEventPagesFolder(file)))
		{
			file = EventsFolder + name + " (" + number.ToString() + ")" + extension;
			number++;
		}
		return file;
	}

	// The screen lists of the designer: the event's own order, completed with the screens it lacks
	public static void RefreshScreens(bool defaultOrder)
	{
		FillScreenList(FirstListEntries, FirstListOrder, firstScreenIds, defaultOrder);
		FillScreenList(ModeListEntries, ModeListOrder, modeScreenIds, defaultOrder);
		FillScreenList(LayerListEntries, LayerListOrder, layerScreenIds, defaultOrder);
		FillScreenList(FourthListEntries, FourthListOrder, fourthScreenIds, defaultOrder);
	}

	private static void FillScreenList(List<string> entries, List<string> order, int[] screenIds, bool defaultOrder)
	{
		entries.Clear();
		if (!defaultOrder)
		{
			for (int i = 0; i < order.Count; i++)
			{
				if (!entries.Contains(order[i]))
				{
					entries.Add(order[i]);
				}
			}
		}
		for (int i = 0; i < screenIds.Length; i++)
		{
			string name = StringResolver.LookupString(screenIds[i]);
			if (!entries.Contains(name))
			{
				entries.Add(name);
			}
		}
		order.Clear();
		order.AddRange(entries);
	}

	// The look chosen in the new-event wizard becomes the event's button style and colours
	public static void ApplyTheme()
	{
		if (SavedLayoutFile != null && SavedLayoutFile != string.Empty)
		{
			ButtonStylePath = SavedLayoutFile;
		}
		ButtonFont = ResolveFontName(FontName);
		ButtonText = CaptionText;
		ButtonColor = ToMediaColor(SavedTextColor);
		FixedBackgroundColor = ToMediaColor(FrameBackColor);
		nTextColor = ToMediaColor(SavedTextColor);
		screensChanged = true;
	}

	private const int EventFileVersion = 4;

	private static readonly int[] firstScreenIds = new int[]
	{
		1204576761, 1204576709, 1204576723, 1204576550, 1204576567, 1204576526, 1204576615, 1204576636, 1204576593, 1204576417,
		1204576433, 1204576397, 1204576480, 1204567403, 1204576501, 1204576457, 1204576384, 1204576476, 1204576355, 1204576301,
		1204576318, 1204576273, 1204578219, 1204578239, 1204578195, 1204576344, 1204578281, 1204578301, 1204578252, 1204578271,
		1204576325, 1204576374, 1204578099, 1204578074, 1204578149, 1204564441, 1204578161
	};

	private static readonly int[] modeScreenIds = new int[] { 1204578112, 1204578126, 1204577958, 1204577982 };

	private static readonly int[] layerScreenIds = new int[] { 1204577942, 1204578020, 1204578046, 1204578008 };

	private static readonly int[] fourthScreenIds = new int[] { 1204577842, 1204577792, 1204577818, 1204577908 };

	// Settings saved with each event (the ones ResetCaptureState gives a new event, and the event settings dialog's)
	private static readonly string[] eventSettingNames = new string[]
	{
		nameof(CameraType), nameof(PhotosEnabled), nameof(VideosEnabled), nameof(MessagesEnabled), nameof(AudioEnabled), nameof(GifsEnabled), nameof(FirstSourceMode), nameof(SecondSourceMode), nameof(ThirdSourceMode), nameof(FirstSourceFile),
		nameof(SecondSourceFile), nameof(ThirdSourceFile), nameof(TimerSeconds), nameof(bmy), nameof(bkj), nameof(cbi), nameof(cbj), nameof(cbk), nameof(SoundVolume),
		nameof(bky), nameof(PhotoCount), nameof(MessageMailLimit), nameof(PhotoMailLimit), nameof(VideoMailLimit), nameof(byj), nameof(PhotoCountLimit), nameof(byl), nameof(cbd),
		nameof(cbe), nameof(cbh), nameof(cbg), nameof(cbf), nameof(SkipSelection), nameof(StartScreenEnabled), nameof(bto), nameof(btp), nameof(AdvanceKeyEnabled),
		nameof(bho), nameof(bww), nameof(bwv), nameof(bwy), nameof(PhotoCountLimitEnabled), nameof(VideoMailMode), nameof(PhotoMailMode), nameof(MessageMailMode), nameof(VideoMailLimitEnabled),
		nameof(PhotoMailLimitEnabled), nameof(MessageMailLimitEnabled), nameof(bup), nameof(buq), nameof(bur), nameof(VideoUploadMode), nameof(PhotoUploadMode), nameof(MessageUploadMode), nameof(VideoPhoneLimitEnabled),
		nameof(PhotoPhoneLimitEnabled), nameof(MessageStepLimitEnabled), nameof(bvb), nameof(bvc), nameof(bvd), nameof(PhotoPhoneLimit), nameof(MessageStepLimit), nameof(VideoPhoneLimit), nameof(bxc),
		nameof(bxd), nameof(boi), nameof(boa), nameof(bob), nameof(boc), nameof(bod), nameof(RequireUserId), nameof(RequirePassword), nameof(ValidateEmail),
		nameof(bxe), nameof(bxf), nameof(bxg), nameof(bxb), nameof(bnm), nameof(bya), nameof(byf), nameof(byg), nameof(byh),
		nameof(byn), nameof(PhotoSharingEnabled), nameof(VideoSharingEnabled), nameof(MessageSharingEnabled), nameof(AudioSharingEnabled), nameof(GifSharingEnabled), nameof(bzt), nameof(bzu), nameof(VideoPhotoCycle),
		nameof(VideoClipCycle), nameof(btu), nameof(PhotoPhotoCycle), nameof(PhotoClipCycle), nameof(FlagMode), nameof(bty), nameof(bua), nameof(btz), nameof(brh),
		nameof(bri), nameof(caf), nameof(cag), nameof(UseFirstKeyedVideo), nameof(UseSecondKeyedVideo), nameof(UseIntroVideo), nameof(UseOutroVideo), nameof(UseSoundtrack), nameof(UseOverlayVideo),
		nameof(UseSegmentSettings), nameof(FirstKeyedVideoFile), nameof(SecondKeyedVideoFile), nameof(IntroVideoFile), nameof(OutroVideoFile), nameof(OverlayVideoFile), nameof(SoundtrackFile), nameof(SegmentSettings), nameof(SourceVideoPath),
		nameof(SelectedSourceIndex), nameof(bsl), nameof(bsp), nameof(bst), nameof(cak), nameof(cal), nameof(cam), nameof(can),
		nameof(cao), nameof(ModeItemOneEnabled), nameof(ModeItemTwoEnabled), nameof(ModeItemThreeEnabled), nameof(LayerItemOneEnabled), nameof(LayerItemTwoEnabled), nameof(LayerItemThreeEnabled), nameof(FourthItemOneEnabled), nameof(FourthItemTwoEnabled),
		nameof(FourthItemThreeEnabled), nameof(cap), nameof(caq), nameof(car), nameof(cas), nameof(cat), nameof(bom), nameof(bon), nameof(blo), nameof(boj),
		nameof(bok), nameof(PathRows), nameof(AdvanceKey), nameof(BackgroundFiles), nameof(PhotoOverlays), nameof(brg), nameof(AllowWriting), nameof(CaptionText),
		nameof(CountDownTimer), nameof(ExtraOptionOne), nameof(ExtraOptionTwo), nameof(ExtraOptionThree), nameof(FontName),
		nameof(FrameBackColor), nameof(buttonImagePath), nameof(FrameTextColor), nameof(KeepBackground), nameof(LanguageId),
		nameof(LayoutFile), nameof(LoopNext), nameof(LoopOff), nameof(LoopToStart), nameof(LoopVideo), nameof(UseFixedBackground),
		nameof(OutputMode), nameof(RoundedFrame), nameof(SavedFontName), nameof(SavedLayoutFile),
		nameof(SavedLoopOff), nameof(SavedRoundedFrame), nameof(SavedTextColor), nameof(SavedTextShadow), nameof(ScreensEnabled),
		nameof(SequenceEnabled), nameof(SessionStamp), nameof(ShowCountDown), nameof(SmileAfter), nameof(SmileAfterRepeat),
		nameof(StartColumns), nameof(printTemplatePath), nameof(printHeight), nameof(printWidth), nameof(TextShadow),
		nameof(buttonSkin), nameof(UpdateSchedule), nameof(countdownSeconds), nameof(EventName), nameof(multiLanguage), nameof(bia),
		nameof(bjz), nameof(bkf), nameof(bkw), nameof(FirstListIndex), nameof(ModeListIndex), nameof(LayerListIndex), nameof(FourthListIndex), nameof(bxm),
		nameof(caj), nameof(OutputFolder),
		// the event window's settings kept by other classes
		"ImageAnimator." + nameof(ImageAnimator.ReservedFlag), "ImageAnimator." + nameof(ImageAnimator.AddReverseFrames),
		"ReportMailer." + nameof(ReportMailer.ExtraRecipients), "ReportMailer." + nameof(ReportMailer.IncludeDefaultRecipient),
		"RecordNavigator." + nameof(RecordNavigator.ShuffleEnabled), "RecordNavigator." + nameof(RecordNavigator.ShuffleIndex)
	};

	private static readonly string[] windowSettingNames = new string[]
	{
		nameof(Editor.MainWindow.Mode), nameof(Editor.MainWindow.AllowAll), nameof(Editor.MainWindow.PrimaryLayoutMode), nameof(Editor.MainWindow.SecondaryLayoutMode),
		nameof(Editor.MainWindow.UsePrimaryAltSize), nameof(Editor.MainWindow.PrimaryAltWidth), nameof(Editor.MainWindow.PrimaryAltHeight), nameof(Editor.MainWindow.UsePrimaryFixedSize), nameof(Editor.MainWindow.PrimaryFixedWidth), nameof(Editor.MainWindow.PrimaryFixedHeight),
		nameof(Editor.MainWindow.UseSecondaryAltSize), nameof(Editor.MainWindow.SecondaryAltWidth), nameof(Editor.MainWindow.SecondaryAltHeight), nameof(Editor.MainWindow.UseSecondaryFixedSize), nameof(Editor.MainWindow.SecondaryFixedWidth), nameof(Editor.MainWindow.SecondaryFixedHeight)
	};

	private static readonly Dictionary<int, string> languageTexts = new Dictionary<int, string>();

	// The texts of the language a guest chose with a language button (SetLanguage)
	private static readonly Dictionary<int, string> otherLanguageTexts = new Dictionary<int, string>();

	private static int activeLanguage;
}

public static partial class ThemeManager
{
	private sealed partial class ThreadStartHolder
	{
		// First run of a language edition: unpacks its content package into the data folder, then lets LoadingForm close
		public void RunUpdater()
		{
			string package = BoothScreens.DataFolder + StringResolver.LookupString(1204576856);
			try
			{
				if (File.Exists(package) && Ionic.Zip.ZipFile.IsZipFile(package))
				{
					using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(package))
					{
						zip.ExtractAll(BoothScreens.DataFolder, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
					}
				}
			}
			catch (Exception ex)
			{
				BoothScreens.WriteLog(6, 2, ex.Message);
			}
			for (int i = 0; i < 100 && !BoothScreens.IsConverting; i++)
			{
				Thread.Sleep(100);
			}
			BoothScreens.IsConverting = false;
		}
	}
}
