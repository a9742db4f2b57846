/*
 * Shows a rotating set of items in two BrowserPanel buffers that take turns being in front.
 * Setters go to both panels and getters read the first, so the pair acts as one panel. Activate
 * rebuilds shownItems from the files in ItemFolder or from Options, resets which buffer is in
 * front and loads a first item according to the item count. Each timer tick advances currentIndex,
 * loads that item into the panel not in front and then calls ShowLoadedBuffer.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Eventing;
using System.Diagnostics.Eventing.Reader;
using System.Diagnostics.Tracing;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.IO.IsolatedStorage;
using System.Media;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization.Json;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Security.Policy;
using System.Speech.Recognition;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Ink;
using System.Windows.Media.TextFormatting;
using System.Windows.Threading;
using System.Xml.Serialization;
using Ionic;
using Ionic.Zip;
using Microsoft;
using WindowsInput;

public sealed class DualBufferSelector : ItemEntry
{
    /// <summary>
    /// Every getter reads only this panel, so it stands for both; the paired setters keep
    /// secondPanel in the same state.
    /// </summary>
    private readonly BrowserPanel firstPanel;

    private readonly BrowserPanel secondPanel;

    /// <summary>
    /// Both panels get the same flag. SetBuffers is called with true here and with false in
    /// Activate, and the item timer is switched on last.
    /// </summary>
    public DualBufferSelector(bool x)
    {
        Mode = LayoutMode.Selector;
        firstPanel = new BrowserPanel(x);
        secondPanel = new BrowserPanel(x);
        this.SetBuffers(firstPanel, secondPanel, true);
        SetTimed(true);
    }

    public void ReleaseBoth()
    {
        firstPanel.NavigateHome();
        secondPanel.NavigateHome();
    }

    public void ResetBoth()
    {
        firstPanel.NavigateToLocalPage();
        secondPanel.NavigateToLocalPage();
    }

    public override int GetMode()
    {
        return firstPanel.GetMode();
    }

    /// <summary>
    /// Each setter writes secondPanel before firstPanel, while getters read only firstPanel, so a
    /// setter that reached one panel alone would leave the getters out of step with half the
    /// display.
    /// </summary>
    public override void SetBrowserMode(int x)
    {
        secondPanel.SetBrowserMode(x);
        firstPanel.SetBrowserMode(x);
    }

    public override bool IsEdgeVisible()
    {
        return firstPanel.IsEdgeVisible();
    }

    public override void ApplyEdgeVisibility(bool x)
    {
        secondPanel.ApplyEdgeVisibility(x);
        firstPanel.ApplyEdgeVisibility(x);
    }

    public override bool IsKeyboardEnabled()
    {
        return firstPanel.IsKeyboardEnabled();
    }

    public override void SetInteractive(bool x)
    {
        secondPanel.SetInteractive(x);
        firstPanel.SetInteractive(x);
    }

    public override bool IsNavVisible()
    {
        return firstPanel.IsNavVisible();
    }

    public override void ApplyNavVisibility(bool x)
    {
        secondPanel.ApplyNavVisibility(x);
        firstPanel.ApplyNavVisibility(x);
    }

    public override bool IsClipped()
    {
        return firstPanel.IsClipped();
    }

    public override void ApplyClip(bool x)
    {
        secondPanel.ApplyClip(x);
        firstPanel.ApplyClip(x);
    }

    public override System.Windows.Media.Color GetAccentColor()
    {
        return firstPanel.GetAccentColor();
    }

    public override void ApplyAccentColor(System.Windows.Media.Color x)
    {
        secondPanel.ApplyAccentColor(x);
        firstPanel.ApplyAccentColor(x);
    }

    public override bool ShowsScrollbars()
    {
        return firstPanel.ShowsScrollbars();
    }

    public override void ApplyScrollbarVisibility(bool x)
    {
        secondPanel.ApplyScrollbarVisibility(x);
        firstPanel.ApplyScrollbarVisibility(x);
    }

    public override void Activate()
    {
        // When BoothScreens.bqy is set the method returns at once, leaving shownItems, both panels
        // and base.Activate untouched.
        if (BoothScreens.bqy)
        {
            return;
        }
        // The timer is stopped and the list emptied before refilling, so a repeated activation
        // does not stack new items on the old ones.
        itemTimer.Stop();
        shownItems.Clear();
        // EntryType 3 lists only the files directly in ItemFolder that match a looked-up search
        // pattern, without subfolders; any other type copies Options in their stored order.
        if (EntryType == 3)
        {
            string[] array = BoothScreens.GetFilePaths(ItemFolder, StringResolver.LookupString(1204601499), SearchOption.TopDirectoryOnly, 0);
            for (int i = 0; i < array.Length; i++)
            {
                shownItems.Add(array[i]);
            }
        }
        else
        {
            for (int j = 0; j < Options.Count; j++)
            {
                shownItems.Add(Options[j]);
            }
        }
        secondInFront = false;
        this.SetBuffers(firstPanel, secondPanel, false);
        // With zero items both panels show the local page. With one item the first panel goes home
        // and the second shows it, with no StartItems call. With more items StartItems runs before
        // currentIndex is read.
        if (shownItems.Count == 0)
        {
            ResetBoth();
        }
        else if (shownItems.Count == 1)
        {
            firstPanel.NavigateHome();
            secondPanel.NavigateTo(shownItems[0]);
        }
        else
        {
            StartItems();
            if (RandomOrder || StartInSecondBuffer)
            {
                secondPanel.NavigateTo(shownItems[currentIndex]);
            }
            else
            {
                firstPanel.NavigateTo(shownItems[currentIndex]);
            }
        }
        base.Activate();
    }

    public override void SetPadding(double x)
    {
        base.SetPadding(x);
        firstPanel.SetPadding(x);
        secondPanel.SetPadding(x);
    }

    public override string DescribeState()
    {
        return string.Concat(base.DescribeState(), DescribeItems());
    }

    public override void SetProperty(string x, string y)
    {
        if (!this.TrySetItemProperty(x, y))
        {
            base.SetProperty(x, y);
        }
    }

    public override void OnItemTimerTick(object x, System.EventArgs y)
    {
        // Order matters: the base tick runs, then AdvanceItem moves currentIndex, then the hidden
        // panel loads that item. Example: with secondInFront false and currentIndex moving to 2,
        // shownItems[2] goes to secondPanel. ShowLoadedBuffer runs even when the list is empty.
        base.OnItemTimerTick(x, y);
        AdvanceItem();
        if (shownItems.Count > 0)
        {
            if (secondInFront)
            {
                firstPanel.NavigateTo(shownItems[currentIndex]);
            }
            else
            {
                secondPanel.NavigateTo(shownItems[currentIndex]);
            }
        }
        ShowLoadedBuffer();
    }
}
