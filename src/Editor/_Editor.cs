using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;

#pragma warning disable 1591

namespace Editor
{
    public sealed class ColorPicker : UserControl, IComponentConnector
    {
        public int SelectedIndex = 0;
        private int layoutMode = 0;
        private readonly List<Canvas> cells = new List<Canvas>();
        internal Canvas SwatchCanvas;
        internal Canvas TopBarCanvas;
        internal Path PrimaryPath;
        internal Rectangle PrimaryRect;
        internal Canvas SideCanvas;
        internal Rectangle SecondaryRect;
        internal Path SecondaryPath;
        internal Rectangle SwatchRect8;
        internal Rectangle SwatchRect9;
        internal Rectangle SwatchRect10;
        internal Rectangle SwatchRect11;
        internal Rectangle SwatchRect12;
        internal Rectangle SwatchRect13;
        internal Rectangle SwatchRect14;
        internal Rectangle SwatchRect15;
        internal Rectangle SliderRect4;
        internal Rectangle SliderRect5;
        internal Rectangle SliderRect6;
        internal Rectangle SliderRect7;
        internal Path IconPathA;
        internal Path IconPathB;
        internal Canvas PreviewCanvas;
        internal Canvas SliderCanvas;
        public ColorPicker()
        {
            InitializeComponent();
            for (int i = 0; i < 16; i++)
            {
                var c = new Canvas
                {
                    Tag = i,
                    Background = new SolidColorBrush(Colors.Transparent),
                    Width = 44,
                    Height = 44,
                };
                c.MouseDown += Cell_MouseDown;
                c.MouseUp += Cell_MouseUp;
                cells.Add(c);
                SwatchCanvas.Children.Add(c);
                switch (i)
                {
                    case 0:
                        MoveIntoCell(TopBarCanvas, c, 2, 0);
                        break;
                    case 1:
                        MoveIntoCell(SideCanvas, c, 2, 0);
                        break;
                    case 2:
                        MoveIntoCell(IconPathB, c, 2, 2);
                        break;
                    case 3:
                        MoveIntoCell(IconPathA, c, 7, 2);
                        break;
                    case 4:
                        MoveIntoCell(SliderRect4, c, 2, (44 - SliderRect4.Height) / 2);
                        break;
                    case 5:
                        MoveIntoCell(SliderRect5, c, 2, (44 - SliderRect5.Height) / 2);
                        break;
                    case 6:
                        MoveIntoCell(SliderRect6, c, 2, (44 - SliderRect6.Height) / 2);
                        break;
                    case 7:
                        MoveIntoCell(SliderRect7, c, 2, (44 - SliderRect7.Height) / 2);
                        break;
                    case 8:
                        MoveIntoCell(SwatchRect8, c, 2, 2);
                        break;
                    case 9:
                        MoveIntoCell(SwatchRect9, c, 2, 2);
                        break;
                    case 10:
                        MoveIntoCell(SwatchRect10, c, 2, 2);
                        break;
                    case 11:
                        MoveIntoCell(SwatchRect11, c, 2, 2);
                        break;
                    case 12:
                        MoveIntoCell(SwatchRect12, c, 2, 2);
                        break;
                    case 13:
                        MoveIntoCell(SwatchRect13, c, 2, 2);
                        break;
                    case 14:
                        MoveIntoCell(SwatchRect14, c, 2, 2);
                        break;
                    case 15:
                        MoveIntoCell(SwatchRect15, c, 2, 2);
                        break;
                }
            }
            SetLayoutMode(0);
            StrokeRecorder.Surface = this;
        }
        private void Cell_MouseUp(object sender, MouseButtonEventArgs e)
        {
            int i = Convert.ToInt32(((Canvas)sender).Tag);
            if (i < 4)
            {
                if (BoothScreens.IsEditingLocked == false)
                {
                    if (i == 2)
                    {
                        StrokeRecorder.Undo();
                    }
                    else if (i == 3)
                    {
                        StrokeRecorder.Pause();
                    }
                    BoothScreens.commandHandler.SetAllItemsState(i);
                }
                ElementExtensions.SetPosition(PreviewCanvas, ElementExtensions.GetLeft(cells[SelectedIndex]), ElementExtensions.GetTop(cells[SelectedIndex]));
            }
            BoothScreens.commandHandler.SetAllItemsState(50);
        }
        private void Cell_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var c = ((Canvas)sender);
            int i = Convert.ToInt32(c.Tag);
            if (i < 2)
            {
                SetSelectedIndex(i);
            }
            else if (i < 4)
            {
                ElementExtensions.SetPosition(PreviewCanvas, ElementExtensions.GetLeft(c), ElementExtensions.GetTop(c));
            }
            else if (i > 3 && i < 8)
            {
                SetSliderIndex(i);
            }
            else
            {
                ApplySwatch(i);
            }
        }
        public int GetSwatchIndex()
        {
            return swatchIndex;
        }
        public void SelectSwatch(int index)
        {
            ApplySwatch(index);
        }
        private int swatchIndex = 8;
        private void ApplySwatch(int index)
        {
            swatchIndex = index;
            switch (index)
            {
                case 8:
                    ApplySelectedColor(((SolidColorBrush)SwatchRect8.Fill).Color);
                    break;
                case 9:
                    ApplySelectedColor(((SolidColorBrush)SwatchRect9.Fill).Color);
                    break;
                case 10:
                    ApplySelectedColor(((SolidColorBrush)SwatchRect10.Fill).Color);
                    break;
                case 11:
                    ApplySelectedColor(((SolidColorBrush)SwatchRect11.Fill).Color);
                    break;
                case 12:
                    ApplySelectedColor(((SolidColorBrush)SwatchRect12.Fill).Color);
                    break;
                case 13:
                    ApplySelectedColor(((SolidColorBrush)SwatchRect13.Fill).Color);
                    break;
                case 14:
                    ApplySelectedColor(((SolidColorBrush)SwatchRect14.Fill).Color);
                    break;
                case 15:
                    ApplySelectedColor(((SolidColorBrush)SwatchRect15.Fill).Color);
                    break;
            }
        }
        public Color SelectedColor = Colors.Black;
        public void SetSelectedIndex(int index)
        {
            SelectedIndex = index;
            ElementExtensions.SetPosition(PreviewCanvas, ElementExtensions.GetLeft(cells[SelectedIndex]), ElementExtensions.GetTop(cells[SelectedIndex]));
        }
        public int SelectedSlider = 5;
        public void SetSliderIndex(int index)
        {
            SelectedSlider = index;
            ElementExtensions.SetPosition(SliderCanvas, ElementExtensions.GetLeft(cells[SelectedSlider]), ElementExtensions.GetTop(cells[SelectedSlider]));
            switch (SelectedSlider)
            {
                case 4:
                    SliderValue = (int)SliderRect4.Height;
                    break;
                case 5:
                    SliderValue = (int)SliderRect5.Height;
                    break;
                case 6:
                    SliderValue = (int)SliderRect6.Height;
                    break;
                case 7:
                    SliderValue = (int)SliderRect7.Height;
                    break;
            }
        }
        public int SliderValue = 2;
        public void ApplyPreviewColor(Color color)
        {
            var q = new SolidColorBrush(color);
            PrimaryPath.Fill = q;
            SecondaryPath.Fill = q;
            IconPathA.Fill = q;
            IconPathB.Fill = q;
            SwatchRect8.Stroke = q;
            SwatchRect9.Stroke = q;
            SwatchRect10.Stroke = q;
            SwatchRect11.Stroke = q;
            SwatchRect12.Stroke = q;
            SwatchRect13.Stroke = q;
            SwatchRect14.Stroke = q;
            SwatchRect15.Stroke = q;
            PreviewCanvas.Background = q;
            SliderCanvas.Background = q;
        }
        private void ApplySelectedColor(Color color)
        {
            SelectedColor = color;
            var brush = new SolidColorBrush(SelectedColor);
            SliderRect4.Fill = brush;
            SliderRect5.Fill = brush;
            SliderRect6.Fill = brush;
            SliderRect7.Fill = brush;
            PrimaryRect.Fill = brush;
            SecondaryRect.Fill = brush;
        }
        private void SetCellsVisible(bool visible, int first, int last)
        {
            for (int i = first; i <= last; i++)
            {
                ElementExtensions.SetVisible(cells[i], visible);
            }
        }
        private bool rowOneVisible = true;
        public bool GetRowOneVisible()
        {
            return rowOneVisible;
        }
        public void SetRowOneVisible(bool visible)
        {
            rowOneVisible = visible;
            SetCellsVisible(rowOneVisible, 0, 1);
            ElementExtensions.SetVisible(PreviewCanvas, visible);
        }
        private bool rowTwoVisible = true;
        public bool GetRowTwoVisible()
        {
            return rowTwoVisible;
        }
        public void SetRowTwoVisible(bool visible)
        {
            rowTwoVisible = visible;
            SetCellsVisible(rowTwoVisible, 2, 2);
        }
        private bool rowThreeVisible = true;
        public bool GetRowThreeVisible()
        {
            return rowThreeVisible;
        }
        public void SetRowThreeVisible(bool visible)
        {
            rowThreeVisible = visible;
            SetCellsVisible(rowThreeVisible, 3, 3);
        }
        private bool sliderVisible = true;
        public bool GetSliderVisible()
        {
            return sliderVisible;
        }
        public void SetSliderVisible(bool visible)
        {
            sliderVisible = visible;
            SetCellsVisible(sliderVisible, 4, 7);
            ElementExtensions.SetVisible(SliderCanvas, visible);
        }
        private bool swatchesVisible = true;
        public bool GetSwatchesVisible()
        {
            return swatchesVisible;
        }
        public void SetSwatchesVisible(bool visible)
        {
            swatchesVisible = visible;
            SetCellsVisible(swatchesVisible, 8, 15);
        }
        public int GetLayoutMode()
        {
            return layoutMode;
        }
        public void SetLayoutMode(int mode)
        {
            layoutMode = mode;
            int columns = 1;
            int rows = 1;
            switch (layoutMode)
            {
                case 0:
                    columns = 16;
                    break;
                case 1:
                    rows = 16;
                    break;
                case 2:
                    columns = 8;
                    rows = 2;
                    break;
                case 3:
                    columns = 2;
                    rows = 8;
                    break;
                case 4:
                    columns = 4;
                    rows = 4;
                    break;
            }
            int i = 0;
            for (int row = 0; row < rows; row++)
            {
                for (int col = 0; col < columns; col++)
                {
                    ElementExtensions.SetPosition(cells[i], col * 44, row * 44);
                    i++;
                }
            }
            Width = columns * 44;
            Height = rows * 44;
            SetSelectedIndex(SelectedIndex);
            SetSliderIndex(SelectedSlider);
        }
        private void SwatchCanvas_MouseUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }
        private void SwatchCanvas_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }
        private bool contentLoaded;
        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (contentLoaded)
            {
                return;
            }
            contentLoaded = true;
            var resourceLocater = new Uri(StringResolver.LookupString(1204583589), UriKind.Relative);
            Application.LoadComponent(this, resourceLocater);
            ComponentLinker.Link(this, ConnectionNames);
        }
        // Connection ids of ColorPicker.xaml (see ComponentLinker).
        private static readonly string[] ConnectionNames = new string[]
        {
            "SwatchCanvas", "TopBarCanvas", "PrimaryPath", "PrimaryRect", "SideCanvas", "SecondaryRect", "SecondaryPath",
            "SwatchRect8", "SwatchRect9", "SwatchRect10", "SwatchRect11", "SwatchRect12", "SwatchRect13", "SwatchRect14",
            "SwatchRect15", "SliderRect4", "SliderRect5", "SliderRect6", "SliderRect7", "IconPathA", "IconPathB",
            "PreviewCanvas", "SliderCanvas"
        };
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    SwatchCanvas = (Canvas)target;
                    SwatchCanvas.MouseUp += SwatchCanvas_MouseUp;
                    SwatchCanvas.MouseDown += SwatchCanvas_MouseDown;
                    break;
                case 2:
                    TopBarCanvas = (Canvas)target;
                    break;
                case 3:
                    PrimaryPath = (Path)target;
                    break;
                case 4:
                    PrimaryRect = (Rectangle)target;
                    break;
                case 5:
                    SideCanvas = (Canvas)target;
                    break;
                case 6:
                    SecondaryRect = (Rectangle)target;
                    break;
                case 7:
                    SecondaryPath = (Path)target;
                    break;
                case 8:
                    SwatchRect8 = (Rectangle)target;
                    break;
                case 9:
                    SwatchRect9 = (Rectangle)target;
                    break;
                case 10:
                    SwatchRect10 = (Rectangle)target;
                    break;
                case 11:
                    SwatchRect11 = (Rectangle)target;
                    break;
                case 12:
                    SwatchRect12 = (Rectangle)target;
                    break;
                case 13:
                    SwatchRect13 = (Rectangle)target;
                    break;
                case 14:
                    SwatchRect14 = (Rectangle)target;
                    break;
                case 15:
                    SwatchRect15 = (Rectangle)target;
                    break;
                case 16:
                    SliderRect4 = (Rectangle)target;
                    break;
                case 17:
                    SliderRect5 = (Rectangle)target;
                    break;
                case 18:
                    SliderRect6 = (Rectangle)target;
                    break;
                case 19:
                    SliderRect7 = (Rectangle)target;
                    break;
                case 20:
                    IconPathA = (Path)target;
                    break;
                case 21:
                    IconPathB = (Path)target;
                    break;
                case 22:
                    PreviewCanvas = (Canvas)target;
                    break;
                case 23:
                    SliderCanvas = (Canvas)target;
                    break;
                default:
                    contentLoaded = true;
                    break;
            }
        }
        void MoveIntoCell(FrameworkElement element, Canvas cell, double left, double top)
        {
            SwatchCanvas.Children.Remove(element);
            cell.Children.Add(element);
            ElementExtensions.SetPosition(element, left, top);
        }
    }
    public sealed class NoteEditor : UserControl, IComponentConnector
    {
        public int EditMode = 0;
        private EventHandler changedHandler;
        public ButtonItem CurrentItem = null;
        public BrowserPanel CurrentSource = null;
        private bool isDirty = false;
        private bool isDragging = false;
        private double currentLeft;
        private double currentTop;
        private double lastMouseX;
        private double lastMouseY;
        private double startWidth;
        private double startHeight;
        private readonly Canvas hostCanvas;
        internal Canvas FrameCanvas;
        internal Label TitleLabel;
        internal TextBox EditorTextBox;
        internal Rectangle ResizeGrip;
        internal TextBlock StatusText;
        internal Button HelpButton;
        internal Button HideButton;
        internal Canvas ToolbarCanvas;
        internal Button OpenFileButton;
        internal Button ImportButton;
        internal Button ApplyButton;
        public NoteEditor(Canvas host)
        {
            InitializeComponent();
            ThemeManager.ApplyWpfThemeTo(this, FrameCanvas);
            if (ThemeManager.IsDarkTheme)
            {
                FrameCanvas.Background = new SolidColorBrush(Color.FromRgb(44, 44, 47));
            }
            hostCanvas = host;
            hostCanvas.Children.Add(this);
            Width = 440;
            Height = 150;
        }
        public void AddChangeHandler(EventHandler handler)
        {
            EventHandler current, previous;
            current = changedHandler;
            do
            {
                previous = current;
                var combined = (EventHandler)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref changedHandler, combined, previous);
            } while (current != previous);
        }
        public void RemoveChangeHandler(EventHandler handler)
        {
            EventHandler current, previous;
            current = changedHandler;
            do
            {
                previous = current;
                var remaining = (EventHandler)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref changedHandler, remaining, previous);
            } while (current != previous);
        }
        public void RaiseChanged()
        {
            if (isDirty)
            {
                changedHandler(this, new EventArgs());
            }
            isDirty = false;
        }
        public string GetText()
        {
            return EditorTextBox.Text;
        }
        public void SetText(string text)
        {
            EditorTextBox.Text = text;
        }
        public void HideEditor()
        {
            if (IsVisible)
            {
                RaiseChanged();
            }
            Visibility = Visibility.Hidden;
        }
        public void ShowTextSource(BrowserPanel source)
        {
            RaiseChanged();
            ElementExtensions.Hide(ApplyButton);
            EditMode = 1;
            CurrentSource = source;
            EditorTextBox.IsEnabled = true;
            StatusText.Text = ThemeManager.GetLocalizedString(7201);
            SetText(source.GetCurrentAddress());
            EditorTextBox.AcceptsReturn = false;
            Visibility = Visibility.Visible;
            EditorTextBox.Focus();
            ElementExtensions.Show(ToolbarCanvas);
            isDirty = false;
            NoteEditor_SizeChanged(null, null);
            ElementVisibility.Refresh(this);
        }
        public void ShowItem(ButtonItem item)
        {
            RaiseChanged();
            EditMode = 0;
            CurrentItem = item;
            EditorTextBox.IsEnabled = true;
            EditorTextBox.AcceptsReturn = true;
            ElementExtensions.Hide(ToolbarCanvas);
            if (CurrentItem.TextIndex > -1)
            {
                string q;
                if (CurrentItem.UsesSecondarySet)
                {
                    q = BoothScreens.TextDefinitions[BoothScreens.FindTextDefinition(CurrentItem.TextIndex + BoothScreens.SecondaryTextOffset)].Description;
                }
                else
                {
                    q = BoothScreens.TextDefinitions[BoothScreens.FindTextDefinition(CurrentItem.TextIndex)].Description;
                }
                StatusText.Text = ThemeManager.GetLocalizedString(7202) + StringResolver.LookupString(1204576752) + q;
            }
            else if (CurrentItem.TextIndex == -1)
            {
                StatusText.Text = ThemeManager.GetLocalizedString(7203);
            }
            else if (CurrentItem.TextIndex == -3)
            {
                StatusText.Text = ThemeManager.GetLocalizedString(7204);
            }
            else if (CurrentItem.TextIndex == -4)
            {
                EditorTextBox.IsEnabled = false;
                StatusText.Text = ThemeManager.GetLocalizedString(7205);
            }
            else if (CurrentItem.TextIndex == -5)
            {
                EditorTextBox.IsEnabled = false;
                StatusText.Text = ThemeManager.GetLocalizedString(7206);
            }
            else if (CurrentItem.TextIndex == -99)
            {
                EditorTextBox.IsEnabled = false;
                StatusText.Text = ThemeManager.GetLocalizedString(7207);
            }
            EditorTextBox.Text = ((DrawableElement)item).GetText();
            Visibility = Visibility.Visible;
            EditorTextBox.Focus();
            isDirty = false;
            NoteEditor_SizeChanged(null, null);
            ElementVisibility.Refresh(this);
        }
        private void HideButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseChanged();
            Visibility = Visibility.Hidden;
        }
        private void EditorTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (EditMode == 1)
            {
                isDirty = true;
                CurrentSource.NavigateTo(GetText());
            }
            else
            {
                if (CurrentItem.TextIndex == -1)
                {
                    CurrentItem.SetText(GetText());
                    isDirty = true;
                }
                else if (CurrentItem.TextIndex == -3)
                {
                    CurrentItem.SetText(GetText());
                    RecordNavigator.CurrentFields[1] = GetText();
                    RecordNavigator.BuildRecord();
                    isDirty = false;
                }
                else if (CurrentItem.TextIndex > -1)
                {
                    int i = CurrentItem.TextIndex;
                    if (CurrentItem.UsesSecondarySet)
                    {
                        i += BoothScreens.SecondaryTextOffset;
                    }
                    if (GetText() == BoothScreens.GetText(i))
                    {
                        BoothScreens.TextOverrides[BoothScreens.FindTextOverride(i)].CustomText = string.Empty;
                    }
                    else
                    {
                        BoothScreens.TextOverrides[BoothScreens.FindTextOverride(i)].CustomText = GetText();
                    }
                    CurrentItem.SetText(string.Empty);
                    isDirty = false;
                }
            }
        }
        private void TitleLabel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ElementVisibility.Show(this);
            Mouse.Capture(TitleLabel);
            currentLeft = ElementExtensions.GetLeft(this);
            currentTop = ElementExtensions.GetTop(this);
            lastMouseX = e.GetPosition(hostCanvas).X;
            lastMouseY = e.GetPosition(hostCanvas).Y;
            isDragging = true;
            e.Handled = true;
        }
        private void TitleLabel_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging)
            {
                double mouseX = e.GetPosition(hostCanvas).X;
                double mouseY = e.GetPosition(hostCanvas).Y;
                currentLeft = currentLeft + (mouseX - lastMouseX);
                currentTop = currentTop + (mouseY - lastMouseY);
                ElementExtensions.SetPosition(this, currentLeft, currentTop);
                lastMouseX = mouseX;
                lastMouseY = mouseY;
                e.Handled = true;
            }
        }
        private void TitleLabel_MouseUp(object sender, MouseButtonEventArgs e)
        {
            isDragging = false;
            Mouse.Capture(null);
            BoothScreens.ActionBarPosition.X = currentLeft;
            BoothScreens.ActionBarPosition.Y = currentTop;
            e.Handled = true;
        }
        private void ResizeGrip_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Mouse.Capture(ResizeGrip);
            startWidth = Width;
            startHeight = Height;
            lastMouseX = e.GetPosition(hostCanvas).X;
            lastMouseY = e.GetPosition(hostCanvas).Y;
            isDragging = true;
            e.Handled = true;
        }
        private void HelpButton_Click(object sender, RoutedEventArgs e)
        {
            BoothScreens.ShowHelpTopic(9008);
        }
        private void EditorTextBox_KeyUp(object sender, KeyEventArgs e)
        {
        }
        private void OpenFileButton_Click(object sender, RoutedEventArgs e)
        {
            var r = BoothScreens.ShowOpenFileDialog(ref BoothScreens.LastFolder, StringResolver.LookupString(1204634691), false);
            if (r != null)
            {
                EditorTextBox.Text = r[0];
            }
        }
        private void ImportButton_Click(object sender, RoutedEventArgs e)
        {
            if (BrowserRuntime.EnsureBrowserFiles(true))
            {
                var r = BoothScreens.ShowOpenFileDialog(ref BoothScreens.LastFolder, StringResolver.LookupString(1204634711), false);
                if (r != null)
                {
                    EditorTextBox.Text = r[0];
                }
            }
        }
        private void FrameCanvas_MouseEnter(object sender, MouseEventArgs e)
        {
            ElementVisibility.Refresh(this);
            e.Handled = true;
        }
        private void FrameCanvas_MouseLeave(object sender, MouseEventArgs e)
        {
            ElementVisibility.ShowIfVisible(this, false);
        }
        private void ResizeGrip_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging)
            {
                double mouseX = e.GetPosition(hostCanvas).X;
                double mouseY = e.GetPosition(hostCanvas).Y;
                double newWidth = startWidth + (mouseX - lastMouseX);
                if (newWidth > 140)
                {
                    Width = newWidth;
                }
                newWidth = startHeight + (mouseY - lastMouseY);
                if (newWidth > 140)
                {
                    Height = startHeight + (mouseY - lastMouseY);
                }
                e.Handled = true;
            }
        }
        private void ResizeGrip_MouseUp(object sender, MouseButtonEventArgs e)
        {
            isDragging = false;
            Mouse.Capture(null);
            e.Handled = true;
        }
        private void NoteEditor_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            FrameCanvas.Width = Width - 2;
            FrameCanvas.Height = Height - 2;
            TitleLabel.Width = Width - 2;
            StatusText.Width = Width - 2;
            EditorTextBox.Width = Width - 2;
            ElementExtensions.SetPosition(HideButton, Width - HideButton.Width - 1, -1);
            ElementExtensions.SetPosition(HelpButton, Width - HideButton.Width * 2 - 1, -1);
            ElementExtensions.SetPosition(ResizeGrip, Width - ResizeGrip.Width - 1, Height - ResizeGrip.Height - 1);
            ElementExtensions.SetPosition(ToolbarCanvas, 1, Height - OpenFileButton.Height - 2);
            if (EditMode == 1)
            {
                EditorTextBox.Height = Height - ElementExtensions.GetTop(EditorTextBox) - 2 - ToolbarCanvas.Height;
            }
            else
            {
                EditorTextBox.Height = Height - ElementExtensions.GetTop(EditorTextBox) - 2;
            }
        }
        private void EditorTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            BoothScreens.IsTextEntryActive = true;
        }
        private void EditorTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            BoothScreens.IsTextEntryActive = false;
        }
        private bool contentLoaded;
        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (contentLoaded)
            {
                return;
            }
            contentLoaded = true;
            var resourceLocater = new Uri(StringResolver.LookupString(1204640676), UriKind.Relative);
            Application.LoadComponent(this, resourceLocater);
            ComponentLinker.Link(this, ConnectionNames);
        }
        // Connection ids of NoteEditor.xaml (see ComponentLinker).
        private static readonly string[] ConnectionNames = new string[]
        {
            null, "FrameCanvas", "TitleLabel", "EditorTextBox", "ResizeGrip", "StatusText", "HelpButton", "HideButton",
            "ToolbarCanvas", "OpenFileButton", "ImportButton", "ApplyButton"
        };
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    ((NoteEditor)target).SizeChanged += NoteEditor_SizeChanged;
                    break;
                case 2:
                    FrameCanvas = (Canvas)target;
                    FrameCanvas.MouseEnter += FrameCanvas_MouseEnter;
                    FrameCanvas.MouseLeave += FrameCanvas_MouseLeave;
                    break;
                case 3:
                    TitleLabel = (Label)target;
                    TitleLabel.MouseDown += TitleLabel_MouseDown;
                    TitleLabel.MouseMove += TitleLabel_MouseMove;
                    TitleLabel.MouseUp += TitleLabel_MouseUp;
                    break;
                case 4:
                    EditorTextBox = (TextBox)target;
                    EditorTextBox.TextChanged += EditorTextBox_TextChanged;
                    EditorTextBox.GotFocus += EditorTextBox_GotFocus;
                    EditorTextBox.LostFocus += EditorTextBox_LostFocus;
                    EditorTextBox.KeyUp += EditorTextBox_KeyUp;
                    break;
                case 5:
                    ResizeGrip = (Rectangle)target;
                    ResizeGrip.MouseDown += ResizeGrip_MouseDown;
                    ResizeGrip.MouseMove += ResizeGrip_MouseMove;
                    ResizeGrip.MouseUp += ResizeGrip_MouseUp;
                    break;
                case 6:
                    StatusText = (TextBlock)target;
                    break;
                case 7:
                    HelpButton = (Button)target;
                    HelpButton.Click += HelpButton_Click;
                    break;
                case 8:
                    HideButton = (Button)target;
                    HideButton.Click += HideButton_Click;
                    break;
                case 9:
                    ToolbarCanvas = (Canvas)target;
                    break;
                case 10:
                    OpenFileButton = (Button)target;
                    OpenFileButton.Click += OpenFileButton_Click;
                    break;
                case 11:
                    ImportButton = (Button)target;
                    ImportButton.Click += ImportButton_Click;
                    break;
                case 12:
                    ApplyButton = (Button)target;
                    break;
                default:
                    contentLoaded = true;
                    break;
            }
        }
    }
}
#pragma warning restore 1591
