/*
 * Main editor window logic. The constructor seeds checkboxes and window transparency from
 * BoothScreens settings, plays a start sound, applies the theme, and attaches tick handlers to all
 * fifteen static DispatcherTimers. The click handlers below add, remove and reorder elements on
 * the canvas held in Diagram. Most state lives in static fields, so every MainWindow instance
 * shares it and it outlives any one window. The add handlers follow one sequence: raise
 * BoothScreens.IsDialogOpen, create the element around the centre of Diagram, lower the flag, call
 * AdvanceHistory, then call NavigateTo(Category) to redraw the current category.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Editor
{
    public sealed partial class MainWindow : Window, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Runs once per window, before it is shown. InitializeComponent has to come first because
        /// every named control used below is null until it runs. The transparency switch belongs
        /// here because WPF rejects AllowsTransparency once the window is visible. Ten timers get
        /// an interval and a handler here. PollTimer, flashTimer, DelayTimer, refreshTimer and
        /// PauseTimer get only a handler, so their Interval stays at the DispatcherTimer default of
        /// TimeSpan.Zero until it is assigned.
        /// </summary>
        public MainWindow()
        {
            // Loads the XAML and fills the internal control fields through
            // IComponentConnector.Connect. Without this call, every control access below throws
            // NullReferenceException.
            InitializeComponent();
            // The chained assignment evaluates right to left, so both checkboxes get the same
            // UseGridLayout value, converted implicitly from bool to bool?.
            RightOptionCheck.IsChecked = LeftOptionCheck.IsChecked = BoothScreens.UseGridLayout;
            // WPF accepts a transparent window only before it is shown and only with WindowStyle
            // None, so this branch must stay in the constructor.
            if (BoothScreens.TransparentWindow)
            {
                this.AllowsTransparency = true;
                this.Background = new SolidColorBrush(Colors.Transparent);
                // DragArea is cleared as well; otherwise its own background would still paint over
                // the transparent window.
                DragArea.Background = new SolidColorBrush(Colors.Transparent);
            }
            // Any exception from opening or starting the start sound is swallowed, so a missing or
            // unreadable sound never stops the window from being built. MediaPlayer.Open is
            // asynchronous, so load problems can also arrive later through its MediaFailed event
            // instead of as an exception here.
            try
            {
                // The path is plain string concatenation, so StartSoundFolder must already end
                // with a separator. A result that is not an absolute path makes the Uri
                // constructor throw, which the empty catch absorbs.
                Player.Open(new Uri(BoothScreens.StartSoundFolder + StringResolver.LookupString(1204580936)));
                Player.Play();
            }
            catch
            {
            }
            ThemeManager.ApplyWpfThemeTo(this, DragArea);
            // Only the dark theme swaps the thumbnail image, and it reads the theme state after
            // ApplyWpfThemeTo has run. The file is again concatenated directly onto AppFolder.
            if (ThemeManager.IsDarkTheme) { Thumbnail.Source = ImageLoader.LoadImage(BoothScreens.AppFolder + StringResolver.LookupString(1204580952)); }
            // Both counters are static, so they are reset here; otherwise a newly built window
            // would inherit counts from an earlier one.
            AttemptCount = 0;
            FailureCount = 0;
            LoopCheck.IsChecked = BoothScreens.PreviewEnabled;
            SetToolTips();
            // The paste-selection button starts dimmed and disabled. Nothing in this constructor
            // enables it.
            ElementExtensions.DimAndDisable(PasteSelectionButton);

            // Two ticks per second go to OnIdleTick. Setting the interval does not start the
            // timer; Start or IsEnabled does.
            ExitTimer.Interval = TimeSpan.FromSeconds(0.5);
            ExitTimer.Tick += OnIdleTick;
            // Layout direction comes from ImageLoader and applies to the whole window, so child
            // controls inherit right-to-left layout when it is returned.
            this.FlowDirection = ImageLoader.GetFlowDirection();
            // The context menus and the overlay are built before holdTimer is wired, so
            // OnContextMenuTick finds them in place whenever the timer is started.
            BuildContextMenus();
            EnsureOverlay();
            // holdTimer ticks ten times a second into OnContextMenuTick.
            holdTimer.Interval = TimeSpan.FromSeconds(0.1);
            holdTimer.Tick += OnContextMenuTick;
            // DataFilePath is static and is rebuilt from DataFolder each time a window is
            // constructed, by plain concatenation as above.
            DataFilePath = BoothScreens.DataFolder + StringResolver.LookupString(1204580776);
            // A DispatcherTimer fires on the UI thread, and its real rate is limited by the
            // dispatcher and the system timer resolution. The 10 ms here, and the 1 ms intervals
            // below, are lower bounds rather than guaranteed rates.
            ActionTimer.Interval = TimeSpan.FromSeconds(0.01);
            ActionTimer.Tick += OnActionTimerTick;
            ProbeTimer.Interval = TimeSpan.FromSeconds(1);
            ProbeTimer.Tick += OnFrameTick;
            // PollTimer and flashTimer get handlers but no interval in this constructor.
            PollTimer.Tick += OnAdvanceTick;
            flashTimer.Tick += OnNextShotTick;
            SaveTimer.Tick += OnSaveTimerTick;
            SaveTimer.Interval = TimeSpan.FromSeconds(0.1);
            DelayTimer.Tick += OnDelayTick;
            IdleTimer.Interval = TimeSpan.FromSeconds(1);
            IdleTimer.Tick += OnStateTick;
            // refreshTimer and AnimationTimer share OnRefreshTick. The handler can tell them apart
            // only through its sender argument. refreshTimer keeps a zero interval here, while
            // AnimationTimer fires every 100 ms.
            refreshTimer.Tick += OnRefreshTick;
            AnimationTimer.Interval = TimeSpan.FromMilliseconds(100);
            AnimationTimer.Tick += OnRefreshTick;
            // IdleTimer2, RetryTimer and HideTimer all ask for 1 ms, which in practice means as
            // fast as the dispatcher allows.
            IdleTimer2.Interval = TimeSpan.FromMilliseconds(1);
            IdleTimer2.Tick += OnFocusTick;
            RetryTimer.Interval = TimeSpan.FromMilliseconds(1);
            RetryTimer.Tick += OnDelayTimerTick;
            HideTimer.Interval = TimeSpan.FromMilliseconds(1);
            HideTimer.Tick += OnHideTick;
            // PauseTimer is wired last and, like PollTimer, is given no interval here.
            PauseTimer.Tick += OnStopMonitorTick;
        }
        /// <summary>
        /// Static initializers run once, when MainWindow is first used and before any constructor,
        /// so every lookup in these arrays happens then. This array holds 37 texts. Its last key is
        /// the same one OnAddFieldClick and OnAddIconFieldClick compare Category against. Its 31st
        /// key is the one OnMoveUpClick compares display names against.
        /// </summary>
        public static string[] Language1Texts = new string[]
            {
        StringResolver.LookupString(1204576761),
        StringResolver.LookupString(1204576709),
        StringResolver.LookupString(1204576723),
        StringResolver.LookupString(1204576550),
        StringResolver.LookupString(1204576567),
        StringResolver.LookupString(1204576526),
        StringResolver.LookupString(1204576615),
        StringResolver.LookupString(1204576636),
        StringResolver.LookupString(1204576433),
        StringResolver.LookupString(1204576593),
        StringResolver.LookupString(1204576417),
        StringResolver.LookupString(1204576397),
        StringResolver.LookupString(1204567403),
        StringResolver.LookupString(1204576501),
        StringResolver.LookupString(1204576384),
        StringResolver.LookupString(1204576457),
        StringResolver.LookupString(1204576480),
        StringResolver.LookupString(1204576476),
        StringResolver.LookupString(1204576301),
        StringResolver.LookupString(1204576318),
        StringResolver.LookupString(1204576273),
        StringResolver.LookupString(1204576355),
        StringResolver.LookupString(1204578219),
        StringResolver.LookupString(1204578239),
        StringResolver.LookupString(1204578195),
        StringResolver.LookupString(1204576344),
        StringResolver.LookupString(1204578281),
        StringResolver.LookupString(1204578301),
        StringResolver.LookupString(1204578252),
        StringResolver.LookupString(1204578271),
        StringResolver.LookupString(1204578099),
        StringResolver.LookupString(1204578074),
        StringResolver.LookupString(1204578149),
        StringResolver.LookupString(1204578161),
        StringResolver.LookupString(1204564441),
        StringResolver.LookupString(1204576374),
        StringResolver.LookupString(1204576325)};
        /// <summary>
        /// Language2Texts, Language3Texts and Language4Texts hold four looked-up texts each, also
        /// resolved at type initialisation.
        /// </summary>
        public static string[] Language2Texts = new string[] { StringResolver.LookupString(1204578112), StringResolver.LookupString(1204578126), StringResolver.LookupString(1204577958), StringResolver.LookupString(1204577982) };
        public static string[] Language3Texts = new string[] { StringResolver.LookupString(1204577942), StringResolver.LookupString(1204578020), StringResolver.LookupString(1204578046), StringResolver.LookupString(1204578008) };
        public static string[] Language4Texts = new string[] { StringResolver.LookupString(1204577842), StringResolver.LookupString(1204577792), StringResolver.LookupString(1204577818), StringResolver.LookupString(1204577908) };
        public static string EmptyText = string.Empty;
        public static bool ShowLabels;
        /// <summary>
        /// The readonly lists keep the same list object for the life of the process, but their
        /// contents can still be added to and cleared.
        /// </summary>
        private static readonly List<HotRegion> PrimaryHotspots = new List<HotRegion>();
        private static readonly List<HotRegion> Entries = new List<HotRegion>();
        public static bool IsAnswerShown;
        public static bool ShowGrid;
        private static bool Initialized = false;
        private static bool IsStarted = false;
        private static bool HotspotsEnabled = false;
        private static bool reopenPending = false;
        private static int RepeatCount = 0;
        private static bool isSuspended = false;
        private static bool IsBusy = false;
        public static int Speed = 1;
        public static string AlternatePath = String.Empty;
        public static int CurrentPage;
        private static string lastName = string.Empty;
        private static int lastIndex = 0;
        private static bool IsWaiting = false;
        private static int WaitCount = 0;
        private static int WaitTarget = 0;
        private static int WaitElapsed = 0;
        private static bool IsRedoPending = false;
        public static string ExtraInfo = String.Empty;
        public static string SourceName = string.Empty;
        public static string CurrentFile = string.Empty;
        public static string OutputFile = string.Empty;
        public static string PendingFile = string.Empty;
        public static bool ShowAudioMeter = false;
        /// <summary>
        /// One MediaPlayer is shared by all windows. Each constructor reopens it on the start
        /// sound, which replaces whatever it had open before.
        /// </summary>
        public static System.Windows.Media.MediaPlayer Player = new System.Windows.Media.MediaPlayer();
        public static List<MaskedRegion> Regions = new List<MaskedRegion>();
        public static ListPanel SharedListPanel = new ListPanel();
        public static List<string> History = new List<string>();
        public static System.Windows.Media.VisualBrush PreviewBrush = null;
        private static bool pendingCancel = false;
        private static bool pendingClose = false;
        private static bool pendingSave = false;
        private static bool pendingReload = false;
        private static int SequenceIndex;
        private static bool awaitingNextShot = false;
        private static bool suppressPopup = true;
        private static readonly AnimatedBadge PreviewHostElement = new AnimatedBadge();
        public static bool PhotoPending = false;
        private static bool isDragging;
        private static double dragStartX;
        private static double dragStartY;
        private static double selLeft;
        private static double selTop;
        private static double selWidth;
        private static double selHeight;
        private static readonly List<string> BackScreens = new List<string>();
        private static readonly List<string> BackFiles = new List<string>();
        private static readonly List<int> BackPages = new List<int>();
        private static readonly List<int> BackRecords = new List<int>();
        public static int BaseLeft;
        public static int BaseTop;
        public static int BaseWidth;
        public static int BaseHeight;
        public static int ViewportLeft = 0;
        public static int ViewportTop = 0;
        public static int ViewportWidth = 0;
        public static int ViewportHeight = 0;
        /// <summary>
        /// Reset to zero by the constructor alongside FailureCount.
        /// </summary>
        public static int AttemptCount = 0;
        private string titleText = string.Empty;
        public static System.Windows.FrameworkElement InputTarget;
        public static DrawableElement ActiveItem;
        public static MediaKind LastAction;
        private static readonly List<MediaKind> BackKinds = new List<MediaKind>();
        public static MediaKind RightAction;
        public static int Mode = 0;
        public static bool AllowAll = false;
        public static List<MediaKind> Items = new List<MediaKind>();
        public static int ItemIndex;
        public static int ItemCount = 0;
        public static int MaxItems = 0;
        public static int bannerCount = 0;
        public static int spriteCount = 0;
        public static int playlistCount = 0;
        public static int listCount = 0;
        public static int selectorCount = 0;
        public static int focusableCount = 0;
        public static int zoomImageCount = 0;
        public static int clockCount = 0;
        public static int buttonCount = 0;
        public static int mediaCount = 0;
        public static int playbackCount = 0;
        public static int arrowCount = 0;
        public static int ViewMode = 0;
        public static SelectionPanelControl Board;
        public static NoteEditor ActionBar;
        public static string SecondKeyword = string.Empty;
        public static int PrimaryLayoutMode = 0;
        public static int SecondaryLayoutMode = 0;
        public static bool UsePrimaryAltSize = false;
        public static int PrimaryAltWidth = 480;
        public static int PrimaryAltHeight = 480;
        public static bool UsePrimaryFixedSize = false;
        public static int PrimaryFixedWidth = 1000;
        public static int PrimaryFixedHeight = 1000;
        public static bool UseSecondaryAltSize = false;
        public static int SecondaryAltWidth = 480;
        public static int SecondaryAltHeight = 480;
        public static bool UseSecondaryFixedSize = false;
        public static int SecondaryFixedWidth = 1000;
        public static int SecondaryFixedHeight = 1000;
        public static VideoViewport Diagram;
        public static VideoViewport DiagramBackup;
        private static bool hasPendingFailure;
        private static bool hasPendingSuccess;
        private static bool hasPendingRetry;
        private static bool IsHidden;
        private static bool isFrozen;
        private static int RunState;
        private static int StepIndex;
        private static bool PendingFlag;
        private static DrawableElement PendingItem;
        private static Command PagedView;
        private static string PreviousCategory;
        private static bool isResetting = false;
        private static int edgeStage = 0;
        private static int cornerStage = 0;
        private static int centerStage = 0;
        private static LayoutMode SelectedLayer;
        private static MediaKind SelectedKind;
        private static CommandId SelectedMode;
        private static int SelectedIndex;
        private static Marker activeMarker;
        private static string[] SelectedParts;
        private static bool markerActive = false;
        private static bool markerMoved = false;
        private static bool sessionStartPending;
        private static DateTime SessionStart;
        private static string DestinationPath;
        private static string SourcePath;
        public static bool IsLocked = false;
        public static bool IsLocked2 = false;
        private static int Count2;
        private static int Limit;
        private static string namePrefix = string.Empty;
        private static string ExtraText = string.Empty;
        private static int selectionCount = 0;
        private static bool RetryPending;
        private static string OutputPrefix = string.Empty;
        private static int HandleSize = 20;
        private static bool isRefreshing = false;
        private static string TargetName = string.Empty;
        /// <summary>
        /// Unlike the constructor's settings, this and ActiveTarget are read from BoothScreens only
        /// once, at type initialisation. A later change in BoothScreens does not reach them unless
        /// they are assigned again.
        /// </summary>
        private static int displayDuration = BoothScreens.DefaultLanguage;
        private static MediaKind LastKind = MediaKind.Nothing;
        private static MediaKind CachedKind = MediaKind.Nothing;
        public static int ActiveTarget = BoothScreens.FirstListIndex;
        private static System.Windows.Controls.ListBox ActiveList;
        private static char[] KeySequence;
        private static int KeyIndex;
        private static int DragState = 0;
        private static System.Windows.Controls.Canvas OverlayCanvas;
        private static double dragX;
        private static double dragY;
        private static double CenterX;
        private static double CenterY;
        private static double ElementLeft;
        private static double ElementTop;
        private static double LastPointerX;
        private static double LastPointerY;
        private static double TargetAngle;
        private static double StartAngle;
        /// <summary>
        /// Fixed capacity of 199 slots, valid indices 0 to 198. Every slot starts null.
        /// </summary>
        public static DrawableElement[] Elements = new DrawableElement[199];
        private static System.Windows.Shapes.Ellipse RotateHandle;
        private static bool keysLocked;
        private static System.Windows.Controls.ContextMenu elementMenu;
        private static System.Windows.Controls.ContextMenu canvasMenu;
        private static DrawableElement SelectedItem = null;
        private static System.Windows.FrameworkElement SelectedBox = null;
        private static System.Windows.FrameworkElement ActiveHandle = null;
        /// <summary>
        /// Eight slots, all null until rectangles are created and stored.
        /// </summary>
        private static readonly System.Windows.Shapes.Rectangle[] Handles = new System.Windows.Shapes.Rectangle[8];
        private static bool IsDragged = false;
        private static Marker markerElement;
        public static ProgressBar2 Timeline;
        private static GridThumbnailRenderer gridRenderer;
        private static PageImageGenerator pageImage;
        private static LeftBoundedPanel boundedPanel;
        private static ArrowElement arrowShape;
        public static CaptionItem caption;
        /// <summary>
        /// The element arrays below have fixed sizes, from one slot to fifty, and every slot starts
        /// null. The readonly modifier fixes the array reference, not its contents.
        /// </summary>
        private static readonly DualBufferSelector[] selectors = new DualBufferSelector[4];
        private static IndicatorShape drawingLayer;
        private static InkAnnotationLayer inkLayer;
        private static readonly ButtonItem guideRect = new ButtonItem();
        private static readonly BannerItem HeaderBanner = new BannerItem();
        private static RulerControl rulerControl;
        private static bool guidesVisible = false;
        private static bool snapEnabled = false;
        private static double savedLeft;
        private static double savedTop;
        private static double savedWidth;
        private static double savedHeight;
        private static int MatchCount = 0;
        private static int StoredIndex = 0;
        private static readonly ListBox2[] lists = new ListBox2[4];
        private static readonly ClockWindow[] clocks = new ClockWindow[1];
        private static readonly PlaylistPanel[] playlists = new PlaylistPanel[4];
        private static readonly BrowserPanel[] browsers = new BrowserPanel[4];
        private static readonly Sprite[] sprites = new Sprite[4];
        public static ZoomableImage[] ZoomImages = new ZoomableImage[4];
        private static readonly Arrow2[] arrows = new Arrow2[1];
        private static readonly PlaybackController[] playbacks = new PlaybackController[1];
        private static readonly MediaPreviewControl[] mediaPreviews = new MediaPreviewControl[8];
        private static readonly FocusableItem[] focusables = new FocusableItem[6];
        private static readonly ButtonItem[] buttons = new ButtonItem[50];
        private static readonly BannerItem[] banners = new BannerItem[50];
        private static readonly ImageViewer[] images = new ImageViewer[50];
        private static bool hasPendingChange = false;
        /// <summary>
        /// Configured in the constructor at 0.1 s with OnContextMenuTick.
        /// </summary>
        private static readonly System.Windows.Threading.DispatcherTimer holdTimer = new System.Windows.Threading.DispatcherTimer();
        private static int animationStep;
        private static bool isAnimating;
        private static bool isAnimationPaused;
        private static double animationX;
        private static double animationY;
        private static double animationScale;
        /// <summary>
        /// Assigned by the constructor from DataFolder. It is null before the first window is
        /// built.
        /// </summary>
        private static string DataFilePath;
        private static bool isSilent;
        public static System.Windows.Controls.RichTextBox ResultBox;
        public static FocusableItem ActiveText;
        private static string ThumbnailPath = string.Empty;
        private static int thumbnailIndex;
        private static ButtonItem ActiveButton;
        private System.Windows.Controls.MenuItem pasteMenuItem;
        private System.Windows.Controls.MenuItem presetMenuItem;
        private System.Windows.Controls.MenuItem pasteImageMenuItem;
        private System.Windows.Controls.MenuItem cutMenuItem;
        private System.Windows.Controls.MenuItem textMenuItem;
        private int Columns;
        private int Rows;
        private bool isProcessing = false;
        private List<string> ProbeNames;
        private List<DrawableElement> ProbeElements;
        private bool IsLookupPending = false;
        public static bool IsDirty = false;
        private static bool isClosing = false;
        private static bool SkipPreviewCheck = false;
        private double DragStartX;
        private double DragStartY;
        /// <summary>
        /// The new modifier hides FrameworkElement.IsInitialized. Code in this class that reads
        /// IsInitialized gets this field, not WPF's property, which is still reachable through a
        /// FrameworkElement reference.
        /// </summary>
        private new bool IsInitialized;
        /// <summary>
        /// The parameterless DispatcherTimer constructor binds to the dispatcher of the current
        /// thread. These static timers therefore belong to whichever thread first touches
        /// MainWindow, and they only tick if that thread runs a message loop, normally the UI
        /// thread.
        /// </summary>
        public static readonly System.Windows.Threading.DispatcherTimer IdleTimer = new System.Windows.Threading.DispatcherTimer();
        public static readonly System.Windows.Threading.DispatcherTimer PollTimer = new System.Windows.Threading.DispatcherTimer();
        private static readonly System.Windows.Threading.DispatcherTimer RetryTimer = new System.Windows.Threading.DispatcherTimer();
        private static readonly System.Windows.Threading.DispatcherTimer IdleTimer2 = new System.Windows.Threading.DispatcherTimer();
        private static readonly System.Windows.Threading.DispatcherTimer refreshTimer = new System.Windows.Threading.DispatcherTimer();
        private static readonly System.Windows.Threading.DispatcherTimer AnimationTimer = new System.Windows.Threading.DispatcherTimer();
        private static readonly System.Windows.Threading.DispatcherTimer ExitTimer = new System.Windows.Threading.DispatcherTimer();
        private static readonly System.Windows.Threading.DispatcherTimer PauseTimer = new System.Windows.Threading.DispatcherTimer();
        private static readonly System.Windows.Threading.DispatcherTimer ActionTimer = new System.Windows.Threading.DispatcherTimer();
        private static readonly System.Windows.Threading.DispatcherTimer flashTimer = new System.Windows.Threading.DispatcherTimer();
        private static readonly System.Windows.Threading.DispatcherTimer SaveTimer = new System.Windows.Threading.DispatcherTimer();
        private static readonly System.Windows.Threading.DispatcherTimer DelayTimer = new System.Windows.Threading.DispatcherTimer();
        private static readonly System.Windows.Threading.DispatcherTimer ProbeTimer = new System.Windows.Threading.DispatcherTimer();
        private static readonly System.Windows.Threading.DispatcherTimer HideTimer = new System.Windows.Threading.DispatcherTimer();

        private static int SelectedLanguage;
        private static bool AcceptButtons;
        private static int CopyCount = 1;
        private static bool PendingRefresh;
        private static bool PendingRedo;
        private static bool ReplayToggled;
        private static bool IsGoingBack;
        private static string ScreenBeforeCancel = string.Empty;
        private static bool SkipScreenRecord;
        private static bool ProcessPending;
        /// <summary>
        /// LastShot and RedoLastShot start at -1, not 0, so they begin different from any index
        /// counted up from zero.
        /// </summary>
        private static int LastShot = -1;
        private static int RedoShotCount;
        private static int RedoLastShot = -1;
        private static int captureWaitTicks;
        private static bool captureRequested;
        private static bool discardRequested;
        private static bool printAfterCapture;
        private static bool blankRequested;
        private static int blankTicks;
        private static bool countdownActive;
        private static int countdownValue;
        private static int minuteTicks;
        private static int mailTicks;
        private static int pageIndex;
        private static string pageNumberText = string.Empty;
        private static bool Shake;
        private static bool restrictedMode;
        private static bool Visible2;
        private static bool documentLoading;
        private static bool commandClicked;
        private static bool isDoubleClick;
        private static bool isRightClick;
        private static bool overlayHidden;
        private static bool IsFirstPlacement;
        private static bool SkipHistory;
        private static int lastSelectedIndex;
        private static int HoldCounter;
        private static bool Busy;
        private static int TransitionType;
        private static double TransitionSpeed;
        private static int TransitionDirection;
        private static double TransitionX;
        private static double TransitionY;
        private static int TransitionEasing;
        public static string MaskFileName = string.Empty;
        public static int SavedZoomSlot;

        /// <summary>
        /// These control fields are filled in by InitializeComponent. They are null in field
        /// initializers and before that call.
        /// </summary>
        internal System.Windows.Controls.Canvas DragArea;
        internal System.Windows.Controls.Image PageImage;
        internal System.Windows.Controls.ScrollViewer CanvasScroller;
        internal System.Windows.Controls.Canvas ContentCanvas;
        internal System.Windows.Controls.Canvas FramePanel;
        internal System.Windows.Controls.Label FrameLabel;
        internal System.Windows.Controls.ListBox FirstList;
        internal System.Windows.Controls.ListBox ModeList;
        internal System.Windows.Controls.ListBox LayerList;
        internal System.Windows.Controls.ListBox FourthList;
        internal System.Windows.Controls.Canvas ColumnPanel;
        internal System.Windows.Controls.ComboBox ListSelector;
        internal System.Windows.Controls.ComboBoxItem ItemOne;
        internal System.Windows.Controls.ComboBoxItem ItemTwo;
        internal System.Windows.Controls.ComboBoxItem ItemThree;
        internal System.Windows.Controls.Button PlayButton;
        internal System.Windows.Controls.Button PauseButton;
        internal System.Windows.Controls.Button SkipButton;
        /// <summary>
        /// The page spinner is a DecimalUpDown from the Xceed WPF Toolkit, so its value is a
        /// nullable decimal rather than an int.
        /// </summary>
        internal Xceed.Wpf.Toolkit.DecimalUpDown PageSpinner;
        internal System.Windows.Controls.Label PageLabel;
        internal System.Windows.Controls.Label DragHandle;
        internal System.Windows.Controls.Button ActionButton;
        internal System.Windows.Controls.CheckBox PopupCheck;
        internal System.Windows.Controls.CheckBox ClearCheck;
        internal System.Windows.Controls.Image Thumbnail;
        internal System.Windows.Controls.Button CancelButton;
        internal System.Windows.Controls.Button ConfirmButton;
        internal System.Windows.Controls.Button PrevButton;
        internal System.Windows.Controls.Button NextButton;
        internal IItemView ZoomSlider;
        internal IItemView OpacitySlider;
        internal System.Windows.Controls.Button AddItemButton;
        internal System.Windows.Controls.Button RemoveItemButton;
        internal System.Windows.Controls.Button DeleteButton;
        internal System.Windows.Controls.Button DuplicateButton;
        internal System.Windows.Controls.Button UngroupButton;
        internal System.Windows.Controls.Button PasteSelectionButton;
        internal System.Windows.Controls.Button ConfirmButton2;
        internal System.Windows.Controls.Canvas OptionPanel;
        internal System.Windows.Controls.RadioButton ReplayOption;
        internal System.Windows.Controls.RadioButton AltRadio;
        internal System.Windows.Controls.CheckBox LockCheck;
        internal System.Windows.Controls.CheckBox HintCheck;
        internal System.Windows.Controls.CheckBox EmailCheck;
        internal System.Windows.Controls.CheckBox PhoneCheck;
        internal System.Windows.Controls.CheckBox LoopCheck;
        internal System.Windows.Controls.Button SaveAsNewButton;
        internal System.Windows.Controls.Button ExportLevelButton;
        internal System.Windows.Controls.Canvas FirstCanvas;
        internal System.Windows.Controls.Label FirstLabel;
        internal System.Windows.Controls.CheckBox LeftOptionCheck;
        internal System.Windows.Controls.Button Button1;
        internal System.Windows.Controls.Button Button3;
        internal System.Windows.Controls.Button Button2;
        internal System.Windows.Controls.Button Button4;
        internal System.Windows.Controls.Button Button5;
        internal System.Windows.Controls.Button Button6;
        internal System.Windows.Controls.Button Button7;
        internal System.Windows.Controls.Button Button8;
        internal System.Windows.Controls.Button Button9;
        internal System.Windows.Controls.Button Button10;
        internal System.Windows.Controls.Button Button11;
        internal System.Windows.Controls.Button ConfirmButton3;
        internal System.Windows.Controls.Button ApplyButton;
        internal System.Windows.Controls.Button Button14;
        internal System.Windows.Controls.Button Button15;
        internal System.Windows.Controls.Button MoveButton;
        internal System.Windows.Controls.Button ScaleButton;
        internal System.Windows.Controls.Button RotateButton;
        internal System.Windows.Controls.Button Button19;
        internal System.Windows.Controls.Button FlipButton;
        internal System.Windows.Controls.Button Button21;
        internal System.Windows.Controls.Button MirrorButton;
        internal System.Windows.Controls.Button Button23;
        internal System.Windows.Controls.Canvas GridCanvas;
        internal System.Windows.Controls.Label SecondLabel;
        internal System.Windows.Controls.CheckBox RightOptionCheck;
        internal System.Windows.Controls.Button Button48;
        internal System.Windows.Controls.Button Button49;
        internal System.Windows.Controls.Button Button24;
        internal System.Windows.Controls.Button Button25;
        internal System.Windows.Controls.Button Button26;
        internal System.Windows.Controls.Button Button27;
        internal System.Windows.Controls.Button CloseButton;
        internal System.Windows.Controls.Button Button29;
        internal System.Windows.Controls.Button Button30;
        internal System.Windows.Controls.Button Button31;
        internal System.Windows.Controls.Button Button32;
        internal System.Windows.Controls.Button Button33;
        internal System.Windows.Controls.Button SelectButton;
        internal System.Windows.Controls.Button Button35;
        internal System.Windows.Controls.Button FillButton;
        internal System.Windows.Controls.Button StretchButton;
        internal System.Windows.Controls.Button AlignButton;
        internal System.Windows.Controls.Button GroupButton;
        internal System.Windows.Controls.Button Button39;
        internal System.Windows.Controls.Button Button40;
        internal System.Windows.Controls.Button Button41;
        internal System.Windows.Controls.Button OutlineButton;
        internal System.Windows.Controls.Button LastButton;
        internal System.Windows.Controls.MediaElement BackgroundVideo;
        internal System.Windows.Controls.Canvas BottomPanel;
        internal System.Windows.Controls.Label ThirdLabel;
        internal System.Windows.Controls.Button Button44;
        internal System.Windows.Controls.Button Button45;
        internal System.Windows.Controls.Button Button46;
        internal System.Windows.Controls.Button Button47;
        internal System.Windows.Controls.Button OkButton;
        internal System.Windows.Controls.Label Caption1;
        internal System.Windows.Controls.Button InfoButton;
        internal System.Windows.Controls.Button HelpButton;
        internal System.Windows.Controls.Label Caption2;
        internal System.Windows.Controls.Button ResetButton;
        internal System.Windows.Controls.Label Caption8;
        internal System.Windows.Controls.Button BrowseButton;
        internal System.Windows.Controls.Label Caption3;
        internal System.Windows.Controls.Button LoadDefaultsButton;
        internal System.Windows.Controls.Button CopyButton;
        internal System.Windows.Controls.Button PasteButton;
        internal System.Windows.Controls.Label Caption4;
        internal System.Windows.Controls.CheckBox ShowCheck;
        internal System.Windows.Controls.Label Caption5;
        internal System.Windows.Controls.CheckBox ShuffleCheck;
        internal System.Windows.Controls.CheckBox AutoCheck;

        /// <summary>
        /// Steps back one numbered file. The guard keeps StoredIndex at zero or above: at
        /// StoredIndex 3, the prefix decrement makes it 2 before OpenNumberedFile(2) runs, and at 0
        /// nothing happens. RefreshItems runs only after a file was actually opened.
        /// </summary>
        private void BtnSlider_Left_Click(object sender, RoutedEventArgs e)
        {
            if (StoredIndex > 0)
            {
                OpenNumberedFile(--StoredIndex); RefreshItems();
            }
        }
        /// <summary>
        /// Steps forward one numbered file. The guard is strict but the increment comes before the
        /// open, so MatchCount itself is reachable. With MatchCount 5 and StoredIndex 4, file 5 is
        /// opened. At 5, further clicks do nothing, so StoredIndex ranges from 0 to MatchCount
        /// inclusive.
        /// </summary>
        private void BtnSlider_Right_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (StoredIndex < MatchCount)
            {
                OpenNumberedFile(++StoredIndex);
                RefreshItems();
            }
        }
        /// <summary>
        /// Has two paths. When Board.IsCanvasTarget is true and the user confirms, every top-level
        /// file in EventFolder matching the category pattern is deleted and the selected list entry
        /// removed. Otherwise each selected element is sorted into marked or unmarked. Because of
        /// the short-circuit &amp;&amp;, the dialog appears only for a canvas target, and a
        /// declined dialog also falls through to the selection path.
        /// </summary>
        private void OnRemoveClick(object sender, System.Windows.RoutedEventArgs e)
        {
            int index;
            if (Board.IsCanvasTarget && Dialogs2.Confirm(Category + StringResolver.LookupString(1204576752) + ThemeManager.GetLocalizedString(857)))
            {
                // GetFilePaths searches only the top level of EventFolder. Files are deleted one
                // by one, so an exception from File.Delete stops the loop with earlier files
                // already gone and the list entry still in place.
                foreach (string file in BoothScreens.GetFilePaths(BoothScreens.EventFolder, Category + StringResolver.LookupString(1204580737), System.IO.SearchOption.TopDirectoryOnly, 0))
                {
                    System.IO.File.Delete(file);
                }
                // The list entry goes only after the files. ResetSelection and ResizeLists then
                // run in that order on the shortened list.
                ActiveList.Items.RemoveAt(ActiveList.SelectedIndex);
                ResetSelection();
                ResizeLists();
            }
            else
            {
                bool anyMarked = false;
                bool anyUnmarked = false;
                // Text indices of ButtonItems that are always marked, whatever their command.
                // Membership is tested by a linear scan of these 32 values.
                int[] fixedIds = new int[]
                {
                0,
                6,
                12,
                18,
                24,
                30,
                36,
                42,
                48,
                54,
                78,
                79,
                80,
                81,
                82,
                83,
                91,
                100,
                108,
                111,
                117,
                120,
                135,
                136,
                143,
                144,
                151,
                152,
                160,
                161,
                162,
                176
                };
                // Rules per selected element: a ButtonItem whose TextIndex is in fixedIds is
                // marked. Any other ButtonItem is marked if its CommandCode is None, otherwise it
                // counts as unmarked. A non-button is marked if its CommandCode is None or it is
                // an OptionPanel, else unmarked. For example, a button with TextIndex 79 is
                // marked, and one with TextIndex 5 and a real command is unmarked.
                for (index = 0; index < Board.Selection.Count; index++)
                {
                    if (Board.Selection[index] is ButtonItem button)
                    {
                        int id = button.TextIndex;
                        int[] array = fixedIds;
                        // The break ends the scan at the first match. The array holds no
                        // duplicates, so the result is the same either way.
                        foreach (int fixedId in array)
                        {
                            if (id == fixedId)
                            {
                                Board.Selection[index].ExcludeOnce = true;
                                anyMarked = true;
                                break;
                            }
                        }
                        // This re-reads ExcludeOnce, so a ButtonItem that already had ExcludeOnce
                        // set before this click sets neither anyMarked nor anyUnmarked.
                        if (!Board.Selection[index].ExcludeOnce)
                        {
                            if (Board.Selection[index].CommandCode == CommandId.None)
                            {
                                Board.Selection[index].ExcludeOnce = true;
                                anyMarked = true;
                            }
                            else
                            {
                                anyUnmarked = true;
                            }
                        }
                    }
                    else if (Board.Selection[index].CommandCode == CommandId.None || Board.Selection[index] is OptionPanel _)
                    {
                        Board.Selection[index].ExcludeOnce = true;
                        anyMarked = true;
                    }
                    else
                    {
                        anyUnmarked = true;
                    }
                }
                // Marked elements are processed by a rebuild: history advances before the current
                // items are disposed, BoothScreens.bkg is raised, and the file numbered
                // StoredIndex is reopened and then saved.
                if (anyMarked)
                {
                    AdvanceHistory();
                    DisposeItems();
                    BoothScreens.bkg = true;
                    OpenNumberedFile(StoredIndex);
                    SaveAndRelease();
                }
                // This check does not depend on anyMarked. A mixed selection runs the rebuild
                // first and then OpenFile with localized text 858.
                if (anyUnmarked)
                {
                    this.OpenFile(ThemeManager.GetLocalizedString(858), true);
                }
                // Runs on every non-canvas path, including when the selection is empty and both
                // flags stay false.
                UpdateControlVisibility();
            }
        }
        /// <summary>
        /// Passes true to CloseWindow, whose handling of that argument lives in CloseWindow itself.
        /// </summary>
        private void OnCloseClick(object sender, System.Windows.RoutedEventArgs e)
        {
            CloseWindow(true);
        }
        /// <summary>
        /// Adds a panel sized by DisplayTarget.Current.Grouping: 640 by 480 when it is 0, otherwise
        /// 480 by 640. It is centred by subtracting the size from Diagram's and halving. On a 1920
        /// by 1080 diagram, the landscape case lands at left 640, top 300. A diagram narrower than
        /// the panel gives a negative left edge.
        /// </summary>
        private void OnAddPanelClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // Displays are reset and pending messages pumped before IsDialogOpen is raised and the
            // panel created.
            DisplayTarget.ResetDisplays(false);
            BoothScreens.WaitWithMessagePump();
            BoothScreens.IsDialogOpen = true;
            if (DisplayTarget.Current.Grouping == 0)
            {
                this.AddPanel(CommandId.None, (Diagram.GetWidth() - 640) / 2, (Diagram.GetHeight() - 480) / 2, 640, 480, false, true);
            }
            else
            {
                this.AddPanel(CommandId.None, (Diagram.GetWidth() - 480) / 2, (Diagram.GetHeight() - 640) / 2, 480, 640, false, true);
            }
            BoothScreens.IsDialogOpen = false;
            AdvanceHistory();
            NavigateTo(Category);
        }
        /// <summary>
        /// A null result from the file dialog means nothing was chosen, and the handler then leaves
        /// everything unchanged, including LastCaptionFolder. Only the first returned path is used,
        /// placed in a 320 by 240 box centred on Diagram.
        /// </summary>
        private void OnAddCaptionClick(object sender, System.Windows.RoutedEventArgs e)
        {
            string path = BoothScreens.LastCaptionFolder;
            string[] files = BoothScreens.ShowOpenFileDialog(ref path, BoothScreens.CaptionFileFilter, false);
            if (files != null)
            {
                BoothScreens.LastCaptionFolder = path;
                BoothScreens.IsDialogOpen = true;
                this.AddCaption(CommandId.None, (Diagram.GetWidth() - 320) / 2, (Diagram.GetHeight() - 240) / 2, 320, 240, files[0], false);
                BoothScreens.IsDialogOpen = false;
                AdvanceHistory();
                NavigateTo(Category);
            }
        }
        /// <summary>
        /// The picker's result flags are read right after it is constructed. IsReset and IsAccepted
        /// are tested independently, so both blocks can run for one picker. The reset block adds a
        /// 300 by 225 label with an empty path.
        /// </summary>
        private void OnAddImageClick(object sender, System.Windows.RoutedEventArgs e)
        {
            ImagePickerWindow picker = new ImagePickerWindow(BoothScreens.imageFolder, true, BoothScreens.LastImagePath, false, true, false, true, false, false, false, true, false, true, 0);
            if (picker.IsReset)
            {
                BoothScreens.IsDialogOpen = true;
                this.AddLabelText(CommandId.None, string.Empty, (Diagram.GetWidth() - 300) / 2, (Diagram.GetHeight() - 225) / 2, 300, 225, false, 0);
                BoothScreens.IsDialogOpen = false;
                AdvanceHistory();
                NavigateTo(Category);
            }
            if (picker.IsAccepted)
            {
                BoothScreens.IsDialogOpen = true;
                BoothScreens.LastImagePath = picker.CurrentPath;
                // Each chosen path is added as its own element, with history and navigation done
                // once after the loop rather than per image.
                for (int i = 0; i < picker.SelectedPaths.Count; i++)
                {
                    string imagePath = BoothScreens.ResizeIfNeeded(picker.SelectedPaths[i], false);
                    // With ImageScaleMode 1 every image is rescaled. With a higher mode, only
                    // paths not already inside ScaledFolder are rescaled. With 0 or less, no
                    // rescaling happens.
                    if (BoothScreens.ImageScaleMode > 0)
                    {
                        if (BoothScreens.ImageScaleMode == 1 || !imagePath.Contains(BoothScreens.ScaledFolder))
                        {
                            imagePath = BoothScreens.ScaleImage(imagePath);
                        }
                    }
                    // ReadImageSize reports through the static ImageWidth and ImageHeight, so they
                    // have to be read straight after this call, before another image is measured.
                    BoothScreens.ReadImageSize(imagePath);
                    double width = BoothScreens.ImageWidth;
                    double height = BoothScreens.ImageHeight;
                    // An image is fitted only when it exceeds Diagram in at least one dimension.
                    // Smaller images keep their own size and are centred as they are.
                    if (width > Diagram.GetWidth() || height > Diagram.GetHeight())
                    {
                        BoothScreens.FitSize(width, height, Diagram.GetWidth(), Diagram.GetHeight(), out width, out height);
                    }
                    this.AddLabelText(CommandId.None, imagePath, (Diagram.GetWidth() - width) / 2, (Diagram.GetHeight() - height) / 2, width, height, false, 0).ScaleMode = BoothScreens.ImageScaleMode;
                }
                // A single image is passed on to OnActionSelected(0) while IsDialogOpen is still
                // raised. With several images, this step is skipped.
                if (picker.SelectedPaths.Count == 1)
                {
                    OnActionSelected(0);
                }
                BoothScreens.IsDialogOpen = false;
                AdvanceHistory();
                NavigateTo(Category);
            }
        }
        /// <summary>
        /// Adds a stroke element using NewStrokeText and a font size from GetScaledIconSize, with
        /// the remaining arguments as literals, inside the usual dialog-flag, history and navigate
        /// sequence.
        /// </summary>
        private void OnAddStrokeClick(object sender, System.Windows.RoutedEventArgs e)
        {
            BoothScreens.IsDialogOpen = true;
            this.AddStroke(CommandId.None, -1, false, BoothScreens.NewStrokeText, (Diagram.GetWidth() - 500) / 2, (Diagram.GetHeight() - 100) / 2, 500, 200, (double)BoothScreens.GetScaledIconSize(), 4, false, MediaKind.Nothing);
            BoothScreens.IsDialogOpen = false;
            AdvanceHistory();
            NavigateTo(Category);
        }
        /// <summary>
        /// Adds an arrow in a 200 by 200 box centred on Diagram, with the same dialog-flag, history
        /// and navigate sequence as the other add handlers.
        /// </summary>
        private void OnAddArrowClick(object sender, System.Windows.RoutedEventArgs e)
        {
            BoothScreens.IsDialogOpen = true;
            this.AddArrow(CommandId.None, 5, (Diagram.GetWidth() - 200) / 2, (Diagram.GetHeight() - 200) / 2, 200, 200, 200);
            BoothScreens.IsDialogOpen = false;
            AdvanceHistory();
            NavigateTo(Category);
        }
        /// <summary>
        /// Nothing happens unless IsLicensedFor(2, true, true) returns true. The cast requires
        /// CreateElement to return an ItemEntry for LayoutMode.Sprite, and any other type throws
        /// InvalidCastException. When Category matches the looked-up key, the entry is switched to
        /// no repeats, random order, and both options off.
        /// </summary>
        private void OnAddFieldClick(object sender, System.Windows.RoutedEventArgs e)
        {
            if (BoothScreens.IsLicensedFor(2, true, true))
            {
                BoothScreens.IsDialogOpen = true;
                ItemEntry entry = (ItemEntry)this.CreateElement(LayoutMode.Sprite, false);
                entry.SetPlacement((Diagram.GetWidth() - 300) / 2, (Diagram.GetHeight() - 225) / 2, 300, 225, 1, 0);
                entry.SetPadding(4);
                if (Category == StringResolver.LookupString(1204576325))
                {
                    entry.RepeatItems = false;
                    entry.RandomOrder = true;
                    entry.SetOptionA(false);
                    entry.SetOptionB(false);
                }
                BoothScreens.IsDialogOpen = false;
                AdvanceHistory();
                NavigateTo(Category);
            }
        }
        /// <summary>
        /// Same flow as OnAddFieldClick for LayoutMode.List, but the entry also gets the scaled
        /// icon font size and BoothScreens.nTextColor before it is placed.
        /// </summary>
        private void OnAddIconFieldClick(object sender, System.Windows.RoutedEventArgs e)
        {
            if (BoothScreens.IsLicensedFor(2, true, true))
            {
                BoothScreens.IsDialogOpen = true;
                ItemEntry entry = (ItemEntry)this.CreateElement(LayoutMode.List, false);
                entry.SetFontSize((double)BoothScreens.GetScaledIconSize());
                entry.SetForeColor(BoothScreens.nTextColor);
                entry.SetPlacement((Diagram.GetWidth() - 300) / 2, (Diagram.GetHeight() - 225) / 2, 300, 225, 1, 0);
                entry.SetPadding(4);
                if (Category == StringResolver.LookupString(1204576325))
                {
                    entry.RepeatItems = false;
                    entry.RandomOrder = true;
                    entry.SetOptionA(false);
                    entry.SetOptionB(false);
                }
                BoothScreens.IsDialogOpen = false;
                AdvanceHistory();
                NavigateTo(Category);
            }
        }
        /// <summary>
        /// Same licence check and 300 by 225 centred placement for LayoutMode.Selector. The result
        /// is used as a plain DrawableElement, so no cast is needed.
        /// </summary>
        private void OnAddCustomFieldClick(object sender, System.Windows.RoutedEventArgs e)
        {
            if (BoothScreens.IsLicensedFor(2, true, true))
            {
                BoothScreens.IsDialogOpen = true;
                DrawableElement element = this.CreateElement(LayoutMode.Selector, false);
                element.SetPlacement((Diagram.GetWidth() - 300) / 2, (Diagram.GetHeight() - 225) / 2, 300, 225, 1, 0);
                element.SetPadding(4);
                BoothScreens.IsDialogOpen = false;
                AdvanceHistory();
                NavigateTo(Category);
            }
        }
        /// <summary>
        /// Returns the checkbox's final state. An unchecked box returns false without a licence
        /// check. A checked box is re-set to the licence result, so an unlicensed feature unchecks
        /// it and returns false. IsChecked.Value throws when IsChecked is null, so this needs a
        /// two-state checkbox.
        /// </summary>
        private bool ConfirmOption(System.Windows.Controls.CheckBox checkBox, int feature)
        {
            if (checkBox.IsChecked.Value)
            {
                checkBox.IsChecked = new bool?(BoothScreens.IsLicensedFor(feature, true, true));
            }
            return checkBox.IsChecked.Value;
        }
        private void OnClearCheckClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // A checked box swaps the option panels and returns at once. An unchecked box hides
            // GridCanvas and FirstCanvas instead.
            if (ClearCheck.IsChecked.Value) { SwapOptionPanels(); return; }
            ElementExtensions.Hide(GridCanvas); ElementExtensions.Hide(FirstCanvas);

        }

        /// <summary>
        /// IsAnswerShown is static, so the choice carries over to every window. Handles are
        /// refreshed before NavigateTo redraws the category.
        /// </summary>
        private void OnShowAnswerClick(object sender, System.Windows.RoutedEventArgs e)
        {
            IsAnswerShown = true;
            RefreshHandleVisibility();
            NavigateTo(Category);
        }

        private void OnHideAnswerClick(object sender, System.Windows.RoutedEventArgs e)
        {
            IsAnswerShown = false;
            RefreshHandleVisibility();
            NavigateTo(Category);
        }

        private void OnEmptyClick(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Moves the selected entry up past entries that are disabled or carry the looked-up marker
        /// text. The walk stops at index 0, at the first enabled unmarked entry, or at an entry
        /// whose display name matches the second key. Example: in [A, B disabled, C] with C
        /// selected, C is removed, B is skipped, index 0 is reached, and C is inserted first,
        /// giving [C, A, B].
        /// </summary>
        private void OnMoveUpClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // isRefreshing is true only for the duration of the move and is set back to false
            // afterwards.
            isRefreshing = true;
            int index = ActiveList.SelectedIndex;
            if (index > 0)
            {
                System.Windows.Controls.ListBoxItem movedItem = (System.Windows.Controls.ListBoxItem)ActiveList.SelectedItem;
                // The item is removed before the walk, so indices below refer to the shortened
                // list and index is already the moved item's old slot.
                ActiveList.Items.RemoveAt(index);
                ListBoxItem item;
                do
                {
                    index--;
                    if (index == 0)
                    {
                        // Index 0 is accepted without inspecting that item, so an entry that
                        // reaches the top always lands first.
                        break;
                    }
                    item = (System.Windows.Controls.ListBoxItem)ActiveList.Items[index];
                    if (item.IsEnabled && item.Content.ToString() != StringResolver.LookupString(1204578051))
                    {
                        break;
                    }
                }
                while (ThemeManager.GetDisplayName(item.Content.ToString()) != StringResolver.LookupString(1204578099));
                // Inserting at the stop index places the moved entry directly above the entry
                // where the walk ended, and re-selecting it keeps it as the selection.
                ActiveList.Items.Insert(index, movedItem);
                ActiveList.SelectedIndex = index;
            }
            isRefreshing = false;
        }
    }
}
