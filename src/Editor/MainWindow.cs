using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Editor
{
    public sealed partial class MainWindow : Window, System.Windows.Markup.IComponentConnector
    {
        public MainWindow()
        {
            InitializeComponent();
            RightOptionCheck.IsChecked = LeftOptionCheck.IsChecked = BoothScreens.brp;
            if (BoothScreens.bik)
            {
                this.AllowsTransparency = true;
                this.Background = new SolidColorBrush(Colors.Transparent);
                DragArea.Background = new SolidColorBrush(Colors.Transparent);
            }
            try
            {
                Player.Open(new Uri(BoothScreens.bxx + StringResolver.LookupString(1204580936)));
                Player.Play();
            }
            catch
            {
            }
            ThemeManager.ApplyWpfThemeTo(this, DragArea);
            if (ThemeManager.IsDarkTheme) { Thumbnail.Source = ImageLoader.lfo(BoothScreens.bmi + StringResolver.LookupString(1204580952)); }
            AttemptCount = 0;
            FailureCount = 0;
            LoopCheck.IsChecked = BoothScreens.bhf;
            SetToolTips();
            ElementExtensions.DimAndDisable(ShareButton);

            ExitTimer.Interval = TimeSpan.FromSeconds(0.5);
            ExitTimer.Tick += OnIdleTick;
            this.FlowDirection = ImageLoader.lfp();
            BuildContextMenus();
            EnsureOverlay();
            holdTimer.Interval = TimeSpan.FromSeconds(0.1);
            holdTimer.Tick += OnContextMenuTick;
            DataFilePath = BoothScreens.bmh + StringResolver.LookupString(1204580776);
            ActionTimer.Interval = TimeSpan.FromSeconds(0.01);
            ActionTimer.Tick += OnActionTimerTick;
            ProbeTimer.Interval = TimeSpan.FromSeconds(1);
            ProbeTimer.Tick += OnFrameTick;
            PollTimer.Tick += OnAdvanceTick;
            flashTimer.Tick += OnNextShotTick;
            SaveTimer.Tick += OnSaveTimerTick;
            SaveTimer.Interval = TimeSpan.FromSeconds(0.1);
            DelayTimer.Tick += OnDelayTick;
            IdleTimer.Interval = TimeSpan.FromSeconds(1);
            IdleTimer.Tick += OnStateTick;
            refreshTimer.Tick += OnRefreshTick;
            AnimationTimer.Interval = TimeSpan.FromMilliseconds(100);
            AnimationTimer.Tick += OnRefreshTick;
            IdleTimer2.Interval = TimeSpan.FromMilliseconds(1);
            IdleTimer2.Tick += OnFocusTick;
            RetryTimer.Interval = TimeSpan.FromMilliseconds(1);
            RetryTimer.Tick += OnDelayTimerTick;
            HideTimer.Interval = TimeSpan.FromMilliseconds(1);
            HideTimer.Tick += OnHideTick;
        }
        public static MainWindow.Phase State = default(MainWindow.Phase);
        public static string[] ToolLabels = new string[]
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
        public static string[] LeftLabels = new string[] { StringResolver.LookupString(1204578112), StringResolver.LookupString(1204578126), StringResolver.LookupString(1204577958), StringResolver.LookupString(1204577982) };
        public static string[] RightLabels = new string[] { StringResolver.LookupString(1204577942), StringResolver.LookupString(1204578020), StringResolver.LookupString(1204578046), StringResolver.LookupString(1204578008) };
        public static string[] TopLabels = new string[] { StringResolver.LookupString(1204577842), StringResolver.LookupString(1204577792), StringResolver.LookupString(1204577818), StringResolver.LookupString(1204577908) };
        public static string EmptyText = string.Empty;
        public static bool ShowLabels;
        private static readonly List<HotRegion> PrimaryHotspots = new List<HotRegion>();
        private static readonly List<HotRegion> Entries = new List<HotRegion>();
        public static bool IsAnswerShown;
        public static bool ShowGrid;
        private static bool Initialized = false;
        private static bool IsStarted = false;
        private static bool HotspotsEnabled = false;
        private static bool reopenPending = false;
        private static string ArchivePath = string.Empty;
        private static int RepeatCount = 0;
        private static bool isSuspended = false;
        private static bool IsBusy = false;
        public static int Speed = 1;
        public static string AlternatePath = String.Empty;
        public static int CurrentPage;
        private static int PendingCode = 0;
        private static string lastName = string.Empty;
        private static int lastIndex = 0;
        private static bool IsWaiting = false;
        private static int WaitCount = 0;
        private static int WaitTotal = 0;
        private static int WaitStep = 0;
        private static bool IsRedoPending = false;
        private static string NextPath = string.Empty;
        public static string ExtraInfo = String.Empty;
        public static string SourceName = string.Empty;
        public static int MailCountA = 0;
        public static int MailCountB = 0;
        public static int MailCountC = 0;
        public static int PhotoIndex = 0;
        public static int PhoneCountA = 0;
        public static int PhoneCountB = 0;
        public static int MessageStep = 0;
        public static string CurrentFile = string.Empty;
        public static string OutputFile = string.Empty;
        public static string PendingFile = string.Empty;
        public static string LastFile = string.Empty;
        public static string Category = String.Empty;
        public static bool IsShown = false;
        public static System.Windows.Media.MediaPlayer Player = new System.Windows.Media.MediaPlayer();
        public static List<MaskedRegion> Regions = new List<MaskedRegion>();
        public static ListPanel SharedListPanel = new ListPanel();
        public static List<string> History = new List<string>();
        public static System.Windows.Media.VisualBrush Pattern = null;
        public static MediaKind CurrentKind;
        private static bool pendingCancel = false;
        private static bool pendingClose = false;
        private static bool pendingSave = false;
        private static bool pendingReload = false;
        private static int SequenceIndex;
        private static bool isPendingShow = false;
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
        private static readonly List<string> QueuedNames = new List<string>();
        private static readonly List<string> Names = new List<string>();
        private static readonly List<int> Starts = new List<int>();
        private static readonly List<int> Ends = new List<int>();
        public static int BaseLeft;
        public static int BaseTop;
        public static int BaseWidth;
        public static int BaseHeight;
        public static int ViewportLeft = 0;
        public static int ViewportTop = 0;
        public static int ViewportWidth = 0;
        public static int ViewportHeight = 0;
        public static int AttemptCount = 0;
        public static int FailureCount = 0;
        private string titleText = string.Empty;
        public static System.Windows.FrameworkElement ActiveElement;
        public static DrawableElement ActiveItem;
        public static MediaKind HoveredItem;
        public static MediaKind LastAction;
        private static readonly List<MediaKind> RecentKinds = new List<MediaKind>();
        public static MediaKind RightAction;
        public static int Mode = 0;
        public static bool AllowAll = false;
        public static List<MediaKind> Items = new List<MediaKind>();
        public static int ItemIndex;
        public static int ItemCount = 0;
        public static int MaxItems = 0;
        public static int Slot = 0;
        public static int Lane = 0;
        public static int Timeout = 0;
        public static int Retry = 0;
        public static int Port = 0;
        public static int Channel = 0;
        public static int Group = 0;
        public static int SlotCount = 0;
        public static int Kind2 = 0;
        public static int Bucket = 0;
        public static int Rank = 0;
        public static int Score = 0;
        public static int ViewMode = 0;
        public static SelectionPanelControl Board;
        public static NoteEditor ActionBar;
        public static string Keyword = string.Empty;
        public static string SecondKeyword = string.Empty;
        public static int FrameNumber = 0;
        public static int StepNumber = 0;
        public static bool UseCustomSize = false;
        public static int PhotoWidth = 720;
        public static int PhotoHeight = 720;
        public static bool PhotoKeepRatio = false;
        public static int PrintWidth = 720;
        public static int PrintHeight = 720;
        public static bool PrintStretch = false;
        public static int PreviewWidth = 480;
        public static int PreviewHeight = 480;
        public static bool Snapping = false;
        public static int CanvasWidth = 1000;
        public static int CanvasHeight = 1000;
        public static VideoViewport Diagram;
        public static VideoViewport DiagramBackup;
        private static bool hasPendingFailure;
        private static bool hasPendingSuccess;
        private static bool hasPendingRetry;
        private static bool isHidden;
        private static bool isFrozen;
        private static int RunState;
        private static int StepIndex;
        private static bool PendingFlag;
        private static DrawableElement PendingItem;
        private static Command PagedView;
        private static string PreviousCategory;
        private static bool isResizing = false;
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
        private static int EntryCount;
        private static int EntryLimit;
        private static string namePrefix = string.Empty;
        private static string SearchText = string.Empty;
        private static string DefaultMessage = string.Empty;
        private static string ExtraText = string.Empty;
        private static int selectionCount = 0;
        private static bool RetryPending;
        private static string OutputPrefix = string.Empty;
        private static int HandleSize = 20;
        private static bool isRefreshing = false;
        private static string TargetName = string.Empty;
        private static int displayDuration = BoothScreens.bnt;
        private static MediaKind LastKind = MediaKind.Nothing;
        private static MediaKind CachedKind = MediaKind.Nothing;
        public static int ActiveTarget = BoothScreens.bsh;
        private static System.Windows.Controls.ListBox ActiveList;
        private static char[] KeySequence;
        private static int KeyIndex;
        private static int DragState = 0;
        private static System.Windows.Controls.Canvas OverlayCanvas;
        private static double dragOffsetX;
        private static double dragOffsetY;
        private static double CenterX;
        private static double CenterY;
        private static double ElementLeft;
        private static double ElementTop;
        private static double LastPointerX;
        private static double LastPointerY;
        private static double TargetAngle;
        private static double StartAngle;
        public static DrawableElement[] Elements = new DrawableElement[199];
        private static System.Windows.Shapes.Ellipse rotateKnob;
        private static bool keysLocked;
        private static System.Windows.Controls.ContextMenu ItemMenu;
        private static System.Windows.Controls.ContextMenu ListMenu;
        private static DrawableElement SelectedItem = null;
        private static System.Windows.FrameworkElement SelectedBox = null;
        private static System.Windows.FrameworkElement ActiveHandle = null;
        private static readonly System.Windows.Shapes.Rectangle[] Handles = new System.Windows.Shapes.Rectangle[8];
        private static bool IsDragged = false;
        private static Marker hoverMarker;
        public static ProgressBar2 Timeline;
        private static GridThumbnailRenderer thumbnailRenderer;
        private static PageImageGenerator pageGenerator;
        private static LeftBoundedPanel leftPanel;
        private static ArrowElement arrowElement;
        public static CaptionItem CaptionElement;
        private static readonly DualBufferSelector[] bufferSelectors = new DualBufferSelector[4];
        private static IndicatorShape indicator;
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
        private static readonly ListBox2[] listBoxes = new ListBox2[4];
        private static readonly ClockWindow[] clockWindows = new ClockWindow[1];
        private static readonly PlaylistPanel[] playlistPanels = new PlaylistPanel[4];
        private static readonly BrowserPanel[] browserPanels = new BrowserPanel[4];
        private static readonly Sprite[] sprites = new Sprite[4];
        public static ZoomableImage[] ZoomImages = new ZoomableImage[4];
        private static readonly Arrow2[] arrows = new Arrow2[1];
        private static readonly PlaybackController[] playbackControllers = new PlaybackController[1];
        private static readonly MediaPreviewControl[] mediaPreviews = new MediaPreviewControl[8];
        private static readonly FocusableItem[] focusItems = new FocusableItem[6];
        private static readonly ButtonItem[] buttonItems = new ButtonItem[50];
        private static readonly BannerItem[] banners = new BannerItem[50];
        private static readonly ImageViewer[] imageViewers = new ImageViewer[50];
        private static bool hasPendingChange = false;
        private static readonly System.Windows.Threading.DispatcherTimer holdTimer = new System.Windows.Threading.DispatcherTimer();
        private static int animationStep;
        private static bool isAnimating;
        private static bool isAnimationPaused;
        private static double animationX;
        private static double animationY;
        private static double animationScale;
        private static string DataFilePath;
        private static bool isSilent;
        private static System.Windows.Controls.RichTextBox ResultBox;
        private static FocusableItem focusedItem;
        private static string ThumbnailPath = string.Empty;
        private static int thumbnailIndex;
        public static bool CanSkip = false;
        private static ButtonItem ActiveButton;
        private System.Windows.Controls.MenuItem FileMenu;
        private System.Windows.Controls.MenuItem EditMenu;
        private System.Windows.Controls.MenuItem ViewMenu;
        private System.Windows.Controls.MenuItem ToolsMenu;
        private System.Windows.Controls.MenuItem HelpMenu;
        private int Columns;
        private int Rows;
        private bool isProcessing = false;
        private List<string> ProbeNames;
        private List<DrawableElement> ProbeElements;
        private bool IsLookupPending = false;
        public static bool IsDirty = false;
        public static bool CanRetake = false;
        private static bool isClosing = false;
        private static bool SkipPreviewCheck = false;
        private double DragStartX;
        private double DragStartY;
        private static bool IsTranscoding = true;
        private new bool IsInitialized;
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
        internal System.Windows.Controls.ComboBoxItem SelectorItem1;
        internal System.Windows.Controls.ComboBoxItem SelectorItem2;
        internal System.Windows.Controls.ComboBoxItem SelectorItem3;
        internal System.Windows.Controls.Button PlayButton;
        internal System.Windows.Controls.Button PauseButton;
        internal System.Windows.Controls.Button SkipButton;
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
        internal System.Windows.Controls.Button InsertButton;
        internal System.Windows.Controls.Button RemoveItemButton;
        internal System.Windows.Controls.Button DeleteButton;
        internal System.Windows.Controls.Button DuplicateButton;
        internal System.Windows.Controls.Button UngroupButton;
        internal System.Windows.Controls.Button ShareButton;
        internal System.Windows.Controls.Button ConfirmButton2;
        internal System.Windows.Controls.Canvas OptionPanel;
        internal System.Windows.Controls.RadioButton ReplayOption;
        internal System.Windows.Controls.RadioButton ContinueOption;
        internal System.Windows.Controls.CheckBox LockCheck;
        internal System.Windows.Controls.CheckBox HintCheck;
        internal System.Windows.Controls.CheckBox EmailCheck;
        internal System.Windows.Controls.CheckBox PhoneCheck;
        internal System.Windows.Controls.CheckBox LoopCheck;
        internal System.Windows.Controls.Button OptionButton1;
        internal System.Windows.Controls.Button OptionButton2;
        internal System.Windows.Controls.Canvas FirstCanvas;
        internal System.Windows.Controls.Label FirstLabel;
        internal System.Windows.Controls.CheckBox LeftOptionCheck;
        internal System.Windows.Controls.Button ToolButton1;
        internal System.Windows.Controls.Button ToolButton2;
        internal System.Windows.Controls.Button ToolButton3;
        internal System.Windows.Controls.Button ToolButton4;
        internal System.Windows.Controls.Button ToolButton5;
        internal System.Windows.Controls.Button ToolButton6;
        internal System.Windows.Controls.Button ToolButton7;
        internal System.Windows.Controls.Button ToolButton8;
        internal System.Windows.Controls.Button ToolButton9;
        internal System.Windows.Controls.Button ToolButton10;
        internal System.Windows.Controls.Button ToolButton11;
        internal System.Windows.Controls.Button ConfirmButton3;
        internal System.Windows.Controls.Button ApplyButton;
        internal System.Windows.Controls.Button ToolButton12;
        internal System.Windows.Controls.Button ToolButton13;
        internal System.Windows.Controls.Button MoveButton;
        internal System.Windows.Controls.Button ScaleButton;
        internal System.Windows.Controls.Button RotateButton;
        internal System.Windows.Controls.Button ToolButton14;
        internal System.Windows.Controls.Button FlipButton;
        internal System.Windows.Controls.Button ToolButton15;
        internal System.Windows.Controls.Button MirrorButton;
        internal System.Windows.Controls.Button ToolButton16;
        internal System.Windows.Controls.Canvas GridCanvas;
        internal System.Windows.Controls.Label SecondLabel;
        internal System.Windows.Controls.CheckBox RightOptionCheck;
        internal System.Windows.Controls.Button GridButton1;
        internal System.Windows.Controls.Button GridButton2;
        internal System.Windows.Controls.Button GridButton3;
        internal System.Windows.Controls.Button GridButton4;
        internal System.Windows.Controls.Button GridButton5;
        internal System.Windows.Controls.Button GridButton6;
        internal System.Windows.Controls.Button CloseButton;
        internal System.Windows.Controls.Button GridButton7;
        internal System.Windows.Controls.Button GridButton8;
        internal System.Windows.Controls.Button GridButton9;
        internal System.Windows.Controls.Button GridButton10;
        internal System.Windows.Controls.Button GridButton11;
        internal System.Windows.Controls.Button SelectButton;
        internal System.Windows.Controls.Button GridButton12;
        internal System.Windows.Controls.Button FillButton;
        internal System.Windows.Controls.Button StretchButton;
        internal System.Windows.Controls.Button AlignButton;
        internal System.Windows.Controls.Button GroupButton;
        internal System.Windows.Controls.Button GridButton13;
        internal System.Windows.Controls.Button GridButton14;
        internal System.Windows.Controls.Button GridButton15;
        internal System.Windows.Controls.Button OutlineButton;
        internal System.Windows.Controls.Button GridButton16;
        internal System.Windows.Controls.MediaElement BackgroundVideo;
        internal System.Windows.Controls.Canvas BottomPanel;
        internal System.Windows.Controls.Label ThirdLabel;
        internal System.Windows.Controls.Button BottomButton1;
        internal System.Windows.Controls.Button BottomButton2;
        internal System.Windows.Controls.Button BottomButton3;
        internal System.Windows.Controls.Button BottomButton4;
        internal System.Windows.Controls.Button OkButton;
        internal System.Windows.Controls.Label InfoLabel;
        internal System.Windows.Controls.Button InfoButton;
        internal System.Windows.Controls.Button HelpButton;
        internal System.Windows.Controls.Label HelpLabel;
        internal System.Windows.Controls.Button ResetButton;
        internal System.Windows.Controls.Label ResetLabel;
        internal System.Windows.Controls.Button BrowseButton;
        internal System.Windows.Controls.Label BrowseLabel;
        internal System.Windows.Controls.Button ShiftButton;
        internal System.Windows.Controls.Button CopyButton;
        internal System.Windows.Controls.Button PasteButton;
        internal System.Windows.Controls.Label ClipboardLabel;
        internal System.Windows.Controls.CheckBox ShowCheck;
        internal System.Windows.Controls.Label ShuffleLabel;
        internal System.Windows.Controls.CheckBox ShuffleCheck;
        internal System.Windows.Controls.CheckBox AutoCheck;

        private void BtnSlider_Left_Click(object sender, RoutedEventArgs e)
        {
            if (StoredIndex > 0)
            {
                OpenNumberedFile(--StoredIndex); RefreshItems();
            }
        }
        private void BtnSlider_Right_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (StoredIndex < MatchCount)
            {
                OpenNumberedFile(++StoredIndex);
                RefreshItems();
            }
        }
        private void OnRemoveClick(object sender, System.Windows.RoutedEventArgs e)
        {
            int index;
            if (Board.jev && Dialogs2.adc(Category + StringResolver.LookupString(1204576752) + ThemeManager.GetLocalizedString(857)))
            {
                foreach (string file in BoothScreens.GetFilePaths(BoothScreens.bpl, Category + StringResolver.LookupString(1204580737), System.IO.SearchOption.TopDirectoryOnly, 0))
                {
                    System.IO.File.Delete(file);
                }
                ActiveList.Items.RemoveAt(ActiveList.SelectedIndex);
                ResetSelection();
                ResizeLists();
            }
            else
            {
                bool anyMarked = false;
                bool anyUnmarked = false;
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
                for (index = 0; index < Board.jey.Count; index++)
                {
                    if (Board.jey[index] is ButtonItem button)
                    {
                        int id = button.gei;
                        int[] array = fixedIds;
                        foreach (int fixedId in array)
                        {
                            if (id == fixedId)
                            {
                                Board.jey[index].fkt = true;
                                anyMarked = true;
                                break;
                            }
                        }
                        if (!Board.jey[index].fkt)
                        {
                            if (Board.jey[index].fks == CommandId.None)
                            {
                                Board.jey[index].fkt = true;
                                anyMarked = true;
                            }
                            else
                            {
                                anyUnmarked = true;
                            }
                        }
                    }
                    else if (Board.jey[index].fks == CommandId.None || Board.jey[index] is OptionPanel _)
                    {
                        Board.jey[index].fkt = true;
                        anyMarked = true;
                    }
                    else
                    {
                        anyUnmarked = true;
                    }
                }
                if (anyMarked)
                {
                    AdvanceHistory();
                    DisposeItems();
                    BoothScreens.bkg = true;
                    OpenNumberedFile(StoredIndex);
                    SaveAndRelease();
                }
                if (anyUnmarked)
                {
                    this.OpenFile(ThemeManager.GetLocalizedString(858), true);
                }
                UpdateControlVisibility();
            }
        }
        private void OnCloseClick(object sender, System.Windows.RoutedEventArgs e)
        {
            CloseWindow(true);
        }
        private void OnAddPanelClick(object sender, System.Windows.RoutedEventArgs e)
        {
            DisplayTarget.ResetDisplays(false);
            BoothScreens.WaitWithMessagePump();
            BoothScreens.bqw = true;
            if (DisplayTarget.Current.Grouping == 0)
            {
                this.AddPanel(CommandId.None, (Diagram.__n90743fc47bd2acf9b6083d33() - 640) / 2, (Diagram.__nd8366d6e186023f0e056abec() - 480) / 2, 640, 480, false, true);
            }
            else
            {
                this.AddPanel(CommandId.None, (Diagram.__n90743fc47bd2acf9b6083d33() - 480) / 2, (Diagram.__nd8366d6e186023f0e056abec() - 640) / 2, 480, 640, false, true);
            }
            BoothScreens.bqw = false;
            AdvanceHistory();
            NavigateTo(Category);
        }
        private void OnAddCaptionClick(object sender, System.Windows.RoutedEventArgs e)
        {
            string path = BoothScreens.bpy;
            string[] files = BoothScreens.cbs(ref path, BoothScreens.bjc, false);
            if (files != null)
            {
                BoothScreens.bpy = path;
                BoothScreens.bqw = true;
                this.AddCaption(CommandId.None, (Diagram.__n90743fc47bd2acf9b6083d33() - 320) / 2, (Diagram.__nd8366d6e186023f0e056abec() - 240) / 2, 320, 240, files[0], false);
                BoothScreens.bqw = false;
                AdvanceHistory();
                NavigateTo(Category);
            }
        }
        private void OnAddImageClick(object sender, System.Windows.RoutedEventArgs e)
        {
            ImagePickerWindow picker = new ImagePickerWindow(BoothScreens.bpt, true, BoothScreens.bpw, false, true, false, true, false, false, false, true, false, true, 0);
            if (picker.IsReset)
            {
                BoothScreens.bqw = true;
                this.AddLabelText(CommandId.None, string.Empty, (Diagram.__n90743fc47bd2acf9b6083d33() - 300) / 2, (Diagram.__nd8366d6e186023f0e056abec() - 225) / 2, 300, 225, false, 0);
                BoothScreens.bqw = false;
                AdvanceHistory();
                NavigateTo(Category);
            }
            if (picker.IsAccepted)
            {
                BoothScreens.bqw = true;
                BoothScreens.bpw = picker.CurrentPath;
                for (int i = 0; i < picker.SelectedPaths.Count; i++)
                {
                    string imagePath = BoothScreens.ResizeIfNeeded(picker.SelectedPaths[i], false);
                    if (BoothScreens.bkl > 0)
                    {
                        if (BoothScreens.bkl == 1 || !imagePath.Contains(BoothScreens.bpr))
                        {
                            imagePath = BoothScreens.lmb(imagePath);
                        }
                    }
                    BoothScreens.lnh(imagePath);
                    double width = BoothScreens.bjx;
                    double height = BoothScreens.bjy;
                    if (width > Diagram.__n90743fc47bd2acf9b6083d33() || height > Diagram.__nd8366d6e186023f0e056abec())
                    {
                        BoothScreens.cbs(width, height, Diagram.__n90743fc47bd2acf9b6083d33(), Diagram.__nd8366d6e186023f0e056abec(), out width, out height);
                    }
                    this.AddLabelText(CommandId.None, imagePath, (Diagram.__n90743fc47bd2acf9b6083d33() - width) / 2, (Diagram.__nd8366d6e186023f0e056abec() - height) / 2, width, height, false, 0).fip = BoothScreens.bkl;
                }
                if (picker.SelectedPaths.Count == 1)
                {
                    OnActionSelected(0);
                }
                BoothScreens.bqw = false;
                AdvanceHistory();
                NavigateTo(Category);
            }
        }
        private void OnAddStrokeClick(object sender, System.Windows.RoutedEventArgs e)
        {
            BoothScreens.bqw = true;
            this.AddStroke(CommandId.None, -1, false, BoothScreens.biw, (Diagram.__n90743fc47bd2acf9b6083d33() - 500) / 2, (Diagram.__nd8366d6e186023f0e056abec() - 100) / 2, 500, 200, (double)BoothScreens.GetScaledIconSize(), 4, false, MediaKind.Nothing);
            BoothScreens.bqw = false;
            AdvanceHistory();
            NavigateTo(Category);
        }
        private void OnAddArrowClick(object sender, System.Windows.RoutedEventArgs e)
        {
            BoothScreens.bqw = true;
            this.AddArrow(CommandId.None, 5, (Diagram.__n90743fc47bd2acf9b6083d33() - 200) / 2, (Diagram.__nd8366d6e186023f0e056abec() - 200) / 2, 200, 200, 200);
            BoothScreens.bqw = false;
            AdvanceHistory();
            NavigateTo(Category);
        }
        private void OnAddFieldClick(object sender, System.Windows.RoutedEventArgs e)
        {
            if (BoothScreens.cbs(2, true, true))
            {
                BoothScreens.bqw = true;
                ItemEntry entry = (ItemEntry)this.CreateElement(LayoutMode.InputField, false);
                entry.fnb((Diagram.__n90743fc47bd2acf9b6083d33() - 300) / 2, (Diagram.__nd8366d6e186023f0e056abec() - 225) / 2, 300, 225, 1, 0);
                entry.__nff659efcdf3079a89cbd6656(4);
                if (Category == StringResolver.LookupString(1204576325))
                {
                    entry.ayg = false;
                    entry.ayh = true;
                    entry.__ncaca44a98d9767ec0411d19c(false);
                    entry.__na3469fac6fdaadb9b442d2ef(false);
                }
                BoothScreens.bqw = false;
                AdvanceHistory();
                NavigateTo(Category);
            }
        }
        private void OnAddIconFieldClick(object sender, System.Windows.RoutedEventArgs e)
        {
            if (BoothScreens.cbs(2, true, true))
            {
                BoothScreens.bqw = true;
                ItemEntry entry = (ItemEntry)this.CreateElement(LayoutMode.IconField, false);
                entry.__n9effd7ac62987af3ee3be4cd((double)BoothScreens.GetScaledIconSize());
                entry.__neb49aa172805841027d04421(BoothScreens.bzh);
                entry.fnb((Diagram.__n90743fc47bd2acf9b6083d33() - 300) / 2, (Diagram.__nd8366d6e186023f0e056abec() - 225) / 2, 300, 225, 1, 0);
                entry.__nff659efcdf3079a89cbd6656(4);
                if (Category == StringResolver.LookupString(1204576325))
                {
                    entry.ayg = false;
                    entry.ayh = true;
                    entry.__ncaca44a98d9767ec0411d19c(false);
                    entry.__na3469fac6fdaadb9b442d2ef(false);
                }
                BoothScreens.bqw = false;
                AdvanceHistory();
                NavigateTo(Category);
            }
        }
        private void OnAddCustomFieldClick(object sender, System.Windows.RoutedEventArgs e)
        {
            if (BoothScreens.cbs(2, true, true))
            {
                BoothScreens.bqw = true;
                DrawableElement element = this.CreateElement(LayoutMode.CustomField, false);
                element.fnb((Diagram.__n90743fc47bd2acf9b6083d33() - 300) / 2, (Diagram.__nd8366d6e186023f0e056abec() - 225) / 2, 300, 225, 1, 0);
                element.__nff659efcdf3079a89cbd6656(4);
                BoothScreens.bqw = false;
                AdvanceHistory();
                NavigateTo(Category);
            }
        }
        private bool VerifyCheckBox(System.Windows.Controls.CheckBox checkBox, int feature)
        {
            if (checkBox.IsChecked.Value)
            {
                checkBox.IsChecked = new bool?(BoothScreens.cbs(feature, true, true));
            }
            return checkBox.IsChecked.Value;
        }
        private void OnClearCheckClick(object sender, System.Windows.RoutedEventArgs e)
        {
            if (ClearCheck.IsChecked.Value) { SwapOptionPanels(); return; }
            ElementExtensions.Hide(GridCanvas); ElementExtensions.Hide(FirstCanvas);

        }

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

        private void OnMoveUpClick(object sender, System.Windows.RoutedEventArgs e)
        {
            isRefreshing = true;
            int index = ActiveList.SelectedIndex;
            if (index > 0)
            {
                System.Windows.Controls.ListBoxItem movedItem = (System.Windows.Controls.ListBoxItem)ActiveList.SelectedItem;
                ActiveList.Items.RemoveAt(index);
                ListBoxItem item;
                do
                {
                    index--;
                    if (index == 0)
                    {
                        break;
                    }
                    item = (System.Windows.Controls.ListBoxItem)ActiveList.Items[index];
                    if (item.IsEnabled && item.Content.ToString() != StringResolver.LookupString(1204578051))
                    {
                        break;
                    }
                }
                while (ThemeManager.GetDisplayName(item.Content.ToString()) != StringResolver.LookupString(1204578099));
                ActiveList.Items.Insert(index, movedItem);
                ActiveList.SelectedIndex = index;
            }
            isRefreshing = false;
        }
    }
}
