using System;
using System.Windows;
using System.Windows.Markup;

namespace Editor
{
    // The XAML of MainWindow, VideoColorWindow, ColorPicker, NoteEditor and AnimatedBadge has no x:Class: their
    // IComponentConnector.Connect is the hand-kept code-behind, so the markup compiler must not generate another one.
    // After InitializeComponent has loaded the markup into the instance, this hands each named element to Connect
    // under its connection id: names[id - 1] is the x:Name of element id; null stands for the root itself.
    internal static class ComponentLinker
    {
        public static void Link(FrameworkElement root, string[] names)
        {
            IComponentConnector connector = (IComponentConnector)root;
            for (int i = 0; i < names.Length; i++)
            {
                object target = root;
                if (names[i] != null)
                {
                    target = LogicalTreeHelper.FindLogicalNode(root, names[i]);
                    if (target == null)
                    {
                        throw new InvalidOperationException(root.GetType().Name + ": no element named " + names[i]);
                    }
                }
                connector.Connect(i + 1, target);
            }
        }
    }
}
