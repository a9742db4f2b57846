using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Editor
{
    // The designer's editor of a screen element's items (MainWindow.7): the items are the lines of the text. For the
    // input and output fields (EditorKind TextInput, TextInputList, TextOutput) it also edits the prompt, the maximum
    // length and the multiline / required / numbers-only checks; for the code elements (TakePic, RecVid, PrintPic,
    // Letter, CountDown) their option number. The caller runs ShowDialog and reads IsAccepted and the Result fields.
    public sealed class ItemEditorWindow : Window
    {
        public bool IsAccepted;

        public string ResultText = string.Empty;

        public List<string> ResultItems = new List<string>();

        public int ResultOption;

        public int ResultMaxLength;

        public string ResultPrompt = string.Empty;

        public bool ResultMultiline;

        public bool ResultRequired;

        public bool ResultNumeric;

        private readonly EditorKind kind;

        private readonly TextBox itemsBox = new TextBox();

        private readonly TextBox promptBox = new TextBox();

        private readonly TextBox lengthBox = new TextBox();

        private readonly TextBox optionBox = new TextBox();

        private readonly CheckBox multilineCheck = new CheckBox();

        private readonly CheckBox requiredCheck = new CheckBox();

        private readonly CheckBox numericCheck = new CheckBox();

        // sizeRatio: the window's width and height as a part of the screen's work area.
        public ItemEditorWindow(string title, EditorKind kind, int maxLength, string prompt, string text, int option, bool multiline, double sizeRatio, bool required, bool numeric)
        {
            this.kind = kind;
            Title = title;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            ShowInTaskbar = false;
            ResizeMode = ResizeMode.CanResizeWithGrip;
            Width = Math.Max(400, SystemParameters.WorkArea.Width * sizeRatio);
            Height = Math.Max(300, SystemParameters.WorkArea.Height * sizeRatio);

            DockPanel root = new DockPanel { Margin = new Thickness(8), LastChildFill = true };

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 8, 0, 0) };
            Button okButton = new Button { Content = "OK", Width = 90, Height = 26, IsDefault = true };
            Button cancelButton = new Button { Content = ThemeManager.GetLocalizedString(203), Width = 90, Height = 26, IsCancel = true, Margin = new Thickness(8, 0, 0, 0) };
            okButton.Click += OnOkClick;
            buttons.Children.Add(okButton);
            buttons.Children.Add(cancelButton);
            DockPanel.SetDock(buttons, Dock.Bottom);
            root.Children.Add(buttons);

            StackPanel options = new StackPanel { Margin = new Thickness(0, 0, 0, 8) };
            if (IsField())
            {
                promptBox.Text = prompt;
                lengthBox.Text = maxLength.ToString();
                lengthBox.Width = 80;
                lengthBox.HorizontalAlignment = HorizontalAlignment.Left;
                multilineCheck.Content = "Several lines";
                multilineCheck.IsChecked = multiline;
                requiredCheck.Content = "Required";
                requiredCheck.IsChecked = required;
                numericCheck.Content = "Numbers only";
                numericCheck.IsChecked = numeric;
                options.Children.Add(new Label { Content = "Prompt" });
                options.Children.Add(promptBox);
                options.Children.Add(new Label { Content = "Maximum length (0 = no limit)" });
                options.Children.Add(lengthBox);
                options.Children.Add(multilineCheck);
                options.Children.Add(requiredCheck);
                options.Children.Add(numericCheck);
            }
            else if (kind != EditorKind.None)
            {
                optionBox.Text = option.ToString();
                optionBox.Width = 80;
                optionBox.HorizontalAlignment = HorizontalAlignment.Left;
                options.Children.Add(new Label { Content = "Option" });
                options.Children.Add(optionBox);
            }
            options.Children.Add(new Label { Content = "Items (one a line)" });
            DockPanel.SetDock(options, Dock.Top);
            root.Children.Add(options);

            itemsBox.Text = text;
            itemsBox.AcceptsReturn = true;
            itemsBox.TextWrapping = TextWrapping.NoWrap;
            itemsBox.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            itemsBox.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            itemsBox.GotFocus += delegate { BoothScreens.IsTextEntryActive = true; };
            itemsBox.LostFocus += delegate { BoothScreens.IsTextEntryActive = false; };
            root.Children.Add(itemsBox);

            Content = root;
            ThemeManager.ApplyWpfThemeTo(this, root);
            Loaded += delegate { itemsBox.Focus(); };
        }

        private bool IsField()
        {
            return kind == EditorKind.TextInput || kind == EditorKind.TextInputList || kind == EditorKind.TextOutput;
        }

        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            ResultText = itemsBox.Text;
            ResultItems = new List<string>();
            foreach (string line in itemsBox.Text.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None))
            {
                if (line.Trim() != string.Empty)
                {
                    ResultItems.Add(line.Trim());
                }
            }
            int number;
            ResultOption = int.TryParse(optionBox.Text, out number) ? number : 0;
            ResultMaxLength = int.TryParse(lengthBox.Text, out number) && number > 0 ? number : 0;
            ResultPrompt = promptBox.Text;
            ResultMultiline = multilineCheck.IsChecked == true;
            ResultRequired = requiredCheck.IsChecked == true;
            ResultNumeric = numericCheck.IsChecked == true;
            IsAccepted = true;
            Close();
        }
    }
}
