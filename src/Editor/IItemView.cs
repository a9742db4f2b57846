using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Editor
{
    // A slider with the number it stands at beside it: the designer's zoom and panel opacity, the grid layout
    // dialog (OptionsDialog) and the chroma-key window (VideoColorWindow). The number can also be typed in.
    public sealed class IItemView : UserControl
    {
        // isInternal: the value was set by the program (SetNumber), not moved or typed by the user.
        public delegate void ValueChangedHandler(IItemView sender, double value, bool isInternal);

        public event ValueChangedHandler ValueChanged;

        private readonly Slider slider = new Slider();

        private readonly NumericInput numberBox = new NumericInput();

        private int decimals;

        private bool isInternal;

        public IItemView()
        {
            Height = 26;
            DockPanel panel = new DockPanel { LastChildFill = true };
            numberBox.Width = 60;
            numberBox.Margin = new Thickness(4, 0, 0, 0);
            DockPanel.SetDock(numberBox, Dock.Right);
            panel.Children.Add(numberBox);
            slider.VerticalAlignment = VerticalAlignment.Center;
            slider.IsMoveToPointEnabled = true;
            panel.Children.Add(slider);
            Content = panel;
            SetRange(0, 100, 1, 0);
            slider.ValueChanged += OnSliderValueChanged;
            numberBox.ValueChanged += OnNumberTyped;
        }

        public void SetRange(double min, double max, double step, int places)
        {
            decimals = places;
            isInternal = true;
            slider.Minimum = min;
            slider.Maximum = max;
            slider.SmallChange = step;
            slider.LargeChange = step * 10;
            slider.TickFrequency = step;
            slider.IsSnapToTickEnabled = step > 0;
            numberBox.Configure(min, max, places);
            isInternal = false;
            numberBox.SetValue(slider.Value);
        }

        public void SetNumber(double value)
        {
            isInternal = true;
            slider.Value = value;
            isInternal = false;
            numberBox.SetValue(slider.Value);
        }

        public double GetNumber()
        {
            return Math.Round(slider.Value, decimals);
        }

        // Called by ThemeManager when the dark theme is applied.
        public void Refresh()
        {
            numberBox.SetLightGrayBackground();
            numberBox.SetValue(slider.Value);
        }

        private void OnSliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            numberBox.SetValue(slider.Value);
            if (ValueChanged != null)
            {
                ValueChanged(this, GetNumber(), isInternal);
            }
        }

        private void OnNumberTyped(double value)
        {
            if (!double.IsNaN(value))
            {
                slider.Value = value;
            }
        }
    }
}
