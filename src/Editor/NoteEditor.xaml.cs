using System;
using System.CodeDom.Compiler;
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
