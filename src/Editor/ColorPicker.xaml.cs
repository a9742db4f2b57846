using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;

#pragma warning disable 1591

namespace Editor
{
    public sealed class ColorPicker : UserControl, IComponentConnector
    {
        public int SelectedIndex = 0;
        private int layoutMode = 0;
        private readonly List<Canvas> cells = new List<Canvas>();
        internal Canvas SwatchCanvas;
        internal Canvas TopBarCanvas;
        internal Path PrimaryPath;
        internal Rectangle PrimaryRect;
        internal Canvas SideCanvas;
        internal Rectangle SecondaryRect;
        internal Path SecondaryPath;
        internal Rectangle SwatchRect8;
        internal Rectangle SwatchRect9;
        internal Rectangle SwatchRect10;
        internal Rectangle SwatchRect11;
        internal Rectangle SwatchRect12;
        internal Rectangle SwatchRect13;
        internal Rectangle SwatchRect14;
        internal Rectangle SwatchRect15;
        internal Rectangle SliderRect4;
        internal Rectangle SliderRect5;
        internal Rectangle SliderRect6;
        internal Rectangle SliderRect7;
        internal Path IconPathA;
        internal Path IconPathB;
        internal Canvas PreviewCanvas;
        internal Canvas SliderCanvas;
        public ColorPicker()
        {
            InitializeComponent();
            for (int i = 0; i < 16; i++)
            {
                var c = new Canvas
                {
                    Tag = i,
                    Background = new SolidColorBrush(Colors.Transparent),
                    Width = 44,
                    Height = 44,
                };
                c.MouseDown += Cell_MouseDown;
                c.MouseUp += Cell_MouseUp;
                cells.Add(c);
                SwatchCanvas.Children.Add(c);
                switch (i)
                {
                    case 0:
                        MoveIntoCell(TopBarCanvas, c, 2, 0);
                        break;
                    case 1:
                        MoveIntoCell(SideCanvas, c, 2, 0);
                        break;
                    case 2:
                        MoveIntoCell(IconPathB, c, 2, 2);
                        break;
                    case 3:
                        MoveIntoCell(IconPathA, c, 7, 2);
                        break;
                    case 4:
                        MoveIntoCell(SliderRect4, c, 2, (44 - SliderRect4.Height) / 2);
                        break;
                    case 5:
                        MoveIntoCell(SliderRect5, c, 2, (44 - SliderRect5.Height) / 2);
                        break;
                    case 6:
                        MoveIntoCell(SliderRect6, c, 2, (44 - SliderRect6.Height) / 2);
                        break;
                    case 7:
                        MoveIntoCell(SliderRect7, c, 2, (44 - SliderRect7.Height) / 2);
                        break;
                    case 8:
                        MoveIntoCell(SwatchRect8, c, 2, 2);
                        break;
                    case 9:
                        MoveIntoCell(SwatchRect9, c, 2, 2);
                        break;
                    case 10:
                        MoveIntoCell(SwatchRect10, c, 2, 2);
                        break;
                    case 11:
                        MoveIntoCell(SwatchRect11, c, 2, 2);
                        break;
                    case 12:
                        MoveIntoCell(SwatchRect12, c, 2, 2);
                        break;
                    case 13:
                        MoveIntoCell(SwatchRect13, c, 2, 2);
                        break;
                    case 14:
                        MoveIntoCell(SwatchRect14, c, 2, 2);
                        break;
                    case 15:
                        MoveIntoCell(SwatchRect15, c, 2, 2);
                        break;
                }
            }
            SetLayoutMode(0);
            StrokeRecorder.Surface = this;
        }
        private void Cell_MouseUp(object sender, MouseButtonEventArgs e)
        {
            int i = Convert.ToInt32(((Canvas)sender).Tag);
            if (i < 4)
            {
                if (BoothScreens.IsEditingLocked == false)
                {
                    if (i == 2)
                    {
                        StrokeRecorder.Undo();
                    }
                    else if (i == 3)
                    {
                        StrokeRecorder.Pause();
                    }
                    BoothScreens.commandHandler.SetAllItemsState(i);
                }
                ElementExtensions.SetPosition(PreviewCanvas, ElementExtensions.GetLeft(cells[SelectedIndex]), ElementExtensions.GetTop(cells[SelectedIndex]));
            }
            BoothScreens.commandHandler.SetAllItemsState(50);
        }
        private void Cell_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var c = ((Canvas)sender);
            int i = Convert.ToInt32(c.Tag);
            if (i < 2)
            {
                SetSelectedIndex(i);
            }
            else if (i < 4)
            {
                ElementExtensions.SetPosition(PreviewCanvas, ElementExtensions.GetLeft(c), ElementExtensions.GetTop(c));
            }
            else if (i > 3 && i < 8)
            {
                SetSliderIndex(i);
            }
            else
            {
                ApplySwatch(i);
            }
        }
        public int GetSwatchIndex()
        {
            return swatchIndex;
        }
        public void SelectSwatch(int index)
        {
            ApplySwatch(index);
        }
        private int swatchIndex = 8;
        private void ApplySwatch(int index)
        {
            swatchIndex = index;
            switch (index)
            {
                case 8:
                    ApplySelectedColor(((SolidColorBrush)SwatchRect8.Fill).Color);
                    break;
                case 9:
                    ApplySelectedColor(((SolidColorBrush)SwatchRect9.Fill).Color);
                    break;
                case 10:
                    ApplySelectedColor(((SolidColorBrush)SwatchRect10.Fill).Color);
                    break;
                case 11:
                    ApplySelectedColor(((SolidColorBrush)SwatchRect11.Fill).Color);
                    break;
                case 12:
                    ApplySelectedColor(((SolidColorBrush)SwatchRect12.Fill).Color);
                    break;
                case 13:
                    ApplySelectedColor(((SolidColorBrush)SwatchRect13.Fill).Color);
                    break;
                case 14:
                    ApplySelectedColor(((SolidColorBrush)SwatchRect14.Fill).Color);
                    break;
                case 15:
                    ApplySelectedColor(((SolidColorBrush)SwatchRect15.Fill).Color);
                    break;
            }
        }
        public Color SelectedColor = Colors.Black;
        public void SetSelectedIndex(int index)
        {
            SelectedIndex = index;
            ElementExtensions.SetPosition(PreviewCanvas, ElementExtensions.GetLeft(cells[SelectedIndex]), ElementExtensions.GetTop(cells[SelectedIndex]));
        }
        public int SelectedSlider = 5;
        public void SetSliderIndex(int index)
        {
            SelectedSlider = index;
            ElementExtensions.SetPosition(SliderCanvas, ElementExtensions.GetLeft(cells[SelectedSlider]), ElementExtensions.GetTop(cells[SelectedSlider]));
            switch (SelectedSlider)
            {
                case 4:
                    SliderValue = (int)SliderRect4.Height;
                    break;
                case 5:
                    SliderValue = (int)SliderRect5.Height;
                    break;
                case 6:
                    SliderValue = (int)SliderRect6.Height;
                    break;
                case 7:
                    SliderValue = (int)SliderRect7.Height;
                    break;
            }
        }
        public int SliderValue = 2;
        public void ApplyPreviewColor(Color color)
        {
            var q = new SolidColorBrush(color);
            PrimaryPath.Fill = q;
            SecondaryPath.Fill = q;
            IconPathA.Fill = q;
            IconPathB.Fill = q;
            SwatchRect8.Stroke = q;
            SwatchRect9.Stroke = q;
            SwatchRect10.Stroke = q;
            SwatchRect11.Stroke = q;
            SwatchRect12.Stroke = q;
            SwatchRect13.Stroke = q;
            SwatchRect14.Stroke = q;
            SwatchRect15.Stroke = q;
            PreviewCanvas.Background = q;
            SliderCanvas.Background = q;
        }
        private void ApplySelectedColor(Color color)
        {
            SelectedColor = color;
            var brush = new SolidColorBrush(SelectedColor);
            SliderRect4.Fill = brush;
            SliderRect5.Fill = brush;
            SliderRect6.Fill = brush;
            SliderRect7.Fill = brush;
            PrimaryRect.Fill = brush;
            SecondaryRect.Fill = brush;
        }
        private void SetCellsVisible(bool visible, int first, int last)
        {
            for (int i = first; i <= last; i++)
            {
                ElementExtensions.SetVisible(cells[i], visible);
            }
        }
        private bool rowOneVisible = true;
        public bool GetRowOneVisible()
        {
            return rowOneVisible;
        }
        public void SetRowOneVisible(bool visible)
        {
            rowOneVisible = visible;
            SetCellsVisible(rowOneVisible, 0, 1);
            ElementExtensions.SetVisible(PreviewCanvas, visible);
        }
        private bool rowTwoVisible = true;
        public bool GetRowTwoVisible()
        {
            return rowTwoVisible;
        }
        public void SetRowTwoVisible(bool visible)
        {
            rowTwoVisible = visible;
            SetCellsVisible(rowTwoVisible, 2, 2);
        }
        private bool rowThreeVisible = true;
        public bool GetRowThreeVisible()
        {
            return rowThreeVisible;
        }
        public void SetRowThreeVisible(bool visible)
        {
            rowThreeVisible = visible;
            SetCellsVisible(rowThreeVisible, 3, 3);
        }
        private bool sliderVisible = true;
        public bool GetSliderVisible()
        {
            return sliderVisible;
        }
        public void SetSliderVisible(bool visible)
        {
            sliderVisible = visible;
            SetCellsVisible(sliderVisible, 4, 7);
            ElementExtensions.SetVisible(SliderCanvas, visible);
        }
        private bool swatchesVisible = true;
        public bool GetSwatchesVisible()
        {
            return swatchesVisible;
        }
        public void SetSwatchesVisible(bool visible)
        {
            swatchesVisible = visible;
            SetCellsVisible(swatchesVisible, 8, 15);
        }
        public int GetLayoutMode()
        {
            return layoutMode;
        }
        public void SetLayoutMode(int mode)
        {
            layoutMode = mode;
            int columns = 1;
            int rows = 1;
            switch (layoutMode)
            {
                case 0:
                    columns = 16;
                    break;
                case 1:
                    rows = 16;
                    break;
                case 2:
                    columns = 8;
                    rows = 2;
                    break;
                case 3:
                    columns = 2;
                    rows = 8;
                    break;
                case 4:
                    columns = 4;
                    rows = 4;
                    break;
            }
            int i = 0;
            for (int row = 0; row < rows; row++)
            {
                for (int col = 0; col < columns; col++)
                {
                    ElementExtensions.SetPosition(cells[i], col * 44, row * 44);
                    i++;
                }
            }
            Width = columns * 44;
            Height = rows * 44;
            SetSelectedIndex(SelectedIndex);
            SetSliderIndex(SelectedSlider);
        }
        private void SwatchCanvas_MouseUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }
        private void SwatchCanvas_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }
        private bool contentLoaded;
        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (contentLoaded)
            {
                return;
            }
            contentLoaded = true;
            var resourceLocater = new Uri(StringResolver.LookupString(1204583589), UriKind.Relative);
            Application.LoadComponent(this, resourceLocater);
            ComponentLinker.Link(this, ConnectionNames);
        }
        // Connection ids of ColorPicker.xaml (see ComponentLinker).
        private static readonly string[] ConnectionNames = new string[]
        {
            "SwatchCanvas", "TopBarCanvas", "PrimaryPath", "PrimaryRect", "SideCanvas", "SecondaryRect", "SecondaryPath",
            "SwatchRect8", "SwatchRect9", "SwatchRect10", "SwatchRect11", "SwatchRect12", "SwatchRect13", "SwatchRect14",
            "SwatchRect15", "SliderRect4", "SliderRect5", "SliderRect6", "SliderRect7", "IconPathA", "IconPathB",
            "PreviewCanvas", "SliderCanvas"
        };
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    SwatchCanvas = (Canvas)target;
                    SwatchCanvas.MouseUp += SwatchCanvas_MouseUp;
                    SwatchCanvas.MouseDown += SwatchCanvas_MouseDown;
                    break;
                case 2:
                    TopBarCanvas = (Canvas)target;
                    break;
                case 3:
                    PrimaryPath = (Path)target;
                    break;
                case 4:
                    PrimaryRect = (Rectangle)target;
                    break;
                case 5:
                    SideCanvas = (Canvas)target;
                    break;
                case 6:
                    SecondaryRect = (Rectangle)target;
                    break;
                case 7:
                    SecondaryPath = (Path)target;
                    break;
                case 8:
                    SwatchRect8 = (Rectangle)target;
                    break;
                case 9:
                    SwatchRect9 = (Rectangle)target;
                    break;
                case 10:
                    SwatchRect10 = (Rectangle)target;
                    break;
                case 11:
                    SwatchRect11 = (Rectangle)target;
                    break;
                case 12:
                    SwatchRect12 = (Rectangle)target;
                    break;
                case 13:
                    SwatchRect13 = (Rectangle)target;
                    break;
                case 14:
                    SwatchRect14 = (Rectangle)target;
                    break;
                case 15:
                    SwatchRect15 = (Rectangle)target;
                    break;
                case 16:
                    SliderRect4 = (Rectangle)target;
                    break;
                case 17:
                    SliderRect5 = (Rectangle)target;
                    break;
                case 18:
                    SliderRect6 = (Rectangle)target;
                    break;
                case 19:
                    SliderRect7 = (Rectangle)target;
                    break;
                case 20:
                    IconPathA = (Path)target;
                    break;
                case 21:
                    IconPathB = (Path)target;
                    break;
                case 22:
                    PreviewCanvas = (Canvas)target;
                    break;
                case 23:
                    SliderCanvas = (Canvas)target;
                    break;
                default:
                    contentLoaded = true;
                    break;
            }
        }
        void MoveIntoCell(FrameworkElement element, Canvas cell, double left, double top)
        {
            SwatchCanvas.Children.Remove(element);
            cell.Children.Add(element);
            ElementExtensions.SetPosition(element, left, top);
        }
    }
}
#pragma warning restore 1591
