/*
 * Draws a page of thumbnails as a grid into one bitmap and shows it in displayImage. Each call
 * rebuilds the whole picture in a DrawingVisual and rasterises it at 96 DPI. The drawn size of
 * each item goes into drawnWidths and drawnHeights, and the selection border reads those sizes, so
 * items must be drawn before the selection. A page covers RowCount() × ColumnCount() items
 * starting at firstIndex, laid out row by row or column by column.
 */
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

public class GridThumbnailRenderer : Command
{

    public GridThumbnailRenderer()
    {

        // Sets the base Command to grid layout for every instance.
        Mode = LayoutMode.Grid;
    }

    #region ===Main===
    public override void RenderThumbnails()
    {

        // Leaves the previous image untouched while rendering is suspended.
        if (BoothScreens.IsRenderingSuspended)
        {
            return;
        }

        System.Windows.Media.Imaging.RenderTargetBitmap render;

        DrawingVisual drawingVisual = new DrawingVisual();
        DrawingContext dc = drawingVisual.RenderOpen();
        ImageSource frameImage = null;
        bool hasFrame = false;
        // The outer margin is the larger of the selection border width and the frame inset, so
        // neither is cut off at the bitmap edge.
        imageMargin = 0;

        if (ShowSelection())
            imageMargin = SelectionBorderWidth();

        if (UseFrameImage()) {
            if (FrameInset() > imageMargin) imageMargin = FrameInset();
            // A missing frame file is skipped silently; the inset still widens the margin.
            if (File.Exists(FrameImagePath())) {
                frameImage = ImageLoader.LoadImage(FrameImagePath());
                hasFrame = true;
            }
        }

        if (Items.Count == 0)
        {
            if (hasFrame)
            {
                // With no items, a single placeholder fills the first cell. The frame extends
                // FrameInset beyond the cell on every side.
                dc.DrawImage(frameImage, new System.Windows.Rect(imageMargin - FrameInset(), imageMargin - FrameInset(), CellWidth() + FrameInset() * 2, CellHeight() + FrameInset() * 2));
            }

            ImageSource noneImage = ImageLoader.LoadImage(BoothScreens.NoImagePath);
            if (StretchToCell())
            {

                dc.DrawImage(noneImage, new System.Windows.Rect(imageMargin, imageMargin, CellWidth(), CellHeight()));
                drawnWidths.Add(CellWidth());
                drawnHeights.Add(CellHeight());
            }
            else {
                double fitWidth, fitHeight;
                // Fits the thumbnail aspect ratio into the cell and centres it; the fitted size is
                // recorded for the selection border.
                BoothScreens.FitSize(BoothScreens.ThumbnailWidth, BoothScreens.ThumbnailHeight, CellWidth(), CellHeight(), out fitWidth, out fitHeight);
                dc.DrawImage(noneImage, new System.Windows.Rect(imageMargin + (CellWidth() - fitWidth) / 2, imageMargin + (CellHeight() - fitHeight) / 2, fitWidth, fitHeight));
                drawnWidths.Add(fitWidth);
                drawnHeights.Add(fitHeight);
            }
        }
        else
        {
            for (int i = 0; i < RowCount() * ColumnCount(); i++)
            {
                int index = i + firstIndex;
                int x;
                int y;
                if (IsColumnMajor())
                {
                    // Example: 3 rows and 4 columns with i = 5. Column-major gives x = 1, y = 2;
                    // row-major gives x = 1, y = 1.
                    y = i % RowCount();
                    x = i / RowCount();
                }
                else
                {
                    x = i % ColumnCount();
                    y = i / ColumnCount();
                }

                // Cells past the end of Items stay empty on the last page.
                if (index < Items.Count)
                {

                    if (hasFrame)
                    {
                        dc.DrawImage(frameImage, new System.Windows.Rect(imageMargin + x * (CellWidth() + CellSpacing()) - FrameInset(), imageMargin + y * (CellHeight() + CellSpacing()) - FrameInset(), CellWidth() + FrameInset() * 2, CellHeight() + FrameInset() * 2));
                    }

                    if (File.Exists(Items[index]))
                    {
                        // Clips the item to its rounded cell; this clip is popped after drawing.
                        dc.PushClip(new System.Windows.Media.RectangleGeometry(new System.Windows.Rect(imageMargin + x * (CellWidth() + CellSpacing()), imageMargin + y * (CellHeight() + CellSpacing()), CellWidth(), CellHeight()), ((DrawableElement)this).CornerRadius(), ((DrawableElement)this).CornerRadius()));
                        ImageSource image;
                        if (BoothScreens.IsPhotoFileName(Items[index]))
                        {
                            image = ImageLoader.LoadImage(Items[index]);
                        }
                        else
                        {
                            // Video items use a companion image named after the file, and it is
                            // created on first use if absent.
                            if (!File.Exists(Items[index] + StringResolver.LookupString(1204564247)))
                            {
                                VideoThumbnails.SaveThumbnail(Items[index], 1);
                            }
                            image = ImageLoader.LoadImage(Items[index] + StringResolver.LookupString(1204564247));
                        }

                        if (StretchToCell())
                        {

                            // A nearly transparent white rectangle is drawn under the image,
                            // covering the area the image fills.
                            dc.PushOpacity(0.05);
                            dc.DrawRectangle(new SolidColorBrush(Colors.White), null, new Rect(imageMargin + x * (CellWidth() + CellSpacing()), imageMargin + y * (CellHeight() + CellSpacing()), CellWidth(), CellHeight()));
                            dc.Pop();
                            dc.DrawImage(image, new System.Windows.Rect(imageMargin + x * (CellWidth() + CellSpacing()), imageMargin + y * (CellHeight() + CellSpacing()), CellWidth(), CellHeight()));

                            drawnWidths[index] = CellWidth();
                            drawnHeights[index] = CellHeight();

                        }
                        else {
                            double fitWidth;
                            double fitHeight;
                            BoothScreens.FitSize(BoothScreens.ThumbnailWidth, BoothScreens.ThumbnailHeight, CellWidth(), CellHeight(), out fitWidth, out fitHeight);

                            dc.PushOpacity(0.01);
                            dc.DrawRectangle(new SolidColorBrush(Colors.White), null, new Rect(imageMargin + x * (CellWidth() + CellSpacing()) + (CellWidth() - fitWidth) / 2, imageMargin + y * (CellHeight() + CellSpacing()) + (CellHeight() - fitHeight) / 2, fitWidth, fitHeight));
                            dc.Pop();
                            dc.DrawImage(image, new System.Windows.Rect(imageMargin + x * (CellWidth() + CellSpacing()) + (CellWidth() - fitWidth) / 2, imageMargin + y * (CellHeight() + CellSpacing()) + (CellHeight() - fitHeight) / 2, fitWidth, fitHeight));

                            drawnWidths[index] = fitWidth;
                            drawnHeights[index] = fitHeight;

                        }
                        // Removes the clip pushed for this cell; the opacity pushes were already
                        // popped.
                        dc.Pop();
                    }
                }
            }
        }

        // SelectedIndex is relative to the page, while the drawn-size lists use the absolute
        // index, hence the added firstIndex.
        if (ShowSelection() && SelectedIndex() > -1)
        {
            int yIndex;
            int xIndex;

            if (IsColumnMajor())
            {
                yIndex = SelectedIndex() % RowCount();
                xIndex = SelectedIndex() / RowCount();
            }
            else
            {
                yIndex = SelectedIndex() / ColumnCount();
                xIndex = SelectedIndex() % ColumnCount();
            }

            // The rectangle is centred on the drawn image and grows by half the border width on
            // each side. With a 4-pixel pen, the stroke's inner edge then meets the image edge.
            dc.DrawRoundedRectangle(System.Windows.Media.Brushes.Transparent, new System.Windows.Media.Pen(new SolidColorBrush(SelectionColor()), SelectionBorderWidth()),
                new Rect((CellWidth() - drawnWidths[SelectedIndex() + firstIndex]) / 2 + imageMargin + xIndex * (CellWidth() + CellSpacing()) - SelectionBorderWidth() / 2,
                    (CellHeight() - drawnHeights[SelectedIndex() + firstIndex]) / 2 + imageMargin + yIndex * (CellHeight() + CellSpacing()) - SelectionBorderWidth() / 2,
                    drawnWidths[SelectedIndex() + firstIndex] + SelectionBorderWidth(), drawnHeights[SelectedIndex() + firstIndex] + SelectionBorderWidth()), ((DrawableElement)this).CornerRadius(), ((DrawableElement)this).CornerRadius());
        }
        dc.Close();

        // Width is twice the margin plus all cells and the gaps between them. Example: margin 4, 3
        // columns, cell 100, spacing 10 gives 8 + 330 − 10 = 328. Cell sizes are truncated to int
        // here.
        render = new RenderTargetBitmap(imageMargin * 2 + ColumnCount() * ((int)CellWidth() + CellSpacing()) - CellSpacing(), imageMargin * 2 + RowCount() * ((int)CellHeight() + CellSpacing()) - CellSpacing(), 96, 96, PixelFormats.Pbgra32);
        render.Render(drawingVisual);

        displayImage.Source = render;
        displayImage.RefreshDisplay();

    }
    #endregion


}
