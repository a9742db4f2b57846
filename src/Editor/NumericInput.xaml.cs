/*
 * Wraps a text box as a numeric field: Configure sets the accepted range and number of decimals,
 * SetValue shows a rounded value, and edits are parsed back and reported through ValueChanged when
 * the box loses focus or Return is pressed. lastText holds the text last set or reported, so
 * CommitText fires only for user changes, and focus and key events also toggle
 * BoothScreens.IsTextEntryActive.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Editor
{
    public sealed partial class NumericInput : UserControl
    {

        public NumericInput()
        {
            this.InitializeComponent();
        }

        public event ValueChangedHandler ValueChanged;

        public void SetLightGrayBackground()
        {
            this.ValueTextBox.Background = new SolidColorBrush(Colors.LightGray);
        }

        public void Configure(double min, double max, int place)
        {
            this.minimum = min;
            this.maximum = max;
            this.decimals = place;
        }

        /// <summary>
        /// Without an attached handler nothing is parsed here and lastText is not updated.
        /// </summary>
        public void CommitText()
        {
            if (this.ValueTextBox.Text != this.lastText && this.ValueChanged != null)
            {
                this.value = ImageLoader.ReadNumber(this.ValueTextBox, this.minimum, this.maximum);
                this.lastText = this.ValueTextBox.Text;
                this.ValueChanged(this.value);
            }
        }

        public double GetValue()
        {
            return this.value;
        }

        public void SetValue(double newValue)
        {
            if (double.IsNaN(newValue))
            {
                this.value = double.NaN;
                this.ValueTextBox.Text = string.Empty;
            }
            else
            {
                // With decimals set to 2, SetValue(3.14159) stores 3.14 and shows that text; NaN
                // empties the box instead.
                this.value = Math.Round(newValue, this.decimals);
                this.ValueTextBox.Text = this.value.ToString();
            }
            this.lastText = this.ValueTextBox.Text;
        }

        private void ValueTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Return commits by running the lost-focus handler directly; focus stays in the
                // box.
                this.ValueTextBox_LostFocus(null, null);
            }
            BoothScreens.IsTextEntryActive = true;
        }

        private void ValueTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            BoothScreens.IsTextEntryActive = true;
        }

        private void ValueTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            BoothScreens.IsTextEntryActive = false;
            this.value = ImageLoader.ReadNumber(this.ValueTextBox, this.minimum, this.maximum);
            this.CommitText();
        }

        private double value;

        private double minimum;

        private double maximum;

        private int decimals;

        private string lastText = string.Empty;

        public delegate void ValueChangedHandler(double p0);
    }
}
