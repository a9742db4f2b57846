/*
 * Edits a set of static layout settings for a photo sheet and shows a live preview of them. The
 * settings are rows, columns, spacing, margin, fill order, a mode that sets aside one large image,
 * and a layout that repeats the grid. The constructor fills the combo boxes with localized
 * strings, pushes the current static values into the controls and renders once. After that, each
 * control handler writes its value straight into a static field and re-renders. Instance fields
 * snapshot the statics when the dialog is built so the cancel handler can restore them.
 * RenderPreview hands areas to DrawGrid, which places one sample image per photo through
 * DrawSingle and DrawCell.
 */
namespace Editor
{
    using System;
    using System.Globalization;
    using System.Timers;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Threading;

    /// <summary>
    /// Interaction logic for OptionsDialog
    /// </summary>
    public sealed partial class OptionsDialog : Window
    {
        /// <summary>
        /// Set by both close handlers so callers can tell, after the window closes, whether the
        /// edits were kept.
        /// </summary>
        public static bool Accepted = false;
        //================================================================
        public static int Rows = 3;
        public static int Columns = 1;
        public static int Spacing = 10;
        public static int Margin = 0;
        public static bool ColumnMajor = true;
        public static int Mode = 0;
        public static int Layout = 0;
        /// <summary>
        /// Field initializers run before the constructor body, so these capture the static values
        /// as they stood when the dialog opened.
        /// </summary>
        readonly int savedRows = Rows;
        readonly int savedColumns = Columns;
        readonly int savedSpacing = Spacing;
        readonly int savedMargin = Margin;
        readonly bool savedColumnMajor = ColumnMajor;
        readonly int savedMode = Mode;
        readonly int savedLayout = Layout;
        //================================================================
        public static void ApplyPreset() {
            ColumnMajor = true;
            Mode = 0;
            Layout = 0;
            Margin = 0;
            // Default gap for multi-photo sheets; the single-photo case sets it back to 0.
            Spacing = 20;
            switch (BoothScreens.PhotoCount) {
            case 1:
                Rows = 1;
                Columns = 1;
                Spacing = 0;
                break;
            case 2:     //  2x1
                Rows = 2;
                Columns = 1;
                break;
            case 3:     //  3x1
                Rows = 3;
                Columns = 1;
                break;
            case 4:     //  2x2
                Rows = 2;
                Columns = 2;
                break;
            case 5:
                Mode = 2;
                Rows = 2;
                Columns = 2;
                break;
            case 6:     //  3x2
                Rows = 3;
                Columns = 2;
                break;
            case 7:
                Mode = 2;
                Rows = 3;
                Columns = 2;
                break;
            case 8:     //  4x2
                Rows = 4;
                Columns = 2;
                break;
            case 9:     //  3x3
                Rows = 3;
                Columns = 3;
                break;
            case 10:
                Mode = 2;
                Rows = 3;
                Columns = 3;
                break;
            }
        }
        //================================================================
        readonly bool initializing = true;
        public OptionsDialog(double width, double height) {
            InitializeComponent();
            ThemeManager.ApplyWpfThemeTo(this, RootCanvas);
            Title = ThemeManager.GetLocalizedString(1300);
            // The selected index of this combo is stored directly as Layout, so the item order
            // must match the cases in RenderPreview.
            LayoutComboBox.Items.Clear();
            ComboBoxItem item;
            for (int id = 1308; id < 1312; id++) {
                item = new ComboBoxItem { Content = ThemeManager.GetLocalizedString(id) };
                LayoutComboBox.Items.Add(item);
            }
            // Three entries whose selected index is stored directly as Mode, matching the Mode
            // cases in DrawGrid.
            ModeComboBox.Items.Clear();
            item = new ComboBoxItem { Content = ThemeManager.GetLocalizedString(1308) };
            ModeComboBox.Items.Add(item);
            for (int id = 1312; id < 1314; id++) {
                item = new ComboBoxItem {Content= ThemeManager.GetLocalizedString(id)};
                ModeComboBox.Items.Add(item);
            }
            // Preview size, used both as the drawing area and, truncated, as the pixel size of the
            // rendered bitmap.
            previewWidth = width;
            previewHeight = height;

            ColumnsSlider.SetRange(1, 10, 1, 0);
            RowsSlider.SetRange(1, 10, 1, 0);
            SpacingSlider.SetRange(0, 500, 1, 0);
            MarginSlider.SetRange(0, 500, 1, 0);

            RowsSlider.SetNumber(Rows);
            ColumnsSlider.SetNumber(Columns);
            SpacingSlider.SetNumber(Spacing);
            MarginSlider.SetNumber(Margin);
            ColumnMajorCheckBox.IsChecked = ColumnMajor;
            ModeComboBox.SelectedIndex = Mode;
            LayoutComboBox.SelectedIndex = Layout;

            sampleImage = ImageLoader.LoadImage(BoothScreens.SampleImagePaths[DisplayTarget.Current.Index]);

            // Needed explicitly because the handlers ignore every change made while initializing.
            RenderPreview();
            initializing = false;
        }
        readonly double previewWidth;
        readonly double previewHeight;
        readonly ImageSource sampleImage;
        //================================================================
        void LeftEvent(object sender, RoutedEventArgs e) {
            Accepted = true;
            Close();
        }
        /// <summary>
        /// Since the handlers write edits into the statics as they happen, cancelling must copy the
        /// snapshot back, or the edits would stay in effect after the dialog closes.
        /// </summary>
        void RightEvent(object sender, RoutedEventArgs e) {
            Accepted = false;
            Rows = savedRows;
            Columns = savedColumns;
            Spacing = savedSpacing;
            Margin = savedMargin;
            ColumnMajor = savedColumnMajor;
            Mode = savedMode;
            Layout = savedLayout;
            Close();
        }
        /// <summary>
        /// Slider values are truncated to int before being stored.
        /// </summary>
        void OnRowsChanged(IItemView sender, double value, bool fromUser) {
            if (!initializing) {
                Rows = (int) value;
                RenderPreview();
            }
        }
        void OnHelpClick(object sender, RoutedEventArgs e) {
            BoothScreens.ShowHelpTopic(9011);
        }
        void OnColumnsChanged(IItemView sender, double value, bool fromUser) {
            if (!initializing) {
                Columns = (int) value;
                RenderPreview();
            }
        }
        void OnModeChanged(object sender, SelectionChangedEventArgs e) {
            if (!initializing) {
                Mode = ModeComboBox.SelectedIndex;
                RenderPreview();
            }
        }
        void OnColumnMajorUnchecked(object sender, RoutedEventArgs e) {
            if (!initializing) {
                ColumnMajor = false;
                RenderPreview();
            }
        }
        void OnLayoutChanged(object sender, SelectionChangedEventArgs e) {
            if (!initializing) {
                Layout = LayoutComboBox.SelectedIndex;
                RenderPreview();
            }
        }
        void OnColumnMajorChecked(object sender, RoutedEventArgs e) {
            if (!initializing) {
                ColumnMajor = true;
                RenderPreview();
            }
        }
        void OnSpacingChanged(IItemView sender, double value, bool fromUser) {
            if (!initializing) {
                Spacing = (int) value;
                RenderPreview();
            }
        }
        void OnMarginChanged(IItemView sender, double value, bool fromUser) {
            if (!initializing) {
                Margin = (int) value;
                RenderPreview();
            }
        }
        //================================================================
        void DrawGrid(DrawingContext dc, double left, double top, double width, double height) {
            double cellWidth = (width - Spacing * (Columns - 1)) / Columns;
            double cellHeight = (height - Spacing * (Rows - 1)) / Rows;
            // Clamps keep sizes positive when the gaps or margins exceed the available area.
            if (cellWidth < 10) cellWidth = 10;
            if (cellHeight < 10) cellHeight = 10;
            if (width < 10) width = 10;
            if (height < 10) height = 10;
            // Area for the large image in modes 1–4: half the side minus one gap.
            double halfWidth = width / 2 - Spacing;
            double halfHeight = height / 2 - Spacing;
            if (halfWidth < 10) halfWidth = 10;
            if (halfHeight < 10) halfHeight = 10;
            // Modes 1–4 reserve half the area for one large image: 1 left, 2 right, 3 top, 4
            // bottom. Grid cells shrink by half along that axis. In modes 1 and 3 the grid origin
            // moves to the other half; in 2 and 4 it stays put.
            switch (Mode) {
            case 1:
                DrawSingle(dc, left, top, halfWidth, height);
                cellWidth /= 2;
                left += width / 2;
                break;
            case 2:
                DrawSingle(dc, left + width / 2 + Spacing, top, halfWidth, height);
                cellWidth /= 2;
                break;
            case 3:
                DrawSingle(dc, left, top, width, halfHeight);
                cellHeight /= 2;
                top += height / 2;
                break;
            case 4:
                DrawSingle(dc, left, top + height / 2 + Spacing, width, halfHeight);
                cellHeight /= 2;
                break;
            }
            // The out sizes become the image size in every cell, and each image is centered in its
            // cell using them.
            BoothScreens.FitSize(DisplayTarget.Current.GetSecondaryWidth(false, true), DisplayTarget.Current.GetSecondaryHeight(false, true), cellWidth, cellHeight, out double imageWidth, out double imageHeight);
            double column, row;
            int index = 0, number = 0;
            // The large image already carries label 1, so the grid labels start at 2 and the loop
            // still stops once PhotoCount images in total are drawn.
            if (Mode > 0) number = 1;
            // A do-while always draws at least one cell, even when PhotoCount is 0 or 1. The cell
            // count is not bounded by Rows × Columns, so extra photos continue past the area.
            do {
                // With ColumnMajor true, index runs across columns before moving down: Columns 2,
                // index 3 gives column 1, row 1. Otherwise it fills down the rows first: Rows 3,
                // index 4 gives column 1, row 1.
                if (ColumnMajor) {
                    column = index % Columns;
                    row = index / Columns;
                } else {
                    column = index / Rows;
                    row = index % Rows;
                }
                double posX = left + column * (cellWidth + Spacing) + (cellWidth - imageWidth) / 2;
                double posY = top + row * (cellHeight + Spacing) + (cellHeight - imageHeight) / 2;

                DrawCell(dc, posX, posY, imageWidth, imageHeight, number + 1);
                index++;
                number++;
            } while (number < BoothScreens.PhotoCount);
        }
        /// <summary>
        /// Draws the image, then a size-120 black label on a yellow box sized to the measured text,
        /// both centered in the cell.
        /// </summary>
        void DrawCell(DrawingContext dc, double left, double top, double width, double height, int number) {
            dc.DrawImage(sampleImage, new Rect(left, top, width, height));
            FormattedText formattedText = new FormattedText(number.ToString(), CultureInfo.CurrentUICulture, ImageLoader.GetFlowDirection(),
                new Typeface(new FontFamily(BoothScreens.FontName), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal), 120, new SolidColorBrush(Colors.Black));
            dc.DrawRectangle(new SolidColorBrush(Colors.Yellow), null, new Rect(left + width / 2 - formattedText.Width / 2, top + height / 2 - formattedText.Height / 2, formattedText.Width, formattedText.Height));
            dc.DrawText(formattedText, new Point(left + width / 2 - formattedText.Width / 2, top + height / 2 - formattedText.Height / 2));
        }
        void DrawSingle(DrawingContext dc, double left, double top, double width, double height) {
            // Fits one image into the given area and centers it there, labeled 1.
            BoothScreens.FitSize(DisplayTarget.Current.GetSecondaryWidth(false, true), DisplayTarget.Current.GetSecondaryHeight(false, true), width, height, out double imageWidth, out double imageHeight);
            DrawCell(dc, left + (width - imageWidth) / 2, top + (height - imageHeight) / 2, imageWidth, imageHeight, 1);
        }
        /// <summary>
        /// Rebuilds the whole preview from the static settings on every call.
        /// </summary>
        void RenderPreview() {
            DrawingVisual visual = new DrawingVisual();
            DrawingContext dc = visual.RenderOpen();

            dc.DrawRectangle(new SolidColorBrush(Colors.White), null, new Rect(0, 0, previewWidth, previewHeight));

            // Layout 0 draws one grid inside the margins, 1 draws two grids side by side, and 2
            // draws two grids stacked. Each grid draws the full PhotoCount, so both halves repeat
            // the same numbering. Any other Layout value leaves only the white background.
            switch (Layout) {
            case 0:
                DrawGrid(dc, Margin, Margin, previewWidth - Margin * 2, previewHeight - Margin * 2);
                break;
            case 1:
                // Example: previewWidth 800, Margin 10, Spacing 20 gives each grid a width of 400
                // − 10 − 20 = 370, with the first at x = 10 and the second at x = 420.
                DrawGrid(dc, Margin, Margin, previewWidth / 2 - Margin - Spacing, previewHeight - Margin * 2);
                DrawGrid(dc, previewWidth / 2 + Spacing, Margin, previewWidth / 2 - Margin - Spacing, previewHeight - Margin * 2);
                break;
            case 2:
                DrawGrid(dc, Margin, Margin, previewWidth - Margin * 2, previewHeight / 2 - Margin - Spacing);
                DrawGrid(dc, Margin, previewHeight / 2 + Spacing, previewWidth - Margin * 2, previewHeight / 2 - Margin - Spacing);
                break;
            }

            // The context must be closed before rendering so the drawing is committed to the
            // visual.
            dc.Close();

            // At 96 DPI one device-independent unit maps to one pixel; the int casts drop any
            // fractional size.
            RenderTargetBitmap bitmap = new RenderTargetBitmap((int) previewWidth, (int) previewHeight, 96.0, 96.0, PixelFormats.Pbgra32);
            bitmap.Render(visual);

            PreviewImage.Source = bitmap;
        }
    }
}
