// Stand-in for Xceed.Wpf.Toolkit's DecimalUpDown (a WPF number box with up/down buttons), which can't be had here.
// Written from its caller (Editor.MainWindow's PageSpinner: Maximum, Text, ValueChanged, shown and hidden): a text
// box and two repeat buttons; Value follows Text, stays within Minimum..Maximum and moves by Increment, and every
// change of Value raises ValueChanged with the old and new value (as object, the toolkit's event type).
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Xceed.Wpf.Toolkit
{
	public class DecimalUpDown : UserControl
	{
		public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(DecimalUpDown));

		private readonly TextBox textBox = new TextBox();

		private readonly RepeatButton upButton = new RepeatButton();

		private readonly RepeatButton downButton = new RepeatButton();

		private decimal? value;

		private decimal? minimum;

		private decimal? maximum;

		private bool updatingText;

		public DecimalUpDown()
		{
			Grid grid = new Grid();
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(16.0) });
			grid.RowDefinitions.Add(new RowDefinition());
			grid.RowDefinitions.Add(new RowDefinition());
			this.textBox.VerticalContentAlignment = VerticalAlignment.Center;
			this.textBox.TextAlignment = TextAlignment.Right;
			Grid.SetRowSpan(this.textBox, 2);
			this.upButton.Content = "\u25B4";
			this.downButton.Content = "\u25BE";
			this.upButton.Padding = this.downButton.Padding = new Thickness(0.0);
			this.upButton.FontSize = this.downButton.FontSize = 8.0;
			Grid.SetColumn(this.upButton, 1);
			Grid.SetColumn(this.downButton, 1);
			Grid.SetRow(this.downButton, 1);
			grid.Children.Add(this.textBox);
			grid.Children.Add(this.upButton);
			grid.Children.Add(this.downButton);
			this.Content = grid;
			this.upButton.Click += (sender, e) => this.Step(1);
			this.downButton.Click += (sender, e) => this.Step(-1);
			this.textBox.LostFocus += (sender, e) => this.CommitText();
			this.textBox.KeyDown += this.OnTextKeyDown;
		}

		public event RoutedPropertyChangedEventHandler<object> ValueChanged
		{
			add { this.AddHandler(DecimalUpDown.ValueChangedEvent, value); }
			remove { this.RemoveHandler(DecimalUpDown.ValueChangedEvent, value); }
		}

		public decimal Increment { get; set; } = 1m;

		public decimal? Minimum
		{
			get { return this.minimum; }
			set { this.minimum = value; this.Value = this.value; }
		}

		public decimal? Maximum
		{
			get { return this.maximum; }
			set { this.maximum = value; this.Value = this.value; }
		}

		public decimal? Value
		{
			get { return this.value; }
			set
			{
				decimal? newValue = this.Clamp(value);
				decimal? oldValue = this.value;
				this.value = newValue;
				this.ShowValue();
				if (oldValue != newValue)
				{
					this.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(oldValue, newValue, DecimalUpDown.ValueChangedEvent));
				}
			}
		}

		// The text of the box; setting it sets Value (an empty or unreadable text clears it)
		public string Text
		{
			get { return this.textBox.Text; }
			set
			{
				this.textBox.Text = value;
				this.CommitText();
			}
		}

		private decimal? Clamp(decimal? number)
		{
			if (number == null)
			{
				return null;
			}
			decimal result = number.Value;
			if (this.maximum != null && result > this.maximum.Value)
			{
				result = this.maximum.Value;
			}
			if (this.minimum != null && result < this.minimum.Value)
			{
				result = this.minimum.Value;
			}
			return result;
		}

		private void ShowValue()
		{
			this.updatingText = true;
			this.textBox.Text = this.value == null ? string.Empty : this.value.Value.ToString(CultureInfo.CurrentCulture);
			this.updatingText = false;
		}

		private void CommitText()
		{
			if (this.updatingText)
			{
				return;
			}
			decimal number;
			if (decimal.TryParse(this.textBox.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out number))
			{
				this.Value = number;
			}
			else
			{
				this.Value = null;
			}
		}

		private void Step(int direction)
		{
			decimal start = this.value ?? this.minimum ?? 0m;
			this.Value = this.value == null ? start : start + this.Increment * direction;
		}

		private void OnTextKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Enter)
			{
				this.CommitText();
				e.Handled = true;
			}
			else if (e.Key == Key.Up)
			{
				this.Step(1);
				e.Handled = true;
			}
			else if (e.Key == Key.Down)
			{
				this.Step(-1);
				e.Handled = true;
			}
		}
	}
}
