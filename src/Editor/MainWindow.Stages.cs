using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using RadioButton = System.Windows.Controls.RadioButton;
using Button = System.Windows.Controls.Button;
using Label = System.Windows.Controls.Label;
using VideoElement = System.Windows.Controls.MediaElement;
using CheckBox = System.Windows.Controls.CheckBox;
using Window = System.Windows.Window;
using Image = System.Windows.Controls.Image;

namespace Editor
{
    public sealed partial class MainWindow : Window, IComponentConnector
    {
        // Connection ids of MainWindow.xaml (see ComponentLinker): id 1 is the window, ids 2..125 its named elements.
        private static readonly string[] ConnectionNames = new string[]
        {
            null, "DragArea", "PageImage", "CanvasScroller", "ContentCanvas", "FramePanel", "FrameLabel", "FirstList",
            "ModeList", "LayerList", "FourthList", "ColumnPanel", "ListSelector", "ItemOne", "ItemTwo", "ItemThree",
            "PlayButton", "PauseButton", "SkipButton", "PageSpinner", "PageLabel", "DragHandle", "ActionButton",
            "PopupCheck", "ClearCheck", "Thumbnail", "CancelButton", "ConfirmButton", "PrevButton", "NextButton",
            "ZoomSlider", "OpacitySlider", "AddItemButton", "RemoveItemButton", "DeleteButton", "DuplicateButton",
            "UngroupButton", "PasteSelectionButton", "ConfirmButton2", "OptionPanel", "ReplayOption", "AltRadio",
            "LockCheck", "HintCheck", "EmailCheck", "PhoneCheck", "LoopCheck", "SaveAsNewButton", "ExportLevelButton",
            "FirstCanvas", "FirstLabel", "LeftOptionCheck", "Button1", "Button3", "Button2", "Button4", "Button5",
            "Button6", "Button7", "Button8", "Button9", "Button10", "Button11", "ConfirmButton3", "ApplyButton",
            "Button14", "Button15", "MoveButton", "ScaleButton", "RotateButton", "Button19", "FlipButton", "Button21",
            "MirrorButton", "Button23", "GridCanvas", "SecondLabel", "RightOptionCheck", "Button48", "Button49",
            "Button24", "Button25", "Button26", "Button27", "CloseButton", "Button29", "Button30", "Button31",
            "Button32", "Button33", "SelectButton", "Button35", "FillButton", "StretchButton", "AlignButton",
            "GroupButton", "Button39", "Button40", "Button41", "OutlineButton", "LastButton", "BackgroundVideo",
            "BottomPanel", "ThirdLabel", "Button44", "Button45", "Button46", "Button47", "OkButton", "Caption1",
            "InfoButton", "HelpButton", "Caption2", "ResetButton", "Caption8", "BrowseButton", "Caption3",
            "LoadDefaultsButton", "CopyButton", "PasteButton", "Caption4", "ShowCheck", "Caption5", "ShuffleCheck",
            "AutoCheck"
        };

        [DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (this.IsInitialized)
            {
                return;
            }
            this.IsInitialized = true;
            Application.LoadComponent(this, new Uri("/RightBooth;component/src/editor/mainwindow.xaml", UriKind.Relative));
            ComponentLinker.Link(this, ConnectionNames);
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode]
        void IComponentConnector.Connect(int x, object y)
        {
            switch (x)
            {
                case 1:
                    ((MainWindow)y).PreviewKeyDown += new KeyEventHandler(this.OnPreviewKeyDown);
                    ((MainWindow)y).PreviewKeyUp += new KeyEventHandler(this.OnSecondKeyDown);
                    ((MainWindow)y).Closing += new CancelEventHandler(this.OnClosing);
                    ((MainWindow)y).Loaded += new RoutedEventHandler(OnWindowLoaded);
                    ((MainWindow)y).StateChanged += new EventHandler(OnStateChanged);
                    ((MainWindow)y).SizeChanged += new SizeChangedEventHandler(this.OnListSizeChanged);
                    return;
                case 2:
                    this.DragArea = (System.Windows.Controls.Canvas)y;
                    return;
                case 3:
                    this.PageImage = (Image)y;
                    return;
                case 4:
                    this.CanvasScroller = (ScrollViewer)y;
                    return;
                case 5:
                    this.ContentCanvas = (System.Windows.Controls.Canvas)y;
                    this.ContentCanvas.MouseWheel += new MouseWheelEventHandler(this.HandleMouseWheel);
                    return;
                case 6:
                    this.FramePanel = (System.Windows.Controls.Canvas)y;
                    this.FramePanel.MouseEnter += new MouseEventHandler(OnFrameEnter);
                    this.FramePanel.MouseLeave += new MouseEventHandler(OnFrameLeave);
                    return;
                case 7:
                    this.FrameLabel = (System.Windows.Controls.Label)y;
                    this.FrameLabel.MouseDown += new MouseButtonEventHandler(OnLabelMouseDown);
                    this.FrameLabel.MouseMove += new MouseEventHandler(this.OnCanvasMouseMove);
                    this.FrameLabel.MouseUp += new MouseButtonEventHandler(OnMouseUpSavePosition);
                    return;
                case 8:
                    this.FirstList = (System.Windows.Controls.ListBox)y;
                    this.FirstList.SelectionChanged += new SelectionChangedEventHandler(this.OnListSelectionChanged);
                    this.FirstList.MouseRightButtonUp += new MouseButtonEventHandler(this.RenameCurrent);
                    return;
                case 9:
                    this.ModeList = (ListBox)y;
                    this.ModeList.SelectionChanged += new SelectionChangedEventHandler(this.OnListSelectionChanged);
                    this.ModeList.MouseRightButtonUp += new MouseButtonEventHandler(this.RenameCurrent);
                    return;
                case 10:
                    this.LayerList = (System.Windows.Controls.ListBox)y;
                    this.LayerList.SelectionChanged += new SelectionChangedEventHandler(this.OnListSelectionChanged);
                    this.LayerList.MouseRightButtonUp += new MouseButtonEventHandler(this.RenameCurrent);
                    return;
                case 11:
                    this.FourthList = (System.Windows.Controls.ListBox)y;
                    this.FourthList.SelectionChanged += new SelectionChangedEventHandler(this.OnListSelectionChanged);
                    this.FourthList.MouseRightButtonUp += new MouseButtonEventHandler(this.RenameCurrent);
                    return;
                case 12:
                    this.ColumnPanel = (System.Windows.Controls.Canvas)y;
                    return;
                case 13:
                    this.ListSelector = (System.Windows.Controls.ComboBox)y;
                    this.ListSelector.SelectionChanged += new SelectionChangedEventHandler(this.OnSelectorChanged);
                    return;
                case 14:
                    this.ItemOne = (System.Windows.Controls.ComboBoxItem)y;
                    return;
                case 15:
                    this.ItemTwo = (System.Windows.Controls.ComboBoxItem)y;
                    return;
                case 16:
                    this.ItemThree = (System.Windows.Controls.ComboBoxItem)y;
                    return;
                case 17:
                    this.PlayButton = (Button)y;
                    this.PlayButton.Click += new RoutedEventHandler(OpenSettings);
                    return;
                case 18:
                    this.PauseButton = (Button)y;
                    this.PauseButton.Click += new RoutedEventHandler(SetEditMode);
                    return;
                case 19:
                    this.SkipButton = (Button)y;
                    this.SkipButton.Click += new RoutedEventHandler(InsertSequence);
                    return;
                case 20:
                    this.PageSpinner = (Xceed.Wpf.Toolkit.DecimalUpDown)y;
                    this.PageSpinner.ValueChanged += new RoutedPropertyChangedEventHandler<object>(this.OnPageChanged);
                    return;
                case 21:
                    this.PageLabel = (System.Windows.Controls.Label)y;
                    return;
                case 22:
                    this.DragHandle = (System.Windows.Controls.Label)y;
                    this.DragHandle.PreviewMouseDown += new MouseButtonEventHandler(OnDragHandleDown);
                    this.DragHandle.PreviewMouseMove += new MouseEventHandler(OnDragMove);
                    this.DragHandle.PreviewMouseUp += new MouseButtonEventHandler(OnDragRelease);
                    return;
                case 23:
                    this.ActionButton = (Button)y;
                    this.ActionButton.Click += new RoutedEventHandler(this.OnCloseClick);
                    return;
                case 24:
                    this.PopupCheck = (System.Windows.Controls.CheckBox)y;
                    this.PopupCheck.Click += new RoutedEventHandler(OnSelectionToggled);
                    return;
                case 25:
                    this.ClearCheck = (System.Windows.Controls.CheckBox)y;
                    this.ClearCheck.Unchecked += new RoutedEventHandler(this.OnEmptyClick);
                    this.ClearCheck.Click += new RoutedEventHandler(this.OnClearCheckClick);
                    return;
                case 26:
                    this.Thumbnail = (Image)y;
                    return;
                case 27:
                    this.CancelButton = (Button)y;
                    this.CancelButton.Click += new RoutedEventHandler(MoveBoardBack);
                    return;
                case 28:
                    this.ConfirmButton = (Button)y;
                    this.ConfirmButton.Click += new RoutedEventHandler(MoveBoardForward);
                    return;
                case 29:
                    this.PrevButton = (Button)y;
                    this.PrevButton.Click += new RoutedEventHandler(this.BtnSlider_Left_Click);
                    return;
                case 30:
                    this.NextButton = (Button)y;
                    this.NextButton.Click += new RoutedEventHandler(this.BtnSlider_Right_Click);
                    return;
                case 31:
                    this.ZoomSlider = (IItemView)y;
                    this.ZoomSlider.ValueChanged += new IItemView.ValueChangedHandler(this.OnZoomChanged);
                    return;
                case 32:
                    this.OpacitySlider = (IItemView)y;
                    this.OpacitySlider.ValueChanged += new IItemView.ValueChangedHandler(this.OnOpacityChanged);
                    return;
                case 33:
                    this.AddItemButton = (Button)y;
                    this.AddItemButton.Click += new RoutedEventHandler(this.OnMoveUpClick);
                    return;
                case 34:
                    this.RemoveItemButton = (Button)y;
                    this.RemoveItemButton.Click += new RoutedEventHandler(ShiftSelectedItem);
                    return;
                case 35:
                    this.DeleteButton = (Button)y;
                    this.DeleteButton.Click += new RoutedEventHandler(this.OnRemoveClick);
                    return;
                case 36:
                    this.DuplicateButton = (Button)y;
                    this.DuplicateButton.Click += new RoutedEventHandler(CutSelection);
                    return;
                case 37:
                    this.UngroupButton = (Button)y;
                    this.UngroupButton.Click += new RoutedEventHandler(CopySelection);
                    return;
                case 38:
                    this.PasteSelectionButton = (Button)y;
                    this.PasteSelectionButton.Click += new RoutedEventHandler(PasteSelection);
                    return;
                case 39:
                    this.ConfirmButton2 = (Button)y;
                    this.ConfirmButton2.Click += new RoutedEventHandler(LoadLevel);
                    return;
                case 40:
                    this.OptionPanel = (System.Windows.Controls.Canvas)y;
                    return;
                case 41:
                    this.ReplayOption = (RadioButton)y;
                    this.ReplayOption.Click += new RoutedEventHandler(this.OnShowAnswerClick);
                    return;
                case 42:
                    this.AltRadio = (RadioButton)y;
                    this.AltRadio.Click += new RoutedEventHandler(this.OnHideAnswerClick);
                    return;
                case 43:
                    this.LockCheck = (System.Windows.Controls.CheckBox)y;
                    this.LockCheck.Click += new RoutedEventHandler(ToggleOverlay);
                    return;
                case 44:
                    this.HintCheck = (System.Windows.Controls.CheckBox)y;
                    this.HintCheck.Checked += new RoutedEventHandler(EnableHints);
                    this.HintCheck.Unchecked += new RoutedEventHandler(ClearHintFlag);
                    return;
                case 45:
                    this.EmailCheck = (System.Windows.Controls.CheckBox)y;
                    return;
                case 46:
                    this.PhoneCheck = (System.Windows.Controls.CheckBox)y;
                    return;
                case 47:
                    this.LoopCheck = (System.Windows.Controls.CheckBox)y;
                    this.LoopCheck.Checked += new RoutedEventHandler(EnablePreview);
                    this.LoopCheck.Unchecked += new RoutedEventHandler(DisablePreview);
                    this.LoopCheck.Click += new RoutedEventHandler(ApplyPreview);
                    return;
                case 48:
                    this.SaveAsNewButton = (Button)y;
                    this.SaveAsNewButton.Click += new RoutedEventHandler(SaveAsNew);
                    return;
                case 49:
                    this.ExportLevelButton = (Button)y;
                    this.ExportLevelButton.Click += new RoutedEventHandler(ExportLevel);
                    return;
                case 50:
                    this.FirstCanvas = (System.Windows.Controls.Canvas)y;
                    this.FirstCanvas.MouseEnter += new MouseEventHandler(OnLeftPanelEnter);
                    this.FirstCanvas.MouseLeave += new MouseEventHandler(OnLeftPanelLeave);
                    return;
                case 51:
                    this.FirstLabel = (System.Windows.Controls.Label)y;
                    this.FirstLabel.MouseDown += new MouseButtonEventHandler(this.OnCanvasPress);
                    this.FirstLabel.MouseMove += new MouseEventHandler(this.OnCanvasMove);
                    this.FirstLabel.MouseUp += new MouseButtonEventHandler(OnFourthRelease);
                    return;
                case 52:
                    this.LeftOptionCheck = (System.Windows.Controls.CheckBox)y;
                    this.LeftOptionCheck.Click += new RoutedEventHandler(OnRightOptionChecked);
                    return;
                case 53:
                    this.Button1 = (Button)y;
                    this.Button1.Click += new RoutedEventHandler(OpenAbout);
                    return;
                case 54:
                    this.Button3 = (Button)y;
                    this.Button3.Click += new RoutedEventHandler(ClearFirstCanvas);
                    return;
                case 55:
                    this.Button2 = (Button)y;
                    this.Button2.Click += new RoutedEventHandler(ResetSelection);
                    return;
                case 56:
                    this.Button4 = (Button)y;
                    this.Button4.Click += new RoutedEventHandler(this.OnAddPanelClick);
                    return;
                case 57:
                    this.Button5 = (Button)y;
                    this.Button5.Click += new RoutedEventHandler(this.OnAddCaptionClick);
                    return;
                case 58:
                    this.Button6 = (Button)y;
                    this.Button6.Click += new RoutedEventHandler(this.OnAddCustomFieldClick);
                    return;
                case 59:
                    this.Button7 = (Button)y;
                    this.Button7.Click += new RoutedEventHandler(this.OnAddImageClick);
                    return;
                case 60:
                    this.Button8 = (Button)y;
                    this.Button8.Click += new RoutedEventHandler(this.OnAddFieldClick);
                    return;
                case 61:
                    this.Button9 = (Button)y;
                    this.Button9.Click += new RoutedEventHandler(this.OnAddStrokeClick);
                    return;
                case 62:
                    this.Button10 = (Button)y;
                    this.Button10.Click += new RoutedEventHandler(this.OnAddIconFieldClick);
                    return;
                case 63:
                    this.Button11 = (Button)y;
                    this.Button11.Click += new RoutedEventHandler(this.OnAddArrowClick);
                    return;
                case 64:
                    this.ConfirmButton3 = (Button)y;
                    this.ConfirmButton3.Click += new RoutedEventHandler(CreateNewLayer);
                    return;
                case 65:
                    this.ApplyButton = (Button)y;
                    this.ApplyButton.Click += new RoutedEventHandler(ApplyFillSettings);
                    return;
                case 66:
                    this.Button14 = (Button)y;
                    this.Button14.Click += new RoutedEventHandler(ShowMediumDialog);
                    return;
                case 67:
                    this.Button15 = (Button)y;
                    this.Button15.Click += new RoutedEventHandler(AddLeftPanel);
                    return;
                case 68:
                    this.MoveButton = (Button)y;
                    this.MoveButton.Click += new RoutedEventHandler(InsertCenterShape);
                    return;
                case 69:
                    this.ScaleButton = (Button)y;
                    this.ScaleButton.Click += new RoutedEventHandler(InsertSmallShape);
                    return;
                case 70:
                    this.RotateButton = (Button)y;
                    this.RotateButton.Click += new RoutedEventHandler(OpenSizedDialog);
                    return;
                case 71:
                    this.Button19 = (Button)y;
                    this.Button19.Click += new RoutedEventHandler(ShowFullDialog);
                    return;
                case 72:
                    this.FlipButton = (Button)y;
                    this.FlipButton.Click += new RoutedEventHandler(ShowPropertiesDialog);
                    return;
                case 73:
                    this.Button21 = (Button)y;
                    this.Button21.Click += new RoutedEventHandler(ShowSmallDialog);
                    return;
                case 74:
                    this.MirrorButton = (Button)y;
                    this.MirrorButton.Click += new RoutedEventHandler(ImportFromFile);
                    return;
                case 75:
                    this.Button23 = (Button)y;
                    this.Button23.Click += new RoutedEventHandler(AddRightPanel);
                    return;
                case 76:
                    this.GridCanvas = (System.Windows.Controls.Canvas)y;
                    this.GridCanvas.MouseEnter += new MouseEventHandler(OnRightPanelEnter);
                    this.GridCanvas.MouseLeave += new MouseEventHandler(OnRightPanelLeave);
                    return;
                case 77:
                    this.SecondLabel = (System.Windows.Controls.Label)y;
                    this.SecondLabel.MouseDown += new MouseButtonEventHandler(this.OnCanvasPress);
                    this.SecondLabel.MouseMove += new MouseEventHandler(this.OnCanvasMove);
                    this.SecondLabel.MouseUp += new MouseButtonEventHandler(OnFourthRelease);
                    return;
                case 78:
                    this.RightOptionCheck = (System.Windows.Controls.CheckBox)y;
                    this.RightOptionCheck.Click += new RoutedEventHandler(OnLeftOptionChecked);
                    return;
                case 79:
                    this.Button48 = (Button)y;
                    this.Button48.Click += new RoutedEventHandler(this.OnAddPanelClick);
                    return;
                case 80:
                    this.Button49 = (Button)y;
                    this.Button49.Click += new RoutedEventHandler(this.OnAddCaptionClick);
                    return;
                case 81:
                    this.Button24 = (Button)y;
                    this.Button24.Click += new RoutedEventHandler(this.OnAddStrokeClick);
                    return;
                case 82:
                    this.Button25 = (Button)y;
                    this.Button25.Click += new RoutedEventHandler(this.OnAddFieldClick);
                    return;
                case 83:
                    this.Button26 = (Button)y;
                    this.Button26.Click += new RoutedEventHandler(this.OnAddArrowClick);
                    return;
                case 84:
                    this.Button27 = (Button)y;
                    this.Button27.Click += new RoutedEventHandler(this.OnAddIconFieldClick);
                    return;
                case 85:
                    this.CloseButton = (Button)y;
                    this.CloseButton.Click += new RoutedEventHandler(CreateNewLayer);
                    return;
                case 86:
                    this.Button29 = (Button)y;
                    this.Button29.Click += new RoutedEventHandler(ResetSelection);
                    return;
                case 87:
                    this.Button30 = (Button)y;
                    this.Button30.Click += new RoutedEventHandler(this.OnAddCustomFieldClick);
                    return;
                case 88:
                    this.Button31 = (Button)y;
                    this.Button31.Click += new RoutedEventHandler(ClearSecondCanvas);
                    return;
                case 89:
                    this.Button32 = (Button)y;
                    this.Button32.Click += new RoutedEventHandler(OpenAbout);
                    return;
                case 90:
                    this.Button33 = (Button)y;
                    this.Button33.Click += new RoutedEventHandler(this.OnAddImageClick);
                    return;
                case 91:
                    this.SelectButton = (Button)y;
                    this.SelectButton.Click += new RoutedEventHandler(ApplyFillSettings);
                    return;
                case 92:
                    this.Button35 = (Button)y;
                    this.Button35.Click += new RoutedEventHandler(ShowMediumDialog);
                    return;
                case 93:
                    this.FillButton = (Button)y;
                    this.FillButton.Click += new RoutedEventHandler(OpenSizedDialog);
                    return;
                case 94:
                    this.StretchButton = (Button)y;
                    this.StretchButton.Click += new RoutedEventHandler(InsertCenterShape);
                    return;
                case 95:
                    this.AlignButton = (Button)y;
                    this.AlignButton.Click += new RoutedEventHandler(InsertSmallShape);
                    return;
                case 96:
                    this.GroupButton = (Button)y;
                    this.GroupButton.Click += new RoutedEventHandler(ShowPropertiesDialog);
                    return;
                case 97:
                    this.Button39 = (Button)y;
                    this.Button39.Click += new RoutedEventHandler(ShowFullDialog);
                    return;
                case 98:
                    this.Button40 = (Button)y;
                    this.Button40.Click += new RoutedEventHandler(AddLeftPanel);
                    return;
                case 99:
                    this.Button41 = (Button)y;
                    this.Button41.Click += new RoutedEventHandler(ShowSmallDialog);
                    return;
                case 100:
                    this.OutlineButton = (Button)y;
                    this.OutlineButton.Click += new RoutedEventHandler(ImportFromFile);
                    return;
                case 101:
                    this.LastButton = (Button)y;
                    this.LastButton.Click += new RoutedEventHandler(AddRightPanel);
                    return;
                case 102:
                    this.BackgroundVideo = (VideoElement)y;
                    return;
                case 103:
                    this.BottomPanel = (System.Windows.Controls.Canvas)y;
                    this.BottomPanel.MouseEnter += new MouseEventHandler(OnBottomPanelEnter);
                    this.BottomPanel.MouseLeave += new MouseEventHandler(OnBottomPanelLeave);
                    return;
                case 104:
                    this.ThirdLabel = (System.Windows.Controls.Label)y;
                    this.ThirdLabel.MouseDown += new MouseButtonEventHandler(this.OnSecondPress);
                    this.ThirdLabel.MouseMove += new MouseEventHandler(this.OnSecondMove);
                    this.ThirdLabel.MouseUp += new MouseButtonEventHandler(OnThirdRelease);
                    return;
                case 105:
                    this.Button44 = (Button)y;
                    this.Button44.Click += new RoutedEventHandler(ClearOverlay);
                    return;
                case 106:
                    this.Button45 = (Button)y;
                    this.Button45.Click += new RoutedEventHandler(OpenHelpPage);
                    return;
                case 107:
                    this.Button46 = (Button)y;
                    this.Button46.Click += new RoutedEventHandler(ApplyDefaultLayout);
                    return;
                case 108:
                    this.Button47 = (Button)y;
                    this.Button47.Click += new RoutedEventHandler(SetPanelTwoOff);
                    return;
                case 109:
                    this.OkButton = (Button)y;
                    this.OkButton.Click += new RoutedEventHandler(SetPanelFourOff);
                    return;
                case 110:
                    this.Caption1 = (Label)y;
                    return;
                case 111:
                    this.InfoButton = (Button)y;
                    this.InfoButton.Click += new RoutedEventHandler(SetPanelTwoOn);
                    return;
                case 112:
                    this.HelpButton = (Button)y;
                    this.HelpButton.Click += new RoutedEventHandler(SetPanelFourOn);
                    return;
                case 113:
                    this.Caption2 = (Label)y;
                    return;
                case 114:
                    this.ResetButton = (Button)y;
                    this.ResetButton.Click += new RoutedEventHandler(SetPanelThreeOff);
                    return;
                case 115:
                    this.Caption8 = (Label)y;
                    return;
                case 116:
                    this.BrowseButton = (Button)y;
                    this.BrowseButton.Click += new RoutedEventHandler(SetPanelThreeOn);
                    return;
                case 117:
                    this.Caption3 = (Label)y;
                    return;
                case 118:
                    this.LoadDefaultsButton = (Button)y;
                    this.LoadDefaultsButton.Click += new RoutedEventHandler(LoadDefaults);
                    return;
                case 119:
                    this.CopyButton = (Button)y;
                    this.CopyButton.Click += new RoutedEventHandler(SetPanelFiveOff);
                    return;
                case 120:
                    this.PasteButton = (Button)y;
                    this.PasteButton.Click += new RoutedEventHandler(SetPanelFiveOn);
                    return;
                case 121:
                    this.Caption4 = (Label)y;
                    return;
                case 122:
                    this.ShowCheck = (CheckBox)y;
                    this.ShowCheck.Checked += new RoutedEventHandler(EnableGrid);
                    this.ShowCheck.Unchecked += new RoutedEventHandler(DisableGrid);
                    return;
                case 123:
                    this.Caption5 = (Label)y;
                    return;
                case 124:
                    this.ShuffleCheck = (CheckBox)y;
                    this.ShuffleCheck.Unchecked += new RoutedEventHandler(DisableSnap);
                    this.ShuffleCheck.Checked += new RoutedEventHandler(EnableSnap);
                    return;
                case 125:
                    this.AutoCheck = (CheckBox)y;
                    this.AutoCheck.Unchecked += new RoutedEventHandler(DisableLabels);
                    this.AutoCheck.Checked += new RoutedEventHandler(EnableLabels);
                    return;
                default:
                    this.IsInitialized = true;
                    return;
            }
        }

        private void RefreshDisplay()
        {
            this.SaveCapture(true, false);
        }

        private static void AdvanceState(int x, ref MainWindow.PendingItem2 y)
        {
            switch (x)
            {
                case 0:
                    if (y.Item != CommandId.Title)
                    {
                        return;
                    }
                    y.Index = 12;
                    return;
                case 1:
                    if (y.Item != CommandId.Title)
                    {
                        if (y.Item != CommandId.RecordVideo)
                        {
                            return;
                        }
                        y.Index = ((BoothScreens.ScreenLayoutMode == 1) ? 33 : 34);
                        return;
                    }
                    else
                    {
                        y.Index = ((BoothScreens.ScreenLayoutMode == 1) ? 18 : 24);
                        return;
                    }
                case 2:
                    if (y.Item != CommandId.Title)
                    {
                        return;
                    }
                    y.Index = 30;
                    return;
                case 3:
                    if (y.Item != CommandId.Title)
                    {
                        return;
                    }
                    y.Index = 36;
                    return;
                default:
                    return;
            }
        }

        private void RefreshSelection()
        {
            this.SaveCapture(true, false);
        }

        private System.Windows.Controls.MenuItem AddMenuItem(ContextMenu x, int y, int @as)
        {
            System.Windows.Controls.MenuItem menuItem = this.CreateMenuItem(y, @as);
            x.Items.Add(menuItem);
            return menuItem;
        }

        private System.Windows.Controls.MenuItem AddMenuItem(System.Windows.Controls.MenuItem x, int y, int @as)
        {
            System.Windows.Controls.MenuItem menuItem = this.CreateMenuItem(y, @as);
            x.Items.Add(menuItem);
            return menuItem;
        }

        private System.Windows.Controls.MenuItem CreateMenuItem(int x, int y)
        {
            System.Windows.Controls.MenuItem menuItem = new System.Windows.Controls.MenuItem
            {
                Tag = x,
                Header = ThemeManager.GetLocalizedString(y)
            };
            menuItem.Click += new RoutedEventHandler(OnMenuItemClick);
            return menuItem;
        }

        private void ProcessStageTwo()
        {
            if (Diagram.GetViewState() == ViewState.Waiting)
            {
                this.ResumeKeyedDrag();
                if (!PendingRedo)
                {
                    HoveredItem = MediaKind.Next;
                    this.HandleCommand(false);
                }
            }
        }

        private void ProcessStageSix()
        {
            if (Diagram.GetViewState() == ViewState.Finished)
            {
                this.ResumeKeyedDrag();
                if (!PendingRedo)
                {
                    OnAdvanceTick(null, null);
                }
            }
        }

        private void ProcessStageFour()
        {
            if (Diagram.GetViewState() == ViewState.Reviewing)
            {
                this.ResumeKeyedDrag();
                if (!PendingRedo)
                {
                    OnAdvanceTick(null, null);
                }
            }
        }

        private static void CollectReferencedFiles(DrawableElement x, ref MainWindow.ExtractState y)
        {
            if (x is BannerItem)
            {
                if (x.SourceType == 0)
                {
                    MainWindow.TryResolveFile(ref x.ImageFile, ref y);
                }
            }
            else if (x is ImageViewer)
            {
                MainWindow.TryResolveFile(ref x.ImageFile, ref y);
            }
            else if (x is MediaPreviewControl)
            {
                if (x.SourceType == 0)
                {
                    MainWindow.TryResolveFile(ref x.MediaFile, ref y);
                }
            }
            else
            {
                BrowserPanel browser = x as BrowserPanel;
                if (browser != null)
                {
                    MainWindow.TryResolveFile(ref browser.currentAddress, ref y);
                }
            }
            if (x.GetMediaEnabled())
            {
                MainWindow.TryResolveFile(ref x.SoundFile, ref y);
            }
            if (x.GetBackgroundType() == 2)
            {
                MainWindow.TryResolveFile(ref x.BackgroundFile, ref y);
            }
            else if (x.GetBackgroundType() == 3)
            {
                MainWindow.TryResolveFile(ref x.MediaFile, ref y);
            }
            if (x.GetOverlayKind() == 2)
            {
                MainWindow.TryResolveFile(ref x.OverlayFile, ref y);
            }
        }

        private static bool TryResolveFile(ref string x, ref MainWindow.ExtractState y)
        {
            bool result;
            if (x == string.Empty)
            {
                result = false;
            }
            else
            {
                string text = x.ToLower();
                if (!text.Contains(y.Parts[0]))
                {
                    string fileName = Path.GetFileName(text).ToLower();
                    foreach (string known in y.Names)
                    {
                        if (Path.GetFileName(known) == fileName)
                        {
                            text = BoothScreens.EnsureTrailingSlash(Path.GetDirectoryName(known)) + fileName;
                            break;
                        }
                    }
                }
                if (System.IO.File.Exists(text))
                {
                    x = text;
                    result = true;
                }
                else
                {
                    if (!y.Values.Contains(x))
                    {
                        y.Values.Add(x);
                    }
                    result = false;
                }
            }
            return result;
        }

        private void CollectPackageFiles(ref MainWindow.ExtractState2 x)
        {
            x.Archive.AddFile(BoothScreens.EventFile, StringResolver.LookupString(1204564239));
            x.EntryNames.Add(BoothScreens.EventFile.ToLower());
            for (int num = 0; num < BoothScreens.FileListCount; num++)
            {
                if (BoothScreens.FileList[num].ToLower().Contains(StringResolver.LookupString(1204581781)))
                {
                    this.AddFileToPackage(BoothScreens.FileList[num], 0, ref x);
                }
            }
            if (BoothScreens.FirstSourceMode == 3)
            {
                this.AddFileToPackage(BoothScreens.FirstSourceFile, 1, ref x);
            }
            if (BoothScreens.SecondSourceMode == 3)
            {
                this.AddFileToPackage(BoothScreens.SecondSourceFile, 1, ref x);
            }
            if (BoothScreens.ThirdSourceMode == 3)
            {
                this.AddFileToPackage(BoothScreens.ThirdSourceFile, 1, ref x);
            }
            BoothScreens.ShowProgressText(string.Empty, true);
            this.SetStatusText(ref x);
            for (int listIndex = 0; listIndex < ActiveList.Items.Count; listIndex++)
            {
                string text = ThemeManager.GetDisplayName(((System.Windows.Controls.ListBoxItem)ActiveList.Items[listIndex]).Content.ToString());
                if (text != StringResolver.LookupString(1204578051))
                {
                    if (text == StringResolver.LookupString(1204576433) || text == StringResolver.LookupString(1204576384))
                    {
                        for (int recordIndex = 0; recordIndex < RecordNavigator.Records.Count; recordIndex++)
                        {
                            RecordNavigator.CurrentIndex = recordIndex;
                            RecordNavigator.LoadCurrent();
                            this.NavigateTo(text);
                        }
                    }
                    else
                    {
                        this.NavigateTo(text);
                    }
                    this.CollectNodeFiles(Diagram, ref x);
                    for (int elementIndex = 0; elementIndex < ItemCount; elementIndex++)
                    {
                        this.CollectNodeFiles(Elements[elementIndex], ref x);
                        Command command = Elements[elementIndex] as Command;
                        if (command != null)
                        {
                            for (int i = 0; i < command.Items.Count; i++)
                            {
                                this.TryAddPackageFile(command.Items[i], ref x);
                                if (System.IO.File.Exists(command.Items[i] + StringResolver.LookupString(1204581075)))
                                {
                                    this.TryAddPackageFile(command.Items[i] + StringResolver.LookupString(1204581075), ref x);
                                }
                                if (System.IO.File.Exists(command.Items[i] + StringResolver.LookupString(1204581587)))
                                {
                                    this.TryAddPackageFile(command.Items[i] + StringResolver.LookupString(1204581587), ref x);
                                }
                            }
                        }
                        else
                        {
                            ItemEntry entry = Elements[elementIndex] as ItemEntry;
                            if (entry != null && !(entry is Arrow2) && entry.EntryType == 1)
                            {
                                for (int j = 0; j < entry.Options.Count; j++)
                                {
                                    this.TryAddPackageFile(entry.Options[j], ref x);
                                }
                                for (int k = 0; k < entry.Answers.Count; k++)
                                {
                                    this.TryAddPackageFile(entry.Answers[k], ref x);
                                }
                            }
                        }
                        if (Elements[elementIndex].Kind == MediaKind.PlayEvent)
                        {
                            this.AddFileToPackage(Elements[elementIndex].Target, 2, ref x);
                        }
                        else if (Elements[elementIndex].Kind == MediaKind.RunProgram || Elements[elementIndex].Kind == MediaKind.RunProgramMax || Elements[elementIndex].Kind == MediaKind.RunProgramHidden)
                        {
                            this.AddLogEntry(Elements[elementIndex].Target, 3, ref x);
                        }
                        this.SetStatusText(ref x);
                    }
                    AdvanceHistory();
                    ProgressSplash.ProgressValue = (listIndex + 1) * 100 / ActiveList.Items.Count;
                }
                if (ProgressSplash.wasCancelled)
                {
                    return;
                }
            }
            for (int l = 0; l < RecordNavigator.Records.Count; l++)
            {
                string[] array = RecordNavigator.Records[l].Split(new char[]
                {
                    'ÿ'
                });
                for (int m = 0; m < array.Length; m++)
                {
                    this.TryAddPackageFile(array[m], ref x);
                }
            }
            this.TryAddPackageFile(BoothScreens.ExtraFile, ref x);
        }

        private void CollectNodeFiles(DrawableElement x, ref MainWindow.ExtractState2 y)
        {
            if (x is BannerItem)
            {
                if (x.SourceType == 0)
                {
                    this.TryAddPackageFile(x.ImageFile, ref y);
                }
            }
            else if (x is MediaPreviewControl)
            {
                if (x.SourceType == 0)
                {
                    this.TryAddPackageFile(x.MediaFile, ref y);
                }
            }
            else
            {
                BrowserPanel browser = x as BrowserPanel;
                if (browser != null)
                {
                    this.TryAddPackageFile(browser.GetCurrentAddress(), ref y);
                }
                else if (x is ImageViewer)
                {
                    this.TryAddPackageFile(x.ImageFile, ref y);
                }
            }
            if (x.GetMediaEnabled())
            {
                this.TryAddPackageFile(x.SoundFile, ref y);
            }
            if (x.GetBackgroundType() == 2)
            {
                this.TryAddPackageFile(x.BackgroundFile, ref y);
            }
            else if (x.GetBackgroundType() == 3)
            {
                this.TryAddPackageFile(x.MediaFile, ref y);
            }
            if (x.GetOverlayKind() == 2)
            {
                this.TryAddPackageFile(x.OverlayFile, ref y);
            }
        }

        private void SetStatusText(ref MainWindow.ExtractState2 x)
        {
            ProgressSplash.StatusText = ThemeManager.GetLocalizedString(75) + Path.GetFileNameWithoutExtension(BoothScreens.EventFile) + StringResolver.LookupString(1204579411) + ThemeManager.GetLocalizedString(93) + (x.FileCount + 1).ToString() + StringResolver.LookupString(1204581415) + x.Found.Count.ToString() + StringResolver.LookupString(1204581424) + Path.GetFileNameWithoutExtension(BoothScreens.EventFile);
        }

        private void AddLogEntry(string x, int y, ref MainWindow.ExtractState2 @as)
        {
            if (!@as.Missing.Contains(x))
            {
                @as.Missing.Add(x);
                string category = string.Empty;
                switch (y)
                {
                    case 0:
                        category = ThemeManager.GetLocalizedString(3028);
                        break;
                    case 1:
                        category = ThemeManager.GetLocalizedString(6000);
                        break;
                    case 2:
                        category = ThemeManager.GetLocalizedString(3058);
                        break;
                    case 3:
                        category = ThemeManager.GetLocalizedString(3066);
                        break;
                }
                category = category + StringResolver.LookupString(1204581435) + BoothScreens.EventFile;
                @as.Missing.Add(category);
                @as.Missing.Add(string.Empty);
            }
        }

        private void AddFileToPackage(string x, int y, ref MainWindow.ExtractState2 @as)
        {
            x = x.ToLower();
            if (!System.IO.File.Exists(x))
            {
                this.AddLogEntry(x, y, ref @as);
                x = @as.TargetPath + Path.GetFileName(x);
            }
            string fileName = Path.GetFileName(x);
            foreach (string text in @as.Found)
            {
                if (fileName == Path.GetFileName(text))
                {
                    if (!@as.Skipped.Contains(x) && text != x)
                    {
                        @as.Skipped.Add(text);
                        @as.Skipped.Add(x);
                        @as.Skipped.Add(string.Empty);
                    }
                    return;
                }
            }
            if (System.IO.File.Exists(x))
            {
                @as.Found.Add(x);
                return;
            }
            this.AddLogEntry(x, y, ref @as);
        }

        private void TryAddPackageFile(string x, ref MainWindow.ExtractState2 y)
        {
            if (x != string.Empty)
            {
                string text = x.ToLower();
                try
                {
                    if (!text.Contains(y.Prefix))
                    {
                        if (System.IO.File.Exists(x))
                        {
                            if (text.Contains(y.Suffix))
                            {
                                if (!y.EntryNames.Contains(text))
                                {
                                    string directoryName = Path.GetDirectoryName(text);
                                    directoryName = directoryName.Replace(y.Suffix, string.Empty);
                                    y.Archive.AddFile(x, directoryName);
                                    y.EntryNames.Add(text);
                                }
                            }
                            else if (!y.EntryNames.Contains(y.Destination + StringResolver.LookupString(1204564239) + Path.GetFileName(text)))
                            {
                                y.Archive.AddFile(x, y.Destination);
                                y.EntryNames.Add(y.Destination + StringResolver.LookupString(1204564239) + Path.GetFileName(text));
                            }
                        }
                        else
                        {
                            this.AddLogEntry(x, 3, ref y);
                        }
                    }
                }
                catch
                {
                }
            }
        }
    }
}
