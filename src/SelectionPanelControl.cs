using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

// The selection of the screen designer: the chosen elements (outlined on the foreground canvas of the
// screen), how they are moved, sized, turned and stacked, and a panel that lists the elements of the screen
public sealed class SelectionPanelControl : Canvas
{
	public delegate void ActionHandler(int action);

	// The chosen elements; the first one carries the handles
	public readonly List<DrawableElement> Selection = new List<DrawableElement>();

	// The elements of the screen, as listed in the panel
	public readonly List<DrawableElement> Entries = new List<DrawableElement>();

	// The screen itself is chosen, not its elements
	public bool IsCanvasTarget;

	// Moves with the arrow keys are not allowed
	public bool SelectionLocked;

	private string pageName = string.Empty;

	private readonly Canvas foreground;

	private readonly List<Rectangle> outlines = new List<Rectangle>();

	private readonly Border panelBorder = new Border();

	private readonly StackPanel panelRows = new StackPanel();

	private readonly TextBlock titleBlock = new TextBlock();

	private ActionHandler actionHandlers;

	private EventHandler closedHandlers;

	private VideoViewport page;

	public SelectionPanelControl(Canvas dragArea, Canvas foreground)
	{
		this.foreground = foreground;
		DockPanel layout = new DockPanel();
		Button closeButton = new Button { Content = "\u2715", Width = 24.0, Height = 24.0 };
		closeButton.Click += this.OnCloseClick;
		DockPanel header = new DockPanel();
		DockPanel.SetDock(closeButton, Dock.Right);
		header.Children.Add(closeButton);
		this.titleBlock.FontWeight = FontWeights.Bold;
		this.titleBlock.Margin = new Thickness(4.0);
		header.Children.Add(this.titleBlock);
		DockPanel.SetDock(header, Dock.Top);
		layout.Children.Add(header);
		ScrollViewer scroller = new ScrollViewer { VerticalScrollBarVisibility = ScrollBarVisibility.Auto, Content = this.panelRows };
		layout.Children.Add(scroller);
		this.panelBorder.Child = layout;
		this.panelBorder.Background = new SolidColorBrush(Color.FromArgb(230, 245, 245, 245));
		this.panelBorder.BorderBrush = Brushes.Gray;
		this.panelBorder.BorderThickness = new Thickness(1.0);
		this.panelBorder.Width = 220.0;
		this.panelBorder.Height = 320.0;
		this.Children.Add(this.panelBorder);
		this.Width = this.panelBorder.Width;
		this.Height = this.panelBorder.Height;
	}

	public string PageName
	{
		get
		{
			return this.pageName;
		}
		set
		{
			this.pageName = value ?? string.Empty;
			this.titleBlock.Text = this.pageName;
			this.Entries.Clear();
			this.Selection.Clear();
			this.IsCanvasTarget = false;
			this.Redraw();
		}
	}

	public bool HasSelection
	{
		get
		{
			return this.Selection.Count > 0;
		}
	}

	public bool IsGroupSelected
	{
		get
		{
			return this.Selection.Count > 1;
		}
	}

	public void AddActionHandler(ActionHandler handler)
	{
		ActionHandler current = this.actionHandlers;
		ActionHandler snapshot;
		do
		{
			snapshot = current;
			current = Interlocked.CompareExchange(ref this.actionHandlers, (ActionHandler)Delegate.Combine(snapshot, handler), snapshot);
		}
		while (current != snapshot);
	}

	public void AddClosedHandler(EventHandler handler)
	{
		EventHandler current = this.closedHandlers;
		EventHandler snapshot;
		do
		{
			snapshot = current;
			current = Interlocked.CompareExchange(ref this.closedHandlers, snapshot + handler, snapshot);
		}
		while (current != snapshot);
	}

	private void RaiseAction(int action)
	{
		ActionHandler handlers = this.actionHandlers;
		if (handlers != null)
		{
			handlers(action);
		}
	}

	private void OnCloseClick(object sender, RoutedEventArgs e)
	{
		this.Visibility = Visibility.Hidden;
		EventHandler handlers = this.closedHandlers;
		if (handlers != null)
		{
			handlers(this, EventArgs.Empty);
		}
	}

	#region Choosing

	// Lists the elements of the screen in the panel
	public void Populate(VideoViewport screen)
	{
		this.page = screen;
		this.Entries.Clear();
		foreach (object child in screen.Surface.Children)
		{
			DrawableElement element = child as DrawableElement;
			if (element != null && element.IsSelectable)
			{
				this.Entries.Add(element);
			}
		}
		this.RefreshItems();
	}

	// Chooses the screen itself
	public void Select(DrawableElement screen)
	{
		this.Selection.Clear();
		this.IsCanvasTarget = true;
		VideoViewport viewport = screen as VideoViewport;
		if (viewport != null && (this.Entries.Count == 0 || this.page != viewport))
		{
			this.Populate(viewport);
		}
		this.Redraw();
	}

	// Chooses an element, with the ones chosen before when add is set
	public void Select(DrawableElement element, bool add)
	{
		this.IsCanvasTarget = false;
		if (!add)
		{
			this.Selection.Clear();
		}
		if (!this.Selection.Contains(element))
		{
			this.Selection.Add(element);
		}
		if (!this.Entries.Contains(element))
		{
			this.Entries.Add(element);
		}
		this.Redraw();
	}

	public void ClearSelection()
	{
		this.Selection.Clear();
		this.IsCanvasTarget = false;
		this.Redraw();
	}

	#endregion

	#region Changing the chosen elements

	// Moves the chosen elements; adjusting = part of a resize, kept off the undo history
	public void MoveSelection(double dx, double dy, bool adjusting)
	{
		foreach (DrawableElement element in this.Selection)
		{
			element.Left += dx;
			element.Top += dy;
		}
		this.Redraw();
	}

	// Turns the chosen elements by the angle
	public void RotateSelection(double angle)
	{
		foreach (DrawableElement element in this.Selection)
		{
			element.SetRotation(element.GetAngle() + angle);
		}
		this.Redraw();
	}

	// Sizes the chosen elements by dw, dh; anchor is the corner that stays (0 top left, 1 top right,
	// 2 bottom right, 3 bottom left) when keepAnchor is set
	public void ResizeSelection(double dw, double dh, int anchor, bool keepAnchor)
	{
		foreach (DrawableElement element in this.Selection)
		{
			double width = element.GetWidth() + dw;
			double height = element.GetHeight() + dh;
			if (width < 10.0)
			{
				dw += 10.0 - width;
				width = 10.0;
			}
			if (height < 10.0)
			{
				dh += 10.0 - height;
				height = 10.0;
			}
			element.SetWidth(width);
			element.SetHeight(height);
			if (keepAnchor)
			{
				if (anchor == 1 || anchor == 2)
				{
					element.Left -= dw;
				}
				if (anchor == 2 || anchor == 3)
				{
					element.Top -= dh;
				}
			}
		}
		this.Redraw();
	}

	// One step further back / to the front among the elements of the screen
	public void MoveBack()
	{
		foreach (DrawableElement element in this.Selection)
		{
			Panel.SetZIndex(element, Panel.GetZIndex(element) - 1);
		}
		this.RefreshItems();
	}

	public void MoveForward()
	{
		foreach (DrawableElement element in this.Selection)
		{
			Panel.SetZIndex(element, Panel.GetZIndex(element) + 1);
		}
		this.RefreshItems();
	}

	// The chosen elements were changed (aligned, sized alike)
	public void CommitChanges()
	{
		foreach (DrawableElement element in this.Selection)
		{
		}
		this.Redraw();
		this.RaiseAction(0);
	}

	// The elements listed in the panel take their settings again
	public void ApplyChanges()
	{
		foreach (DrawableElement element in this.Entries)
		{
			element.Refresh();
		}
		this.Redraw();
	}

	#endregion

	#region Drawing

	// Outlines of the chosen elements, except the first one that has the handles
	public void Redraw()
	{
		foreach (Rectangle outline in this.outlines)
		{
			this.foreground.Children.Remove(outline);
		}
		this.outlines.Clear();
		for (int i = 1; i < this.Selection.Count; i++)
		{
			DrawableElement element = this.Selection[i];
			Rectangle outline = new Rectangle
			{
				Width = element.GetWidth() * element.GetScale(),
				Height = element.GetHeight() * element.GetScale(),
				Stroke = Brushes.DodgerBlue,
				StrokeThickness = 2.0,
				StrokeDashArray = new DoubleCollection(new double[] { 3.0, 2.0 }),
				IsHitTestVisible = false,
				RenderTransformOrigin = new Point(0.5, 0.5),
				RenderTransform = new RotateTransform(element.GetAngle())
			};
			Canvas.SetLeft(outline, element.Left + element.GetWidth() * (1.0 - element.GetScale()) / 2.0);
			Canvas.SetTop(outline, element.Top + element.GetHeight() * (1.0 - element.GetScale()) / 2.0);
			Panel.SetZIndex(outline, 100000);
			this.foreground.Children.Add(outline);
			this.outlines.Add(outline);
		}
		this.MarkRows();
	}

	// Hides the outlines while the handles are dragged
	public void HideOutlines()
	{
		foreach (Rectangle outline in this.outlines)
		{
			outline.Visibility = Visibility.Hidden;
		}
	}

	public void Refresh(DrawableElement element)
	{
		element.Refresh();
		if (this.Selection.Contains(element))
		{
			this.Redraw();
		}
	}

	// Rows of the panel: one per element, a check box shows or hides it
	public void RefreshItems()
	{
		this.panelRows.Children.Clear();
		List<DrawableElement> ordered = new List<DrawableElement>(this.Entries);
		ordered.Sort((a, b) => Panel.GetZIndex(b).CompareTo(Panel.GetZIndex(a)));
		foreach (DrawableElement element in ordered)
		{
			CheckBox row = new CheckBox();
			row.Content = element.Mode.ToString() + (element.Kind != MediaKind.Nothing ? " (" + element.Kind.ToString() + ")" : string.Empty);
			row.IsChecked = element.Visibility == Visibility.Visible;
			row.Tag = element;
			row.Margin = new Thickness(4.0, 1.0, 4.0, 1.0);
			row.Checked += this.OnRowChecked;
			row.Unchecked += this.OnRowChecked;
			row.PreviewMouseRightButtonDown += this.OnRowChosen;
			this.panelRows.Children.Add(row);
		}
		this.MarkRows();
	}

	private void MarkRows()
	{
		foreach (UIElement child in this.panelRows.Children)
		{
			CheckBox row = child as CheckBox;
			if (row != null)
			{
				row.FontWeight = this.Selection.Contains(row.Tag as DrawableElement) ? FontWeights.Bold : FontWeights.Normal;
			}
		}
	}

	private void OnRowChecked(object sender, RoutedEventArgs e)
	{
		CheckBox row = (CheckBox)sender;
		DrawableElement element = (DrawableElement)row.Tag;
		element.Visibility = row.IsChecked == true ? Visibility.Visible : Visibility.Hidden;
		this.RaiseAction(0);
	}

	private void OnRowChosen(object sender, MouseButtonEventArgs e)
	{
		CheckBox row = (CheckBox)sender;
		this.Select((DrawableElement)row.Tag, Keyboard.Modifiers == ModifierKeys.Control);
		e.Handled = true;
	}

	#endregion
}
