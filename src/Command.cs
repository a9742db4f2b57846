using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

// An element that shows a grid of items (files or texts) a page at a time; touching a cell selects
// the item and hands it to the callback (MainWindow.ApplyCommand)
public class Command : DrawableElement
{
	public delegate void CommandCallback(Command command, string value);

	// Image the grid is drawn into
	public sealed class DisplayImage : Image
	{
		public void RefreshDisplay()
		{
			BitmapSource bitmap = this.Source as BitmapSource;
			if (bitmap != null)
			{
				this.Width = bitmap.PixelWidth;
				this.Height = bitmap.PixelHeight;
			}
			this.Stretch = Stretch.None;
			this.InvalidateVisual();
		}
	}

	// The items: file paths for image grids, texts for caption lists
	public List<string> Items = new List<string>();

	// Size every item was drawn at on the current page
	protected readonly List<double> drawnWidths = new List<double>();

	protected readonly List<double> drawnHeights = new List<double>();

	// Room around the cells for the selection border or the frame image
	protected int imageMargin;

	// Index of the first item of the current page
	protected int firstIndex;

	protected readonly DisplayImage displayImage = new DisplayImage();

	// Set in the designer (ItemEditorWindow)
	public string Title = string.Empty;

	public string Text = string.Empty;

	public int Option;

	private CommandCallback callback;

	private string folder = string.Empty;

	private int rowCount = 2;

	private int columnCount = 3;

	private int cellSpacing = 10;

	private int outerMargin;

	private double rowHeight;

	private bool scrollable;

	private int selectedIndex = -1;

	private Color selectionColor = Colors.White;

	private bool showSelection = true;

	private int selectionBorderWidth = 4;

	private bool columnMajor;

	private bool stretchToCell;

	private bool useFrameImage;

	private int frameInset;

	private string frameImagePath = string.Empty;

	public Command()
	{
		this.ContentCanvas.Children.Add(this.displayImage);
		this.displayImage.IsHitTestVisible = false;
	}

	public void SetCallback(CommandCallback value)
	{
		this.callback = value;
	}

	#region Layout

	public int RowCount()
	{
		return this.rowCount;
	}

	public void SetRowCount(int value)
	{
		this.rowCount = value < 1 ? 1 : value;
		this.ResetDrawnSizes();
	}

	public int ColumnCount()
	{
		return this.columnCount;
	}

	public void SetColumnCount(int value)
	{
		this.columnCount = value < 1 ? 1 : value;
		this.ResetDrawnSizes();
	}

	public int CellSpacing()
	{
		return this.cellSpacing;
	}

	public void SetSpacing(int value)
	{
		this.cellSpacing = value < 0 ? 0 : value;
	}

	// Room between the edge of the element and the grid
	public void SetMargin(int value)
	{
		this.outerMargin = value < 0 ? 0 : value;
	}

	// A fixed row height (caption lists); 0 = the rows share the height of the element
	public void SetRowHeight(double value)
	{
		this.rowHeight = value;
	}

	// The list moves one row at a time instead of a page
	public void SetScrollable(bool value)
	{
		this.scrollable = value;
	}

	public double CellWidth()
	{
		double width = this.ContentCanvas.Width - this.outerMargin * 2 - this.imageMargin * 2 - (this.columnCount - 1) * this.cellSpacing;
		return Math.Max(1.0, width / this.columnCount);
	}

	public double CellHeight()
	{
		if (this.rowHeight > 0.0)
		{
			return this.rowHeight;
		}
		double height = this.ContentCanvas.Height - this.outerMargin * 2 - this.imageMargin * 2 - (this.rowCount - 1) * this.cellSpacing;
		return Math.Max(1.0, height / this.rowCount);
	}

	public bool IsColumnMajor()
	{
		return this.columnMajor;
	}

	public bool StretchToCell()
	{
		return this.stretchToCell;
	}

	public bool UseFrameImage()
	{
		return this.useFrameImage;
	}

	public int FrameInset()
	{
		return this.frameInset;
	}

	public string FrameImagePath()
	{
		return this.frameImagePath;
	}

	// A frame image drawn around every cell, reaching inset pixels outside it
	public void SetFrameImage(string path, int inset)
	{
		this.frameImagePath = path ?? string.Empty;
		this.frameInset = inset;
		this.useFrameImage = this.frameImagePath != string.Empty;
	}

	#endregion

	#region Selection

	// Index of the selected item on the current page, -1 for none
	public int SelectedIndex()
	{
		return this.selectedIndex;
	}

	public Color SelectionColor()
	{
		return this.selectionColor;
	}

	public void SetSelectionColor(Color value)
	{
		this.selectionColor = value;
	}

	public bool ShowSelection()
	{
		return this.showSelection;
	}

	public int SelectionBorderWidth()
	{
		return this.selectionBorderWidth;
	}

	private int PageSize()
	{
		return this.rowCount * this.columnCount;
	}

	// -1 clears the selection and goes back to the first page
	public override void SetState(int value)
	{
		base.SetState(value);
		if (value == -1)
		{
			this.selectedIndex = -1;
			this.firstIndex = 0;
		}
		this.ResetDrawnSizes();
	}

	protected void ResetDrawnSizes()
	{
		this.drawnWidths.Clear();
		this.drawnHeights.Clear();
		int count = Math.Max(this.Items.Count, 1);
		for (int i = 0; i < count; i++)
		{
			this.drawnWidths.Add(this.CellWidth());
			this.drawnHeights.Add(this.CellHeight());
		}
	}

	private void Select(int index)
	{
		this.selectedIndex = index;
		this.RenderThumbnails();
		int item = this.firstIndex + index;
		if (index >= 0 && item < this.Items.Count && this.callback != null)
		{
			this.callback(this, this.Items[item]);
		}
	}

	// A touch on the grid (MainWindow's mouse handler) selects the cell under it
	public void OnClicked(MouseButtonEventArgs e)
	{
		Point point = e.GetPosition(this.displayImage);
		double cellWidth = this.CellWidth() + this.cellSpacing;
		double cellHeight = this.CellHeight() + this.cellSpacing;
		int column = (int)((point.X - this.imageMargin) / cellWidth);
		int row = (int)((point.Y - this.imageMargin) / cellHeight);
		if (point.X < this.imageMargin || point.Y < this.imageMargin || column >= this.columnCount || row >= this.rowCount)
		{
			return;
		}
		int index = this.columnMajor ? column * this.rowCount + row : row * this.columnCount + column;
		if (this.firstIndex + index < this.Items.Count)
		{
			this.Select(index);
		}
	}

	public void NextItem()
	{
		int item = this.firstIndex + this.selectedIndex + 1;
		if (item >= this.Items.Count)
		{
			return;
		}
		if (this.selectedIndex + 1 >= this.PageSize())
		{
			this.firstIndex += this.scrollable ? (this.columnMajor ? this.rowCount : this.columnCount) : this.PageSize();
		}
		this.Select(item - this.firstIndex);
	}

	public void PreviousItem()
	{
		int item = this.firstIndex + this.selectedIndex - 1;
		if (item < 0)
		{
			return;
		}
		if (item < this.firstIndex)
		{
			this.firstIndex = Math.Max(0, this.firstIndex - (this.scrollable ? (this.columnMajor ? this.rowCount : this.columnCount) : this.PageSize()));
		}
		this.Select(item - this.firstIndex);
	}

	// Shows the next page; loop goes back to the first page at the end, single moves one row or column
	public void NextPage(bool loop, bool single)
	{
		int step = single || this.scrollable ? (this.columnMajor ? this.rowCount : this.columnCount) : this.PageSize();
		if (this.firstIndex + this.PageSize() < this.Items.Count)
		{
			this.firstIndex += step;
		}
		else if (loop)
		{
			this.firstIndex = 0;
		}
		this.selectedIndex = -1;
		this.RenderThumbnails();
	}

	public void PreviousPage(bool loop, bool single)
	{
		int step = single || this.scrollable ? (this.columnMajor ? this.rowCount : this.columnCount) : this.PageSize();
		if (this.firstIndex > 0)
		{
			this.firstIndex = Math.Max(0, this.firstIndex - step);
		}
		else if (loop && this.Items.Count > this.PageSize())
		{
			this.firstIndex = (this.Items.Count - 1) / step * step;
		}
		this.selectedIndex = -1;
		this.RenderThumbnails();
	}

	#endregion

	#region Items

	// Reads the items again before the screen is shown
	public override void Prepare()
	{
		if (this.folder != string.Empty && Directory.Exists(this.folder))
		{
			List<string> files = new List<string>();
			foreach (string file in Directory.GetFiles(this.folder))
			{
				// A thumbnail (video.mp4.jpg) belongs to the file it is named after
				if ((BoothScreens.IsPhotoFileName(file) || BoothScreens.IsMovieFileName(file)) && !File.Exists(Path.Combine(this.folder, Path.GetFileNameWithoutExtension(file))))
				{
					files.Add(file);
				}
			}
			files.Sort((a, b) => File.GetLastWriteTime(b).CompareTo(File.GetLastWriteTime(a)));
			this.Items = files;
		}
		if (this.firstIndex >= this.Items.Count)
		{
			this.firstIndex = 0;
		}
		this.ResetDrawnSizes();
	}

	// Items set in the designer; save keeps them with the screen
	public void SetItems(IEnumerable<string> items, bool save)
	{
		this.Items = new List<string>(items);
		this.folder = string.Empty;
		this.firstIndex = 0;
		this.selectedIndex = -1;
		this.ResetDrawnSizes();
		this.RenderThumbnails();
	}

	// Layout of a new grid
	public virtual void ResetLayout()
	{
		this.rowCount = 2;
		this.columnCount = 3;
		this.cellSpacing = 10;
		this.outerMargin = 0;
		this.rowHeight = 0.0;
		this.selectedIndex = -1;
		this.firstIndex = 0;
		this.ResetDrawnSizes();
	}

	#endregion

	// Draws the current page; the base draws the items as texts in cells
	public virtual void RenderThumbnails()
	{
		if (BoothScreens.IsRenderingSuspended)
		{
			return;
		}
		Canvas.SetLeft(this.displayImage, this.outerMargin);
		Canvas.SetTop(this.displayImage, this.outerMargin);
		double cellWidth = this.CellWidth();
		double cellHeight = this.CellHeight();
		int width = Math.Max(1, (int)(this.columnCount * (cellWidth + this.cellSpacing) - this.cellSpacing + this.imageMargin * 2));
		int height = Math.Max(1, (int)(this.rowCount * (cellHeight + this.cellSpacing) - this.cellSpacing + this.imageMargin * 2));
		DrawingVisual visual = new DrawingVisual();
		using (DrawingContext context = visual.RenderOpen())
		{
			Typeface typeface = new Typeface(new FontFamily(this.GetFontFamily()), this.IsItalic() ? FontStyles.Italic : FontStyles.Normal, this.IsBold() ? FontWeights.Bold : FontWeights.Normal, FontStretches.Normal);
			Brush foreground = this.GetForegroundBrush();
			for (int i = 0; i < this.PageSize(); i++)
			{
				int index = this.firstIndex + i;
				if (index >= this.Items.Count)
				{
					break;
				}
				int column = this.columnMajor ? i / this.rowCount : i % this.columnCount;
				int row = this.columnMajor ? i % this.rowCount : i / this.columnCount;
				Rect cell = new Rect(this.imageMargin + column * (cellWidth + this.cellSpacing), this.imageMargin + row * (cellHeight + this.cellSpacing), cellWidth, cellHeight);
				FormattedText text = new FormattedText(Path.GetFileNameWithoutExtension(this.Items[index]), CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, typeface, this.GetFontSize(), foreground);
				text.MaxTextWidth = Math.Max(1.0, cellWidth - this.GetPadding() * 2.0);
				text.MaxTextHeight = Math.Max(1.0, cellHeight - this.GetPadding() * 2.0);
				text.TextAlignment = TextAlignment.Center;
				context.PushClip(new RectangleGeometry(cell));
				context.DrawText(text, new Point(cell.Left + this.GetPadding(), cell.Top + (cellHeight - text.Height) / 2.0));
				context.Pop();
				if (this.showSelection && i == this.selectedIndex)
				{
					context.DrawRectangle(null, new Pen(new SolidColorBrush(this.selectionColor), this.selectionBorderWidth), cell);
				}
			}
		}
		RenderTargetBitmap render = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
		render.Render(visual);
		this.displayImage.Source = render;
		this.displayImage.RefreshDisplay();
	}

	public override void SetWidth(double value)
	{
		base.SetWidth(value);
		this.ResetDrawnSizes();
	}

	public override void SetHeight(double value)
	{
		base.SetHeight(value);
		this.ResetDrawnSizes();
	}

	public override void Activate()
	{
		base.Activate();
		this.Prepare();
		this.RenderThumbnails();
	}

	public override string DescribeState()
	{
		StringBuilder builder = new StringBuilder();
		builder.AppendLine(base.DescribeState());
		builder.AppendLine(GetStyleDescription());
		builder.AppendLine(Line("Rows", this.rowCount));
		builder.AppendLine(Line("Columns", this.columnCount));
		builder.AppendLine(Line("Spacing", this.cellSpacing));
		builder.AppendLine(Line("Margin", this.outerMargin));
		builder.AppendLine(Line("RowHeight", this.rowHeight));
		builder.AppendLine(Line("Scrollable", this.scrollable));
		builder.AppendLine(Line("ColumnMajor", this.columnMajor));
		builder.AppendLine(Line("StretchToCell", this.stretchToCell));
		builder.AppendLine(Line("ShowSelection", this.showSelection));
		builder.AppendLine(Line("SelectionColor", this.selectionColor));
		builder.AppendLine(Line("SelectionWidth", this.selectionBorderWidth));
		builder.AppendLine(Line("FrameImage", this.frameImagePath));
		builder.AppendLine(Line("FrameInset", this.frameInset));
		builder.AppendLine(Line("Folder", this.folder));
		builder.AppendLine(Line("Title", this.Title));
		builder.AppendLine(Line("Code", BoothScreens.EncodeText(this.Text)));
		builder.AppendLine(Line("Option", this.Option));
		for (int i = 0; i < this.Items.Count && this.folder == string.Empty; i++)
		{
			builder.AppendLine(Line("Item", this.Items[i]));
		}
		return builder.ToString();
	}

	public override void SetProperty(string key, string value)
	{
		switch (key)
		{
			case "Rows":
				this.SetRowCount(Convert.ToInt32(value));
				break;
			case "Columns":
				this.SetColumnCount(Convert.ToInt32(value));
				break;
			case "Spacing":
				this.SetSpacing(Convert.ToInt32(value));
				break;
			case "Margin":
				this.SetMargin(Convert.ToInt32(value));
				break;
			case "RowHeight":
				this.SetRowHeight(BoothScreens.ParseDouble(value));
				break;
			case "Scrollable":
				this.SetScrollable(Convert.ToBoolean(value));
				break;
			case "ColumnMajor":
				this.columnMajor = Convert.ToBoolean(value);
				break;
			case "StretchToCell":
				this.stretchToCell = Convert.ToBoolean(value);
				break;
			case "ShowSelection":
				this.showSelection = Convert.ToBoolean(value);
				break;
			case "SelectionColor":
				this.selectionColor = ParseColor(value);
				break;
			case "SelectionWidth":
				this.selectionBorderWidth = Convert.ToInt32(value);
				break;
			case "FrameImage":
				this.SetFrameImage(value, this.frameInset);
				break;
			case "FrameInset":
				this.frameInset = Convert.ToInt32(value);
				break;
			case "Folder":
				this.folder = value;
				break;
			case "Title":
				this.Title = value;
				break;
			case "Code":
				this.Text = BoothScreens.DecodeText(value);
				break;
			case "Option":
				this.Option = Convert.ToInt32(value);
				break;
			case "Item":
				this.Items.Add(value);
				break;
			default:
				base.SetProperty(key, value);
				break;
		}
	}
}
