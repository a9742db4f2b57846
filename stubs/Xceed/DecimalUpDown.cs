// Stand-in for Xceed.Wpf.Toolkit's DecimalUpDown (a WPF number box with up/down buttons), which can't be had here.
// Written from its caller (Editor.MainWindow's PageSpinner: Maximum, Text, ValueChanged, shown and hidden): a text
// box and two repeat buttons; the value follows Text (read on Enter or when the box loses focus), stays at most
// Maximum and moves by one, and every change of it raises ValueChanged with the old and new value (as object, the
// toolkit's event type).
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
			this.textBox.KeyDown += (sender, e) =>
			{
				if (e.Key == Key.Enter)
				{
					this.CommitText();
				}
			};
		}

		public event RoutedPropertyChangedEventHandler<object> ValueChanged
		{
			add { this.AddHandler(DecimalUpDown.ValueChangedEvent, value); }
			remove { this.RemoveHandler(DecimalUpDown.ValueChangedEvent, value); }
		}

		public decimal? Maximum
		{
			get { return this.maximum; }
			set { this.maximum = value; this.ChangeValue(this.value); }
		}

		// The text of the box; setting it sets the value (an empty or unreadable text clears it)
		public string Text
		{
			get { return this.textBox.Text; }
			set
			{
				this.textBox.Text = value;
				this.CommitText();
			}
		}

		// The value, at most Maximum, shown in the box
		private void ChangeValue(decimal? number)
		{
			decimal? newValue = number != null && this.maximum != null && number.Value > this.maximum.Value ? this.maximum : number;
			decimal? oldValue = this.value;
			this.value = newValue;
			this.updatingText = true;
			this.textBox.Text = newValue == null ? string.Empty : newValue.Value.ToString(CultureInfo.CurrentCulture);
			this.updatingText = false;
			if (oldValue != newValue)
			{
				this.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(oldValue, newValue, DecimalUpDown.ValueChangedEvent));
			}
		}

		private void CommitText()
		{
			if (this.updatingText)
			{
				return;
			}
			decimal number;
			this.ChangeValue(decimal.TryParse(this.textBox.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out number) ? number : (decimal?)null);
		}

		private void Step(int direction)
		{
			this.ChangeValue(this.value == null ? 0m : this.value + direction);
		}
	}
}
