using System;
using System.Collections.Generic;

// The module's state: every field BoothScreens and the program use. Preferences come first, in the order
// LoadSettings reads them; then the settings a new event starts with (ResetCaptureState); then the rest.
public static partial class BoothScreens
{
	// ---- Preferences: read by LoadSettings, written by WriteReport (same order) ----

	// Capture and effect switches
	public static bool camOn;
	public static bool cToggle;
	public static bool cToggleSingle;
	public static bool cShutter;
	public static bool countdownResume;
	public static bool effectPhotos;
	public static bool effectVideos;
	public static int effectDefault;
	public static bool cFiles;
	public static bool flipCam;
	public static bool flipSaved;

	// Photo and video counts, port, touch keys and printer
	public static int pCountMax;
	public static int vCountMax;
	public static int mmPort;
	public static bool softTouchKey;
	public static bool softTapKey;
	public static int printerLandOrientation;
	public static int orientationAttempts;
	public static string PrinterName = string.Empty;

	// Camera touch, pause, overlay and print warning
	public static bool softTouchCamera;
	public static bool softTapCamera;
	public static double devicePause = 0.2;
	public static bool repTouchCamera;
	public static bool repTouchPlay;
	public static bool cOverlay;
	public static bool cPrintWarn;

	// Extra format lines and button numbers
	public static List<string> strformat = new List<string>();
	public static int[] plABNumber = new int[9];

	// Green screen and the name text (colours, font, outline)
	public static bool greenscreen;
	public static System.Windows.Media.Color nTextColor
	{
		get { return WpfState.nTextColor; }
		set { WpfState.nTextColor = value; }
	}
	public static System.Windows.Media.Color nOutlineColor
	{
		get { return WpfState.nOutlineColor; }
		set { WpfState.nOutlineColor = value; }
	}
	public static string nFont = string.Empty;
	public static string nFontFile = string.Empty;
	public static bool nColorMode;
	public static bool nOutline;
	public static bool nUsePicture;
	public static bool nUsePasscode;
	public static int pkUnlock;

	// Loading screen
	public static bool useLoadScreen;
	public static string lPicture = string.Empty;
	public static bool lStretch;
	public static string lColor = string.Empty;
	public static double loadScreenSpeed;

	// Video saving and overlay size
	public static bool saveVideoLocal;
	public static string videoLocation = string.Empty;
	public static double bitRateOverlay;
	public static int overlayWidth;
	public static int overlayHeight;

	// Photo saving, print quality and brush
	public static bool organisePhotos;
	public static bool printAndSave;
	public static string brushColor = string.Empty;
	public static bool allowBrush;

	// Resolution levels
	public static int resXLevel1;
	public static int resXLevel2;
	public static int resXLevel3;
	public static int resXLevel4;
	public static int resXLevel5;
	public static int resYLevel1;

	// Capture behaviour
	public static bool tripleReverse;
	public static bool autoRetake;
	public static bool loadMovie;
	public static string miscLive = string.Empty;

	// Countdown
	public static int countdownOn;
	public static int countdownCount;
	public static int countdownBetween;
	public static int countdownEnd;
	public static int countdownMovie;
	public static bool cOperator;

	// Positions of the on-screen keypads, counters and bars
	public static System.Windows.Point pinPosition;
	public static double load1X;
	public static double load1Y;
	public static double load2R;
	public static System.Windows.Point mbKeypadPosition;
	public static System.Windows.Point loadScreenPosition;
	public static System.Windows.Point pNumb;
	public static System.Windows.Point vNumb;
	public static System.Windows.Point pBar;
	public static System.Windows.Point vBar;

	// Nudge
	public static int nudge;
	public static int nudgeDelay;

	// Paths
	public static string chiliInstallPath = string.Empty;
	public static string path1 = string.Empty;
	public static string path2 = string.Empty;
	public static string path3 = string.Empty;
	public static string path4 = string.Empty;
	public static string CommonDocuments = string.Empty;
	public static string ddslrpath = string.Empty;

	// Camera drivers
	public static bool camDLL;
	public static bool cSingle;
	public static bool a7camera;
	public static bool h4npcamera;
	public static bool liveCamera;
	public static string multiPath = string.Empty;
	public static bool useMultiCamera;

	// Network camera
	public static string multiIP = string.Empty;
	public static bool camUsesPort;

	// E-mail
	public static bool resendEmail;
	public static bool sendEmail;
	public static bool eventualSend;
	public static bool sendOnAbort;
	public static int compressVidQ = 1;

	// Signatures
	public static int localSignCount;
	public static int signCount;
	public static bool scanSigns;

	// Text messages
	public static bool sendSMS;
	public static bool smsPressed;
	public static bool sOperator;
	public static bool smsESP;
	public static string smsPart = string.Empty;
	public static bool smsType;
	public static int smsResend;
	public static int AttemptToSMSDefault;
	public static int smsServer;
	public static int CloseToSMS;
	public static int compressVidQSMS = 1;

	// Retakes and print screen options
	public static int Retake;
	public static bool repeatRetake;
	public static int ShowDelete;
	public static int ShowPrinter;
	public static int ShowQuit;
	public static int PicturesToPrint;
	public static bool ConvertResize;
	public static int ConvertWidth;
	public static int ConvertHeight;
	public static int ConvertOption1;
	public static int ConvertOption2;
	public static int RetakesAllowed;
	public static int ShowPrint;
	public static double PrintScale;
	public static int gifLengthToUse;

	// Slideshow and image delay
	public static bool useSlideshow;
	public static int ImageProcessingDelay;

	// Stamp
	public static bool stampImage;
	public static string StampPath = string.Empty;
	public static string pSuccess = string.Empty;

	// Extra camera
	public static bool extraCamExternal;

	// Camera image
	public static int cameraFPS;
	public static int cameraZoom;
	public static bool overrideZoom;
	public static bool fromZero;
	public static string brightness = string.Empty;
	public static int colour1 = 8;

	// Camera tuning and start-up
	public static bool internetInstallRan;
	public static int cameraBrightness;
	public static int cameraContrast;
	public static bool cameraNeutral;
	public static bool useLegacyCamera;
	public static bool useLive;
	public static bool useLiveNatural;
	public static bool overallGamma;
	public static double gammaLevel;
	public static int gammaLiveview;
	public static int greyScale;
	public static bool controlWidth;
	public static double controlHeight;
	public static bool altFlip;
	public static bool AutoStart;
	public static bool oldDB;
	public static int lvFPS;
	public static bool kioskMode;
	public static List<OptionRecord> optionRecords = new List<OptionRecord>();

	// Keyboard keys of the booth's buttons ("Button=" lines: a button kind and the name of its key)
	public static List<MediaKind> KeyKinds = new List<MediaKind>();

	// Printing and display options
	public static int printAttemptStock;
	public static int paperRepeat;
	public static bool labelCameraButtons;
	public static bool restoreDefaultVolume;
	public static bool unifyMirrors;
	public static bool acvBackground;
	public static string prefBackground = string.Empty;
	public static bool prefCrop;
	public static bool messageForAll;
	public static bool altMouseCursor;
	public static bool quickImageWrite;
	public static bool fullscreenOverlay;

	// Licensed options
	public static int ConvertMode;

	// Licensed camera options
	public static int cameraCount = 1;

	// Licensed look and subscription
	public static bool abkBackground;
	public static string ieFile = string.Empty;
	public static bool autoSubscribe;
	public static string aSubscribeAddress = string.Empty;
	public static string aSubscribeMessage = string.Empty;
	public static bool prefStamp;
	public static bool isPortrait;
	public static int confidenceThreshold;
	public static List<string> KeyNames = new List<string>();

	// Preference files and settings written beside the preferences
	public static string preferencesFile = string.Empty;
	public static bool reportDisabled;
	public static bool useSettingsFile = true;
	public static bool settingsOverridesEnabled = true;
	public static Dictionary<string, string> settingOverrides = new Dictionary<string, string>();
	public static string overrideName = string.Empty;
	public static string stampFileName = "Stamp.txt";
	public static string summaryFileName = string.Empty;
	public static string summaryText = string.Empty;
	public static char[] keyValueSeparator = new char[] { '=' };
	public static string FieldSeparator = "\u00ff";
	public static string legacyFolder = string.Empty;
	public static string defaultPath1 = string.Empty;
	public static string defaultPath2 = string.Empty;
	public static string defaultPath3 = string.Empty;
	public static string defaultPath4 = string.Empty;

	// ---- Event settings: ResetCaptureState gives a new event these values ----
	// What the event captures (ChoiceForm sets them for a new event): videos, photos, messages, questions (AudioEnabled),
	// karaoke (GifsEnabled), in the order of the activity screen's buttons (CommandId.StartVideo ..)
	public static bool VideosEnabled = true;
	public static bool PhotosEnabled = true;
	public static bool MessagesEnabled;
	public static bool AudioEnabled;
	public static bool GifsEnabled;
	// Whether each of them has its review screen after the capture
	public static bool VideoSharingEnabled = true;
	public static bool PhotoSharingEnabled = true;
	public static bool MessageSharingEnabled;
	public static bool AudioSharingEnabled;
	public static bool GifSharingEnabled;
	public static bool bmy;
	public static bool bkj;
	public static bool cbi;
	public static int cbj;
	public static bool cbk;
	public static double SoundVolume = 0.5;
	public static bool bky;
	public static int MessageMailLimit = 1;
	public static int PhotoMailLimit = 1;
	public static int VideoMailLimit = 1;
	public static int byj = 1;
	public static int PhotoCountLimit = 1;
	public static int byl = 10;
	public static double cbd = 10.0;
	public static int cbe;
	public static string cbh = string.Empty;
	public static bool cbg;
	public static bool cbf;
	public static bool StartScreenEnabled = true;
	public static bool bto;
	public static int btp = 1;
	public static bool AdvanceKeyEnabled;
	public static bool bho;
	public static string AdvanceKey = StringResolver.LookupString(1204568709);
	public static bool bww = true;
	public static bool bwv = true;
	public static int bwy;
	public static bool PhotoCountLimitEnabled;
	public static int VideoMailMode;
	public static int PhotoMailMode;
	public static int MessageMailMode;
	public static bool VideoMailLimitEnabled;
	public static bool PhotoMailLimitEnabled;
	public static bool MessageMailLimitEnabled;
	public static bool bup;
	public static bool buq;
	public static bool bur;
	public static int VideoUploadMode;
	public static int PhotoUploadMode;
	public static int MessageUploadMode;
	public static bool VideoPhoneLimitEnabled;
	public static bool PhotoPhoneLimitEnabled;
	public static bool MessageStepLimitEnabled;
	public static bool bvb;
	public static bool bvc;
	public static bool bvd;
	public static int PhotoPhoneLimit = 1;
	public static int MessageStepLimit = 1;
	public static int VideoPhoneLimit = 1;
	public static bool bxc;
	public static string bxd = string.Empty;
	public static int boi = 4;
	public static bool boa;
	public static bool bob;
	public static bool boc;
	public static bool bod;
	public static bool RequireUserId = true;
	public static bool RequirePassword = true;
	public static bool ValidateEmail = true;
	public static bool bxe = true;
	public static bool bxf = true;
	public static bool bxg;
	public static bool bxb;
	public static bool bnm = true;
	public static bool bya = true;
	public static bool byf;
	public static bool byg;
	public static bool byh;
	public static bool byn = true;
	public static bool bzt = true;
	public static bool bzu;
	public static int VideoPhotoCycle;
	public static int VideoClipCycle;
	public static bool btu;
	public static int PhotoPhotoCycle;
	public static int PhotoClipCycle;
	public static int FlagMode;
	public static bool bty;
	public static bool bua = true;
	public static bool btz = true;
	public static bool brh;
	public static int bri = 1;
	public static bool caf;
	public static string cag = string.Empty;
	public static bool UseFirstKeyedVideo;
	public static bool UseSecondKeyedVideo;
	public static bool UseIntroVideo;
	public static bool UseOutroVideo;
	public static bool UseSoundtrack;
	public static bool UseOverlayVideo;
	public static bool UseSegmentSettings;
	public static string FirstKeyedVideoFile = string.Empty;
	public static string SecondKeyedVideoFile = string.Empty;
	public static string IntroVideoFile = string.Empty;
	public static string OutroVideoFile = string.Empty;
	public static string OverlayVideoFile = string.Empty;
	public static string SoundtrackFile = string.Empty;
	public static string SegmentSettings = string.Empty;
	public static string SourceVideoPath = string.Empty;
	public static int SelectedSourceIndex;
	public static bool bsl;
	public static bool bsp;
	public static bool bst;
	public static bool cak;
	public static bool cal;
	public static bool cam;
	public static bool can;
	public static bool cao;
	public static bool ModeItemOneEnabled = true;
	public static bool ModeItemTwoEnabled = true;
	public static bool ModeItemThreeEnabled = true;
	public static bool LayerItemOneEnabled = true;
	public static bool LayerItemTwoEnabled = true;
	public static bool LayerItemThreeEnabled = true;
	public static bool FourthItemOneEnabled = true;
	public static bool FourthItemTwoEnabled = true;
	public static bool FourthItemThreeEnabled = true;
	public static int cap = 1;
	public static int caq = 1;
	public static int car = 1;
	public static int cas = 1;
	public static int cat = 1;
	public static bool bom;
	public static int bon = 4;
	public static string blo = StringResolver.LookupString(1204580435);
	public static string[] boj = new string[10];
	public static string[] bok = new string[10];
	public static string DefaultBackgroundFolder = string.Empty;
	public static string DefaultOverlayFolder = string.Empty;
	public static List<string> brg = new List<string>();

	// ---- Screen builder (BuildScreen and the Show*Screen pieces) ----
	public static List<string> alternateList = new List<string>();
	public static string AppFolderName = "RightBooth";
	public static string backgroundFile = string.Empty;
	public static bool backgroundIsAbsolute;
	public static string backgroundPath = string.Empty;
	public static string EventSubfolderName = string.Empty;
	public static string busyText = string.Empty;
	public static string buttonImagePath = string.Empty;
	public static double buttonOffset;
	public static double buttonSize;
	public static string buttonSkin = string.Empty;
	public static double buttonSpacing;
	public static bool SnapshotAsJpeg;
	public static long SnapshotQuality;
	public static int SnapshotMaxWidth;
	public static int SnapshotMaxHeight;
	public static bool UseEventSubfolder;
	public static bool OutputOnOtherDrive;
	public static bool OutputOnSameDrive;
	public static char[] ListSeparators = new char[] { ',', ';' };
	public static string cameraIconPath = string.Empty;
	public static string cameraTitle = string.Empty;
	public static string[] captionImagePaths = new string[5];
	public static double centeredLeft;
	public static Editor.MainWindow commandHandler
	{
		get { return WpfState.commandHandler; }
		set { WpfState.commandHandler = value; }
	}
	public static int countdownSeconds;
	public static string DataFolder = string.Empty;
	public static string defaultCaption = string.Empty;
	public static double defaultLeft;
	public static string defaultTermsFile = string.Empty;
	public static double defaultTop;
	public static string[] detailImagePaths = new string[5];
	public static bool devicesChanged;
	public static DisplayTarget displayTarget
	{
		get { return WpfState.displayTarget; }
		set { WpfState.displayTarget = value; }
	}
	public static string documentsFolder = string.Empty;
	public static bool eventChanged;
	public static string eventFileName = string.Empty;
	public static string EventFolder = string.Empty;
	public static bool extraOptionEnabled;
	public static bool fileChanged;
	public static int gridColumns;
	public static double gridHeight;
	public static double gridLeft;
	public static int gridRows;
	public static double gridTop;
	public static double gridWidth;
	public static string helpFilePath = string.Empty;
	public static List<string> history = new List<string>();
	public static bool historyEnabled;
	public static string imageFolder = string.Empty;
	public static string inputStyle = string.Empty;
	public static List<System.Windows.Media.FontFamily> installedFonts
	{
		get { return WpfState.installedFonts; }
		set { WpfState.installedFonts = value; }
	}
	public static bool isBuilding;
	public static double itemHeight;
	public static double itemWidth;
	public static bool keepAspectRatio = true;
	// BuildScreen's copies of the default screen lists of displays 1-4 (Editor.MainWindow.Language1..4Texts hold
	// screen names, not event texts: the event languages are the language files, see SetLanguage)
	public static List<string> language1Texts = new List<string>();
	public static List<string> language2Texts = new List<string>();
	public static List<string> language3Texts = new List<string>();
	public static List<string> language4Texts = new List<string>();
	public static bool layoutChanged;
	public static double listRowHeight;
	public static List<string> mainList = new List<string>();
	public static bool mediaChanged;
	public static string menuButtonImage = string.Empty;
	public static bool mirrorPreview = true;
	public static bool multiLanguage;
	public static string OutputDrive = string.Empty;
	public static string phoneNumberText = string.Empty;
	public static double photoDelay;
	public static double photoHeight;
	public static double photoLeft;
	public static double photoTop;
	public static double photoWidth;
	public static double playbackHeight;
	public static double playbackWidth;
	public static double posX;
	public static double posY;
	public static List<string> presetItems = new List<string>();
	public static double previewHeight;
	public static double previewLeft;
	public static double previewTop;
	public static double previewWidth;
	public static double printHeight;
	public static bool printingChanged;
	public static string printTemplatePath = string.Empty;
	public static string printText = string.Empty;
	public static double printWidth;
	public static string questionText = string.Empty;
	public static System.Random random = new System.Random();
	public static string resourceFolder = string.Empty;
	public static double savedScreenHeight;
	public static double savedScreenWidth;
	public static float scaleFactor = 1f;
	public static double screenCenterX;
	public static double screenCenterY;
	public static double screenHeight;
	public static bool screensChanged;
	public static bool screensInitialised;
	public static double screenWidth;
	public static string SettingsFolder = string.Empty;
	public static bool[] sizesMatch = new bool[5];
	public static bool skipFileWait;
	public static bool skipWait;
	public static bool snapCamActive;
	public static int snapCamCount = 9;
	public static WindowsInput.Native.VirtualKeyCode snapCamKey = WindowsInput.Native.VirtualKeyCode.NONAME;
	public static bool suppressEvents;
	public static string tempBitmapPath = string.Empty;
	public static string tempImagePath = string.Empty;
	public static string TemplatesFolder = string.Empty;
	public static int textAngle;
	public static System.Drawing.SizeF textSize;
	public static string titleText = string.Empty;
	public static bool useAlternateList;

	// ---- Program folders, files and helpers state ----
	public static string EventName = string.Empty;
	public static bool IsOffline;
	public static bool LogErrors;
	public static bool LogEvents;
	public static bool LogVerbose;
	public static int[] MediaCounts = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
	public static string MediaFolder;
	public static string ScaledFolder = string.Empty;
	public static int SessionCount;
	public static bool ShowErrorWindow;

	// ---- Booth window and designer (Editor.MainWindow) ----
	public static System.Windows.Point ActionBarPosition;
	public static bool AddNamesToCard;
	public static bool AddNamesToPrint;
	public static bool AllowGrouping;
	public static bool AlwaysOnTop;
	public static int AnimationCount;
	public static bool AnswerATimed;
	public static bool AnswerBTimed;
	public static bool AnswerCTimed;
	public static TimeSpan AnswerDelay;
	public static bool AnswerDTimed;
	public static bool AnswerETimed;
	public static double AnswerSeconds;
	public static bool AppendUserFields;
	public static string AppFolder = string.Empty;
	public static bool AttachAlternateMail;
	public static bool AttachAlternateUpload;
	public static bool AttachExtraMail;
	public static bool AttachExtraUpload;
	public static bool AutoAdvance;
	public static bool AutoExportPages;
	public static bool AutoPlay;
	public static int BackAction;
	public static List<string> BackgroundFiles = new List<string>();
	public static string BackgroundImage = string.Empty;
	public static bool BackgroundPerShot;
	public static string BackTarget = string.Empty;
	public static int bhg;
	public static int BoothHandleSize = 20;
	public static bool UseExportSourceFolder;
	public static string ExportSourceFolder = string.Empty;
	public static bool TransparentWindow;
	public static string NewStrokeText = string.Empty;
	public static string EditorSampleText = string.Empty;
	public static string CaptionFileFilter = string.Empty;
	public static bool bkg;
	public static double StampWidth;
	public static double StampHeight;
	public static int MessageLines;
	public static int bms;
	public static bool bnk;
	public static int LayoutStyle;
	public static System.Windows.Point BoardPosition;
	public static int BoothType;
	public static System.Windows.Point BottomPanelPosition;
	public static string MissingMediaFile = string.Empty;
	public static string ExportBackgroundFolder = string.Empty;
	public static string LastExportBackgroundFolder = string.Empty;
	public static string LastCaptionFolder = string.Empty;
	public static string SampleImageFolder = string.Empty;
	public static string ListVideoFolder = string.Empty;
	public static bool bqy;
	public static int DefaultFontSize = 24;
	public static string[] SampleImagePaths = new string[5];
	public static int SavedPhotoCount;
	public static bool BuildInline;
	public static System.Windows.Media.Color ButtonColor
	{
		get { return WpfState.ButtonColor; }
		set { WpfState.ButtonColor = value; }
	}
	public static string ButtonFont = string.Empty;
	public static string ButtonSound = string.Empty;
	public static string ButtonStyleFolder = string.Empty;
	public static string ButtonStylePath = string.Empty;
	public static string ButtonText = string.Empty;
	public static string DefaultFrameFile = string.Empty;
	public static string StartSoundFolder = string.Empty;
	public static int byr;
	public static bool TextGlow;
	public static string[] CaptureFiles = new string[5];
	public static int CardCount;
	public static int ClipOnLayout;
	public static int ClipOnQuestion;
	public static string CommandFile = string.Empty;
	public static int ControlPanelMode;
	public static int ConvertBitrate;
	public static int ConvertFormat;
	public static bool CopyFirstOption;
	public static bool CopyOtherOptions;
	public static bool CopySecondOption;
	public static bool CopyToOutput;
	public static bool CornerExitEnabled;
	public static int CountdownMode;
	public static string CountdownPrefix = string.Empty;
	public static bool CountdownSoundEnabled;
	public static int CountdownStart;
	public static double CurrentFitScale = 1.0;
	public static string CurrentItemName = string.Empty;
	public static int CurrentTemplateType;
	public static int CursorMode;
	public static string CustomTextFile = string.Empty;
	public static double DefaultElementHeight = 1080.0;
	public static double DefaultElementWidth = 1920.0;
	public static string DefaultFontName = string.Empty;
	public static string DefaultScreen = string.Empty;
	public static int DefaultSpeed;
	public static string DefaultTextFile = string.Empty;
	public static double DisplayScale = 1.0;
	public static int DpiLevel;
	public static bool EditorOpen;
	public static bool EditsEnabled;
	public static bool EmailSuppressed;
	public static string[] EntryNames = new string[10];
	public static string[] EntryValues = new string[10];
	public static ErrorDialog ErrorDialogInstance;
	public static string ErrorImagePath = string.Empty;
	public static bool EscapeExits;
	public static string EventFile = string.Empty;
	public static string EventsFolder = string.Empty;
	public static string ExtraFile = string.Empty;
	public static int ExtraPhotoCount;
	public static string[] ExtraPhotos;
	public static bool ExtraVideoScreen;
	public static int FaceThreshold = 1;
	public static bool FastShutdown;
	public static string[] FileList;
	public static int FileListCount;
	public static int FileVersion;
	public static bool FirstCanvasActive;
	public static List<string> FirstListEntries = new List<string>();
	public static int FirstListIndex = 1;
	public static List<string> FirstListOrder = new List<string>();
	public static bool FirstListSelected;
	public static string FirstName = string.Empty;
	public static List<string> FirstQueue = new List<string>();
	public static bool FirstSectionEnabled;
	public static string FirstSourceFile = string.Empty;
	public static int FirstSourceMode;
	public static List<string> FirstTitles = new List<string>();
	public static System.Windows.Media.Color FixedBackgroundColor
	{
		get { return WpfState.FixedBackgroundColor; }
		set { WpfState.FixedBackgroundColor = value; }
	}
	public static bool FixedFolders;
	public static System.Windows.Media.Color ForegroundColor
	{
		get { return WpfState.ForegroundColor; }
		set { WpfState.ForegroundColor = value; }
	}
	public static List<string> FourthListEntries = new List<string>();
	public static int FourthListIndex = 4;
	public static List<string> FourthListOrder = new List<string>();
	public static List<string> FourthTitles = new List<string>();
	public static string FramedPhotoPath = string.Empty;
	public static double FrameHeight;
	public static System.Windows.Point FramePanelPosition;
	public static double FrameWidth;
	public static List<string> GlobalKeys = new List<string>();
	public static System.Windows.Point GridPosition;
	public static bool HoldEndScreen;
	public static bool HoldIntroScreen;
	public static bool HoldPromptScreen;
	public static string HomeFile = string.Empty;
	public static string HomeFolder = string.Empty;
	public static int IdleTicks;
	public static string ImageFileDialogFilter = string.Empty;
	public static int ImageScaleMode;
	public static string ImageSearchPattern = "*.jpg|*.png";
	public static string ImportFolder = string.Empty;
	public static bool ImportOnStartup;
	public static string ImportReport = string.Empty;
	public static string ImportSummary = string.Empty;
	public static bool InputBlocked;
	public static int InputMode;
	public static bool IsAddingElement;
	public static bool IsBusy;
	public static bool IsDialogOpen;
	public static bool IsEditingLocked;
	public static bool IsEditorMode;
	public static bool IsExporting;
	public static bool IsLoadingLayout;
	public static bool IsPastingImage;
	public static bool IsPhotoSession;
	public static bool IsPreviewMode;
	public static bool IsRebuilding;
	public static bool IsRenderingSuspended;
	public static bool IsRunning;
	public static bool IsShuttingDown;
	public static bool IsTextEntryActive;
	public static string ItemsFolder = string.Empty;
	public static int JpegQuality = 90;
	public static int KaraokeCount;
	public static bool KeepCopy;
	public static bool KeepFirstText;
	public static bool KeepOnTop;
	public static bool KeepSecondText;
	public static VirtualKeyboard Keyboard
	{
		get { return WpfState.Keyboard; }
		set { WpfState.Keyboard = value; }
	}
	public static System.Windows.Media.Color KeyboardBackColor
	{
		get { return WpfState.KeyboardBackColor; }
		set { WpfState.KeyboardBackColor = value; }
	}
	public static System.Windows.Media.Color KeyboardForeColor
	{
		get { return WpfState.KeyboardForeColor; }
		set { WpfState.KeyboardForeColor = value; }
	}
	public static KeypadControl Keypad
	{
		get { return WpfState.Keypad; }
		set { WpfState.Keypad = value; }
	}
	public static string KeySequenceText = "1234";
	public static bool KioskEnabled;
	public static int LanguageIndex;
	public static string LastBrowseFolder = string.Empty;
	public static string LastButtonStyleFolder = string.Empty;
	public static string LastFolder = string.Empty;
	public static string LastImagePath = string.Empty;
	public static string LastName = string.Empty;
	public static List<string> LayerListEntries = new List<string>();
	public static int LayerListIndex = 3;
	public static List<string> LayerListOrder = new List<string>();
	public static bool LayoutReady;
	public static bool LayoutSuspended;
	public static int LeftAction;
	public static string LeftTarget = string.Empty;
	public static string LocalFolder = string.Empty;
	public static bool LoggingEnabled;
	public static string MailAddress = string.Empty;
	public static string MarkerFolder = string.Empty;
	public static double MaxCopies = 10;
	public static bool MediaDisabled;
	public static string MediaFilter = string.Empty;
	public static TimeSpan MediaStartDelay;
	public static string MessageFile = string.Empty;
	public static ScreenAction MessageNextAction = ScreenAction.None;
	public static ScreenAction MessageRetakeAction = ScreenAction.None;
	public static string MessageText = string.Empty;
	public static int MinutesElapsed;
	public static List<string> ModeListEntries = new List<string>();
	public static int ModeListIndex = 2;
	public static List<string> ModeListOrder = new List<string>();
	public static ScreenWindow MonitorOne
	{
		get { return WpfState.MonitorOne; }
		set { WpfState.MonitorOne = value; }
	}
	public static ScreenWindow MonitorThree
	{
		get { return WpfState.MonitorThree; }
		set { WpfState.MonitorThree = value; }
	}
	public static ScreenWindow MonitorTwo
	{
		get { return WpfState.MonitorTwo; }
		set { WpfState.MonitorTwo = value; }
	}
	public static string NextKey = string.Empty;
	public static string NoImagePath = string.Empty;
	public static bool NumpadHeld;
	public static double Opacity;
	public static List<string> OptionalKeys = new List<string>();
	public static string OriginalEventFile = string.Empty;
	public static string OutputRoot = string.Empty;
	public static int OverlayStep;
	public static string OverrideLayoutName = string.Empty;
	public static string PackagePath = string.Empty;
	public static double PanelOpacity;
	public static int PendingAction;
	public static string PendingCommand = string.Empty;
	public static WindowsInput.Native.VirtualKeyCode PendingKey = WindowsInput.Native.VirtualKeyCode.NONAME;
	public static string PhoneNumber = string.Empty;
	public static int PhoneOption;
	public static List<string> PhotoCodeItems = new List<string>();
	public static int PhotoCodeOption;
	public static string PhotoCodeText = string.Empty;
	public static int PhotoCount = 3;
	public static int PhotoHeight = 720;
	public static ScreenAction PhotoNextAction = ScreenAction.None;
	public static int PhotoOnLayout;
	public static int PhotoOnQuestion;
	public static bool PhotoOverlayPerShot;
	public static List<string> PhotoOverlays = new List<string>();
	public static bool PhotoRequested;
	public static ScreenAction PhotoRetakeAction = ScreenAction.None;
	public static int PhotoWidth = 720;
	public static string PlaceholderImage = string.Empty;
	public static string[] PlaceholderImages = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
	public static List<string> PositionKeys = new List<string>();
	public static bool PrefixEventName;
	public static bool PreviewEnabled;
	public static bool PreviewTransitions;
	public static bool PrintAuto;
	public static bool PrintCountdown;
	public static int PrintLimit;
	public static bool PrintLimitEnabled;
	public static bool PrintPageBreak;
	public static int PrintQuality;
	public static int PrintsThisSession;
	public static string QuestionFile = string.Empty;
	public static bool QuestionVideoTimed;
	public static bool QuickKaraoke;
	public static bool QuizEnabled;
	public static bool RandomBackground;
	public static bool RandomPhotoOverlay;
	public static int RefreshSeconds;
	public static int ReorderMethod;
	public static int ReorderMethodCount = 1;
	public static int RetakeAfterItem;
	public static int RetakeAfterSession;
	public static int RevealDelay;
	public static bool ReviewEnabled;
	public static int RightAction;
	public static string RightTarget = string.Empty;
	public static RulerControl Ruler
	{
		get { return WpfState.Ruler; }
		set { WpfState.Ruler = value; }
	}
	public static System.Windows.Point RulerPosition;
	public static bool SaveCopy;
	public static bool SaveDirectly = true;
	public static string SaveFolder = string.Empty;
	public static double ScheduleMinutes;
	public static int ScreenFileCount;
	public static string[] ScreenFiles = new string[5];
	// Added to the number of a text whose element uses the second set (ButtonItem.UsesSecondarySet: the instruction
	// lines 0, 6, 42, 54, 100); nothing sets it, so those elements show the texts of their own numbers
	public static int SecondaryTextOffset;
	public static List<string> SecondQueue = new List<string>();
	public static bool SecondSectionEnabled;
	public static string SecondSourceFile = string.Empty;
	public static int SecondSourceMode;
	public static List<string> SecondTitles = new List<string>();
	public static bool SendCopy;
	public static string SessionFile1 = string.Empty;
	public static string SessionFile2 = string.Empty;
	public static int SessionLimit;
	public static int SessionLimitMode;
	public static int SessionState;
	public static int SessionsUsed;
	public static string SessionText1 = string.Empty;
	public static string SessionText2 = string.Empty;
	public static string SessionText3 = string.Empty;
	public static string SessionText4 = string.Empty;
	public static bool ShareAuto;
	public static bool ShareCopy;
	public static string SharedFolder = string.Empty;
	public static int ShareMode;
	public static BoothForm Shell;
	public static string[] ShortcutArguments = new string[10];
	public static string[] ShortcutPaths = new string[10];
	public static bool ShowAdvancedTools;
	public static bool ShowGrid;
	public static bool ShowHints;
	public static bool ShowLabels;
	public static bool ShowPlaceholder;
	public static List<string> SizeKeys = new List<string>();
	public static int SkipAfterItem;
	public static int SkipAfterSession;
	public static bool SkipExtraPhotosMail;
	public static bool SkipExtraPhotosUpload;
	public static bool SkipGifSharing;
	public static bool SkipSelection;
	public static bool SkipTransitions;
	public static bool SnapToGrid;
	public static bool SoundEffectsEnabled;
	public static string SpecialFolderName = string.Empty;
	public static bool SpecialFolderSelected;
	public static bool SpeechEnabled;
	public static bool StageFlagA;
	public static bool StageFlagB;
	public static bool StageFlagC;
	public static string StampText = string.Empty;
	public static string StartFile = string.Empty;
	public static System.Windows.Forms.Control StatusBox;
	public static string StatusMessage = string.Empty;
	public static int StepLimit;
	public static bool StopAfterCapture;
	public static List<string> StyleKeys = new List<string>();
	public static bool SuppressPlayback;
	public static bool SuppressRefresh;
	public static bool SyncPrimaries;
	public static string TempFolder = string.Empty;
	public static int TextCount;
	public static List<TextDefinition> TextDefinitions = new List<TextDefinition>();
	public static List<TextOverride> TextOverrides = new List<TextOverride>();
	public static List<string> ThirdQueue = new List<string>();
	public static bool ThirdSectionEnabled;
	public static string ThirdSourceFile = string.Empty;
	public static int ThirdSourceMode;
	public static List<string> ThirdTitles = new List<string>();
	public static double ThumbnailHeight;
	public static string[] ThumbnailPaths = new string[12];
	public static int ThumbnailWidth;
	public static int TopZIndex;
	public static int TotalPrints;
	public static bool UseBlackBackground;
	public static bool UseCustomBackground;
	public static bool UseCustomBounds;
	public static bool UseFixedBackground;
	public static bool UseGridLayout;
	public static bool UseRelayBoard;
	public static bool UseRelayDriver;
	public static string UserField1 = string.Empty;
	public static string UserField2 = string.Empty;
	public static string UserField3 = string.Empty;
	public static bool UseStartOption;
	public static bool UseVideoGrabber;
	public static bool UseViewportSize;
	public static List<string> VideoCodeItems = new List<string>();
	public static int VideoCodeOption;
	public static string VideoCodeText = string.Empty;
	public static int VideoCount;
	public static int PhotosTaken;
	public static bool VideoEffectsEnabled;
	public static int VideoLength;
	public static ScreenAction VideoNextAction = ScreenAction.None;
	public static bool VideoOverlayEnabled;
	public static int VideoPlaybackMode;
	public static int VideoRecordMode;
	public static ScreenAction VideoRetakeAction = ScreenAction.None;
	public static string WatchFolder = string.Empty;
	public static bool WatchPhotos;
	public static bool WatchVideos;
	public static double ZoomLevel = 1.0;

	// ---- New-event wizard ----
	public static bool AllowWriting;
	public static bool AutoUpdateAvailable;
	public static string CaptionText = string.Empty;
	public static bool CountDownTimer;
	public static int DefaultLanguage;
	public static bool ExtraOptionOne;
	public static bool ExtraOptionThree;
	public static bool ExtraOptionTwo;
	public static string FontName = string.Empty;
	public static List<string> FontNames = new List<string>();
	public static System.Drawing.Color FrameBackColor = System.Drawing.Color.Black;
	public static string FramesFolder = string.Empty;
	public static System.Drawing.Color FrameTextColor = System.Drawing.Color.White;
	public static bool KeepBackground;
	public static int LanguageId = -1;
	public static string LastLayoutFolder = string.Empty;
	public static string LayoutFile = string.Empty;
	public static string LayoutsFolder = string.Empty;
	public static bool LoopNext;
	public static bool LoopOff;
	public static bool LoopToStart;
	public static bool LoopVideo;
	public static bool OutputReady;
	public static bool RoundedFrame;
	public static string SamplesFolder = string.Empty;
	public static string SavedFontName = string.Empty;
	public static string SavedLayoutFile = string.Empty;
	public static bool SavedLoopOff;
	public static bool SavedRoundedFrame;
	public static System.Drawing.Color SavedTextColor = System.Drawing.Color.White;
	public static bool SavedTextShadow;
	public static bool ScreensEnabled;
	public static bool SequenceEnabled;
	public static string SessionStamp = string.Empty;
	public static bool ShowCountDown;
	public static bool SkipOutputCheck;
	public static bool SmileAfter;
	public static bool SmileAfterRepeat;
	public static int StartColumns;
	public static string TempPreviewFile = string.Empty;
	public static bool TextShadow;
	public static string ThemesFolder = string.Empty;
	public static int TimerSeconds = 20;
	public static int UpdateSchedule;
	public static int WizardState;

	// ---- Options window ----
	public static string AccessCode = string.Empty;
	public static int Alignment;
	public static bool AutoClose;
	public static bool AutoRestart;
	public static bool AutoSave;
	public static bool AutoUpdate;
	public static bool BoldText;
	public static bool CheckUpdates;
	public static bool ConfirmDelete;
	public static string DefaultFolder = string.Empty;
	public static string DetectionFile = string.Empty;
	public static string DetectionFolder = string.Empty;
	public static int DetectionInterval;
	public static bool DetectionSound;
	public static int Duration;
	public static bool ExtraOutput;
	public static bool HideCursor;
	public static int HotkeyDelay;
	public static bool HotkeysEnabled;
	public static int IdleTimeout;
	public static int Interval;
	public static bool ItalicText;
	public static bool KeepItems;
	public static bool KeyRepeat;
	public static int KeyRepeatDelay;
	public static string LanguageName = string.Empty;
	public static bool LayoutLocked;
	public static string LayoutName = string.Empty;
	public static string LineText = string.Empty;
	public static bool Loop;
	public static int MaxItems;
	public static int ModeSelection;
	public static bool OnlineMode;
	public static int OrderMode;
	public static int OutputMode;
	public static bool OverlayEnabled;
	public static string OverlayFile = string.Empty;
	public static string OverlayText = string.Empty;
	public static List<string> PathRows = new List<string>();
	public static bool PreventSleep;
	public static bool PrintTerms;
	public static bool RemoteControl;
	public static bool RemoteEnabled;
	public static bool RemoteLog;
	public static bool RemoteNotify;
	public static bool RemoteUpload;
	public static bool RemoteView;
	public static int RepeatCount;
	public static int RepeatMode;
	public static bool RequireTerms;
	public static int RestartHour;
	public static int RestartMinute;
	public static int ScheduleDay = DateTime.Today.Day;
	public static int ScheduleHour;
	public static int ScheduleMinute;
	public static int ScheduleMode;
	public static int ScheduleMonth = DateTime.Today.Month;
	public static int ScheduleYear = DateTime.Today.Year;
	public static string ServerName = string.Empty;
	public static bool ShadowText;
	public static bool ShowCounter;
	public static bool ShowDate;
	public static bool ShowFooter;
	public static bool ShowGuide;
	public static bool ShowLogo;
	public static bool ShowTerms;
	public static bool ShowTime;
	public static bool ShowTitle;
	public static bool Shuffle;
	public static bool SortEnabled;
	public static bool SoundEnabled;
	public static int SourceMode;
	public static int StartDelay;
	public static bool StartDelayEnabled;
	public static int StartScreen;
	public static int StartupMode;
	public static bool TagItems;
	public static string TermsFile = string.Empty;
	public static string TermsText = string.Empty;
	public static List<TextEntry> TextEntries = new List<TextEntry>();
	public static bool UploadEnabled;
	public static bool UploadOnStart;
	public static bool UseCustomText;
	public static int Volume;
	public static bool WatermarkEnabled;
	public static bool WatermarkShadow;
	public static string WatermarkText = string.Empty;

	// ---- Event settings window ----
	public static bool bia;
	public static bool bjz;
	public static int bkf;
	public static List<string> bkw = new List<string>();
	public static double ControlScale = 1.0;
	public static int bxm;
	public static bool caj;
	public static List<NamedItem> Languages = new List<NamedItem>();
	public static string OutputFolder = string.Empty;

	// ---- Capture, recording and camera windows ----
	public static string BasePath = string.Empty;
	public static bool KeepPreviewRunning;
	public static bool bra;
	public static bool brc;
	public static int bwk;
	public static string CacheFolder = string.Empty;
	public static int CacheVersion;
	public static int CameraType;
	public static bool CaptureInProgress;
	public static string DefaultVideoCompressor = string.Empty;
	public static CaptureForm2 ExternalRecorder;
	public static bool FaceDetectionEnabled;
	public static int FaceDetectSpeed;
	public static bool FaceTracking;
	public static string FfmpegFolder = string.Empty;
	public static double ForcedFrameRate;
	public static bool ForceFrameRate;
	public static bool FrameBusy;
	public static bool HideTaskbar;
	public static bool IsMaskLocked;
	public static bool IsTestMode;
	public static int[] KeyBorderWidths = new int[] { 1, 1, 1, 1 };
	public static int[] KeyDimPercents = new int[] { 1, 1, 1, 1 };
	public static bool[] KeyFastPaths = new bool[4];
	public static int[] KeyMergeGaps = new int[4];
	public static int[] KeyShadowBlurs = new int[] { 1, 1, 1, 1 };
	public static int[] KeyShadowOffsets = new int[] { 1, 1, 1, 1 };
	public static int[] KeyShadowStrengths = new int[] { 1, 1, 1, 1 };
	public static int[] KeyTolerances = new int[] { 1, 1, 1, 1 };
	public static string LastPhotoFile = string.Empty;
	public static bool LaunchedWithFile;
	public static string LaunchFile = string.Empty;
	public static int LimitHeight;
	public static bool LimitSize;
	public static int LimitWidth;
	public static string LocalizedKeyword = string.Empty;
	public static string MaskFolder = string.Empty;
	public static bool MaskPaused;
	public static string OverlayFolder = string.Empty;
	public static System.Drawing.Bitmap OverlayImage;
	public static string OverlayImagePath = string.Empty;
	public static string PickerOwner = string.Empty;
	public static bool PictureInPictureEnabled;
	public static int PictureInPictureLayout;
	public static string[] PrimaryBackgrounds = new string[5];
	public static string[] SecondaryBackgrounds = new string[5];
	public static string SettingsPath = string.Empty;
	public static bool ShowPrimaryMask;
	public static bool ShowSecondaryMask;
	public static bool SkipControlPanel;
	public static string StartupName = string.Empty;
	public static string StorageFolder = string.Empty;
	public static bool UseExternalRecorder;
	public static bool UseOutputFolder = true;
	public static int VideoQuality;

	// ---- Used by the other windows and helpers ----
	public static bool AllowExit;
	public static System.Version AssemblyVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
	public static string DownloadedFile = string.Empty;
	public static double CaptureFrameRate;
	public static bool DialogOpening;
	public static int ExitState;
	public static bool ExportConfirmed;
	public static string ExportFileFilter = string.Empty;
	public static string ExportFolder = string.Empty;
	public static int ExportFormat;
	public static bool ExportOptionChecked;
	public static int FrameRateMode;
	public static bool HideTaskManager;
	public static int ImageHeight;
	public static int ImageWidth;
	public static bool IsConverting;
	public static string LanguageFolder = string.Empty;
	public static string LastError = string.Empty;
	public static string LastPhotoPath = string.Empty;
	public static bool LimitVideoSize;
	public static bool LockSystemKeys;
	public static bool MailImageOption;
	public static double MarkerInterval = 1.0;
	public static double MaxLeft;
	public static double MaxTop;
	public static int MaxVideoHeight;
	public static int MaxVideoWidth;
	public static System.Windows.Point OptionsLocation;
	public static bool PhoneImageOption;
	public static bool PrintInBackground = true;
	public static string ReportAttachmentPath = string.Empty;
	public static bool ResizeVideoForMail;
	public static bool ResizeVideoForPhone;
	public static int ScreenLayoutMode;
	public static string SelectedItem;
	public static string SelectedItemName = string.Empty;
	public static char[] SeparatorChars = new char[] { '=' };
	public static bool SerialCode;
	public static bool SettingsChanged;
	public static int ShotCount;
	public static string[] ShotFiles = new string[12];
	public static int StartupAction;
	public static int TargetFrameRate;
	public static bool UseJpegMime;
	public static int VideoMaxBitrate;
	public static int WebVersion1;
	public static int WebVersion2;
	public static int WebVersion3;
	public static int WebVersion4;
	public static int WebVersion5;
	public static int WebVersion6;

	// Statics of WPF types: kept in a class of their own so that BoothScreens loads where WPF is absent (Mono)
	private static class WpfState
	{
		internal static System.Windows.Media.Color nTextColor = System.Windows.Media.Colors.White;
		internal static System.Windows.Media.Color nOutlineColor = System.Windows.Media.Colors.Black;
		internal static Editor.MainWindow commandHandler;
		internal static DisplayTarget displayTarget;
		internal static List<System.Windows.Media.FontFamily> installedFonts = new List<System.Windows.Media.FontFamily>();
		internal static System.Windows.Media.Color ButtonColor = System.Windows.Media.Colors.White;
		internal static System.Windows.Media.Color FixedBackgroundColor = System.Windows.Media.Colors.Black;
		internal static System.Windows.Media.Color ForegroundColor = System.Windows.Media.Colors.White;
		internal static VirtualKeyboard Keyboard;
		internal static System.Windows.Media.Color KeyboardBackColor = System.Windows.Media.Colors.Black;
		internal static System.Windows.Media.Color KeyboardForeColor = System.Windows.Media.Colors.White;
		internal static KeypadControl Keypad;
		internal static RulerControl Ruler;
		internal static ScreenWindow MonitorOne;
		internal static ScreenWindow MonitorTwo;
		internal static ScreenWindow MonitorThree;
	}

	// A text of the event's texts: its number and what it is for
	public sealed class TextDefinition
	{
		public int Id;
		public string Description = string.Empty;
	}

	// The event's own wording of a text (empty: the language's text is used)
	public sealed class TextOverride
	{
		public int Id;
		public string CustomText = string.Empty;
	}

	// A row of the options window's text list
	public sealed class TextEntry
	{
		public int Id;
		public string Title = string.Empty;
		public string Value = string.Empty;
		public string Hint = string.Empty;
	}
}
