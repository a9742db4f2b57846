using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

// A list of options to choose from, in one or more columns; choosing one runs the selection handlers
public sealed class ListBox2 : ItemEntry
{
	private readonly ListBox listBox = new ListBox();

	private EventHandler selectionHandlers;

	private double itemSpacing = 4.0;

	private int columns = 1;

	private double rowHeightRatio = 1.0;

	private int visibleRows = 10;

	private double dimmedOpacity;

	public ListBox2()
	{
		this.Mode = LayoutMode.List;
		this.EntryType = 1;
		this.listBox.Background = Brushes.Transparent;
		this.listBox.BorderThickness = new Thickness(0.0);
		this.listBox.SelectionChanged += this.OnSelectionChanged;
		ScrollViewer.SetHorizontalScrollBarVisibility(this.listBox, ScrollBarVisibility.Disabled);
		this.SetContent(this.listBox);
		this.ApplyColumns();
	}

	public void AddSelectionHandler(EventHandler handler)
	{
		EventHandler current = this.selectionHandlers;
		EventHandler snapshot;
		do
		{
			snapshot = current;
			current = Interlocked.CompareExchange(ref this.selectionHandlers, snapshot + handler, snapshot);
		}
		while (current != snapshot);
	}

	// Room between the options
	public void SetItemSpacing(double value)
	{
		this.itemSpacing = value;
		this.FillList();
	}

	// Columns of options
	public void SetColumns(int value)
	{
		this.columns = value < 1 ? 1 : value;
		this.ApplyColumns();
	}

	// Height of an option as a part of the room a row has
	public void SetRowHeightRatio(double value)
	{
		this.rowHeightRatio = value;
		this.FillList();
	}

	// Rows of options shown at once
	public void SetVisibleRows(int value)
	{
		this.visibleRows = value < 1 ? 1 : value;
		this.FillList();
	}

	// Opacity of the options that are not chosen (0 = left as they are)
	public void SetDimmedOpacity(double value)
	{
		this.dimmedOpacity = value;
		this.UpdateDimming();
	}

	private void ApplyColumns()
	{
		FrameworkElementFactory panel = new FrameworkElementFactory(typeof(UniformGrid));
		panel.SetValue(UniformGrid.ColumnsProperty, this.columns);
		this.listBox.ItemsPanel = new ItemsPanelTemplate(panel);
	}

	private void FillList()
	{
		this.listBox.Items.Clear();
		double rowHeight = (this.ContentCanvas.Height - this.GetPadding() * 2.0) / this.visibleRows;
		foreach (string option in this.Options)
		{
			ListBoxItem item = new ListBoxItem();
			item.Content = option;
			item.Margin = new Thickness(this.itemSpacing / 2.0);
			if (rowHeight > 0.0)
			{
				item.Height = Math.Max(1.0, rowHeight * this.rowHeightRatio);
			}
			item.FontFamily = new FontFamily(this.GetFontFamily());
			item.FontSize = this.GetFontSize();
			item.FontWeight = this.IsBold() ? FontWeights.Bold : FontWeights.Normal;
			item.FontStyle = this.IsItalic() ? FontStyles.Italic : FontStyles.Normal;
			item.Foreground = this.GetForegroundBrush();
			item.VerticalContentAlignment = VerticalAlignment.Center;
			this.listBox.Items.Add(item);
		}
		this.UpdateDimming();
	}

	private void UpdateDimming()
	{
		foreach (object entry in this.listBox.Items)
		{
			ListBoxItem item = entry as ListBoxItem;
			if (item != null)
			{
				item.Opacity = this.dimmedOpacity > 0.0 && this.listBox.SelectedItem != null && !item.IsSelected ? this.dimmedOpacity : 1.0;
			}
		}
	}

	private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
	{
		this.UpdateDimming();
		ListBoxItem item = this.listBox.SelectedItem as ListBoxItem;
		if (item == null)
		{
			return;
		}
		this.Text = item.Content.ToString();
		int index = this.listBox.SelectedIndex;
		if (index >= 0 && index < this.Answers.Count)
		{
			this.Text = this.Answers[index];
		}
		EventHandler handlers = this.selectionHandlers;
		if (handlers != null && !BoothScreens.IsEditorMode)
		{
			handlers(this, EventArgs.Empty);
		}
	}

	public override void Activate()
	{
		base.Activate();
		this.listBox.SelectedIndex = -1;
		this.FillList();
	}

	public override void Refresh()
	{
		base.Refresh();
		this.FillList();
	}

	public override void RefreshLayout()
	{
		base.RefreshLayout();
		this.FitChild(this.listBox);
	}

	public override void SetFontFamily(string value)
	{
		base.SetFontFamily(value);
		this.FillList();
	}

	public override void SetFontSize(double value)
	{
		base.SetFontSize(value);
		this.FillList();
	}

	public override void SetForeColor(Color value)
	{
		base.SetForeColor(value);
		this.FillList();
	}

	public override void ApplyCursor(System.Windows.Input.Cursor cursor)
	{
		base.ApplyCursor(cursor);
		this.ApplyCursor(this.listBox, cursor);
	}

	public override string DescribeState()
	{
		StringBuilder builder = new StringBuilder();
		builder.AppendLine(base.DescribeState());
		builder.AppendLine(GetStyleDescription());
		builder.AppendLine(this.DescribeItems());
		builder.AppendLine(Line("ItemSpacing", this.itemSpacing));
		builder.AppendLine(Line("ListColumns", this.columns));
		builder.AppendLine(Line("RowHeight", this.rowHeightRatio));
		builder.AppendLine(Line("VisibleRows", this.visibleRows));
		builder.AppendLine(Line("Dimmed", this.dimmedOpacity));
		return builder.ToString();
	}

	public override void SetProperty(string key, string value)
	{
		switch (key)
		{
			case "ItemSpacing":
				this.itemSpacing = BoothScreens.ParseDouble(value);
				break;
			case "ListColumns":
				this.SetColumns(Convert.ToInt32(value));
				break;
			case "RowHeight":
				this.rowHeightRatio = BoothScreens.ParseDouble(value);
				break;
			case "VisibleRows":
				this.visibleRows = Convert.ToInt32(value);
				break;
			case "Dimmed":
				this.dimmedOpacity = BoothScreens.ParseDouble(value);
				break;
			default:
				if (!this.TrySetItemProperty(key, value))
				{
					base.SetProperty(key, value);
				}
				break;
		}
	}
}
