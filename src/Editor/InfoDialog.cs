using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace Editor
{
    // The event player's reprint dialog (MediaKind.Reprint_Photos, MainWindow.3): the operator picks one of the
    // pictures saved in the output folder, newest first, sets the number of copies and prints it again.
    public sealed class InfoDialog : Window
    {
        private readonly ListBox fileList = new ListBox();

        private readonly Image preview = new Image();

        private readonly Label copiesLabel = new Label();

        private readonly List<string> files = new List<string>();

        private int copies;

        public InfoDialog(int startCopies)
        {
            copies = Math.Max(1, startCopies);
            Title = "Reprint";
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            Topmost = true;
            Width = 820;
            Height = 520;

            Canvas root = new Canvas();
            fileList.Width = 300;
            fileList.Height = 420;
            Canvas.SetLeft(fileList, 10);
            Canvas.SetTop(fileList, 10);
            fileList.SelectionChanged += OnFileSelected;
            root.Children.Add(fileList);

            preview.Width = 480;
            preview.Height = 360;
            preview.Stretch = System.Windows.Media.Stretch.Uniform;
            Canvas.SetLeft(preview, 320);
            Canvas.SetTop(preview, 10);
            root.Children.Add(preview);

            Button lessButton = MakeButton(root, "-", 320, 390, 40);
            lessButton.Click += delegate { SetCopies(copies - 1); };
            copiesLabel.Width = 60;
            copiesLabel.HorizontalContentAlignment = HorizontalAlignment.Center;
            Canvas.SetLeft(copiesLabel, 364);
            Canvas.SetTop(copiesLabel, 388);
            root.Children.Add(copiesLabel);
            Button moreButton = MakeButton(root, "+", 428, 390, 40);
            moreButton.Click += delegate { SetCopies(copies + 1); };
            Button printButton = MakeButton(root, "Print", 600, 440, 95);
            printButton.Click += OnPrintClick;
            Button closeButton = MakeButton(root, "Close", 705, 440, 95);
            closeButton.IsCancel = true;
            closeButton.Click += delegate { Close(); };

            Content = root;
            ThemeManager.ApplyWpfThemeTo(this, root);
            SetCopies(copies);
            LoadFiles();
        }

        private static Button MakeButton(Canvas root, string text, double left, double top, double width)
        {
            Button button = new Button { Content = text, Width = width, Height = 30 };
            Canvas.SetLeft(button, left);
            Canvas.SetTop(button, top);
            root.Children.Add(button);
            return button;
        }

        private void SetCopies(int value)
        {
            int most = BoothScreens.MaxCopies >= 1 ? (int)BoothScreens.MaxCopies : 1;
            copies = Math.Min(Math.Max(value, 1), Math.Max(most, 1));
            copiesLabel.Content = copies.ToString();
        }

        private void LoadFiles()
        {
            // the photos of the output folder, newest first
            string[] paths = BoothScreens.GetFilePaths(BoothScreens.GetOutputFolder(), StringResolver.LookupString(1204580402), SearchOption.TopDirectoryOnly, 1);
            for (int i = paths.Length - 1; i >= 0; i--)
            {
                files.Add(paths[i]);
                fileList.Items.Add(Path.GetFileName(paths[i]));
            }
            if (files.Count > 0)
            {
                fileList.SelectedIndex = 0;
            }
        }

        private void OnFileSelected(object sender, SelectionChangedEventArgs e)
        {
            preview.Source = null;
            if (fileList.SelectedIndex < 0)
            {
                return;
            }
            preview.Source = ImageLoader.LoadImage(files[fileList.SelectedIndex], 480);
        }

        private void OnPrintClick(object sender, RoutedEventArgs e)
        {
            if (fileList.SelectedIndex < 0)
            {
                return;
            }
            new PrintJob(files[fileList.SelectedIndex], copies, true, false, MainWindow.Diagram.GetCaption());
            Close();
        }
    }
}
