/*
 * Reads flags from key/value text and sets tooltips on list box items whose text is too wide to
 * show. FindValue finds a key in ConfigParseState.Source, stores the text that follows it in
 * Value, and cuts that text with BoothScreens.TakeLeft at a resolved separator string. TryReadFlag
 * turns that value into a bool. UpdateTooltips measures each item's text with MeasureTextWidth.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace Editor
{
  public sealed partial class MainWindow : Window, System.Windows.Markup.IComponentConnector
  {
    /// <summary>
    /// Returns true when the key is absent, but false when it is present with text that
    /// bool.TryParse rejects. For example, "True" gives true and "yes" gives false.
    /// </summary>
    static bool TryReadFlag(string key, ref ConfigParseState state)
    {
      if (FindValue(key, ref state))
      {
        bool flag;
        bool.TryParse(state.Value, out flag);
        return flag;
      }
      return true;
    }

    static bool FindValue(string key, ref ConfigParseState state)
    {
      // The key is matched at its first occurrence anywhere in Source, including inside longer
      // text.
      var index = state.Source.IndexOf(key);
      if (index > -1)
      {
        state.Value = state.Source.Substring(index + key.Length);

        state.Value = BoothScreens.TakeLeft(state.Value, state.Value.IndexOf(StringResolver.LookupString(1204576752)));
        return true;
      }
      return false;
    }

    internal static void UpdateTooltips(System.Windows.Controls.ListBox listBox)
    {
      var margin = 6.0;
      // Reads the scroll bar state from the first child of the list box's first visual child,
      // which is cast to ScrollViewer. If the list has no visual children yet, the narrower margin
      // is kept.
      var isVisible = System.Windows.Media.VisualTreeHelper.GetChildrenCount(listBox) > 0
                     && ((System.Windows.Controls.ScrollViewer)System.Windows.Media.VisualTreeHelper.GetChild
                                                                (System.Windows.Media.VisualTreeHelper.GetChild(listBox, 0), 0)).ComputedVerticalScrollBarVisibility == System.Windows.Visibility.Visible;
      // A visible vertical scroll bar takes up width, so with Width 200 any text wider than 178
      // gets a tooltip.
      if (isVisible)
        margin = 22.0;

      for (var i = 0; i < listBox.Items.Count; i++)
      {
        // Each item must be a ListBoxItem or the cast throws; disabled items keep whatever tooltip
        // they had.
        var item = (System.Windows.Controls.ListBoxItem)listBox.Items[i];
        if (item.IsEnabled)
        {
          if (MeasureTextWidth(item.Content.ToString(), listBox) > listBox.Width - margin)
          {
            item.ToolTip = item.Content.ToString();
          }
          else
          {
            item.ToolTip = null;
          }
        }
      }
    }

    static double MeasureTextWidth(string text, System.Windows.Controls.ListBox listBox)
    {
      // Width is measured in the list box's font family and size.
      var formattedText = new System.Windows.Media.FormattedText(text, System.Globalization.CultureInfo.CurrentUICulture, ImageLoader.GetFlowDirection(), new System.Windows.Media.Typeface(listBox.FontFamily.ToString()), listBox.FontSize, null);
      return formattedText.Width;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    struct ExtractState
    {
      public string[] Parts;
      public System.Collections.Generic.List<string> Names;
      public System.Collections.Generic.List<string> Values;
    }
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    struct PendingItem2
    {
      public CommandId Item;
      public int Index;
    }
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    struct ExtractState2
    {
      public Ionic.Zip.ZipFile Archive;
      public System.Collections.Generic.List<string> EntryNames;
      public MainWindow Owner;
      public int FileCount;
      public System.Collections.Generic.List<string> Found;
      public System.Collections.Generic.List<string> Missing;
      public string TargetPath;
      public System.Collections.Generic.List<string> Skipped;
      public string Prefix;
      public string Suffix;
      public string Destination;
    }
    sealed class ClosureState
    {
      public MainWindow Owner;
      public bool IsComplete;

      // StartProcessing's worker: finish the capture (converting it when its source is ready).
      public void Run()
      {
        Owner.SaveCapture(IsComplete, true);
      }
    }
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    struct ConfigParseState
    {
      /// <summary>
      /// Holds FindValue's extracted text; Source is the text being searched.
      /// </summary>
      public string Value;
      public string Source;
    }
  }
}
