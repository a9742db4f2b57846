/*
 * Shows the current time as text and refreshes it every second from a DispatcherTimer that
 * Activate starts and Release stops. UpdateTime builds a format string from resolved pieces chosen
 * by IsCompact, ShowSeconds and ShowDate, then formats DateTime.Now with it. The flags are read
 * only when the text refreshes, so a change made through SetProperty shows at the next tick.
 */
using System;
using System.Text;
using System.Windows.Threading;

/// <summary>
/// A simple clock item.
/// </summary>
public sealed class ClockWindow : ButtonItem
{
    public bool IsCompact = false;
    private DispatcherTimer timer = new DispatcherTimer();
    public bool ShowSeconds = true;
    public bool ShowDate = true;

    public ClockWindow()
    {
        Mode = LayoutMode.Clock;
        timer.Interval = TimeSpan.FromSeconds(1);
        timer.Tick += UpdateTime;
        // Sets the text once here, so the item shows a time before Activate starts the timer.
        UpdateTime(null, null);
    }

    public override void Activate()
    {
        if (BoothScreens.IsLicensedFor(2, false, true))
        {
            timer.Start();
        }
        else
        {
            // If the license check fails, the timer never starts and the item is moved away by
            // setting Left to 100000.
            Left = 100000;
            return;
        }
    }

    public override void Release()
    {
        timer.Stop();

        base.Release();
    }

    public override string DescribeState()
    {
        StringBuilder builder = new StringBuilder();
        builder.AppendLine(base.DescribeState());
        builder.AppendLine(StringResolver.LookupString(1204601259) + IsCompact.ToString());
        builder.AppendLine(StringResolver.LookupString(1204601273) + ShowSeconds.ToString());
        builder.AppendLine(StringResolver.LookupString(1204601224) + ShowDate.ToString());
        return builder.ToString();
    }

    public override void SetProperty(string aspect, string s)
    {
        if (aspect == StringResolver.LookupString(1204601236))
        {
            IsCompact = Convert.ToBoolean(s);
        }
        else if (aspect == StringResolver.LookupString(1204601313))
        {
            ShowSeconds = Convert.ToBoolean(s);
        }
        else if (aspect == StringResolver.LookupString(1204601327))
        {
            ShowDate = Convert.ToBoolean(s);
        }
        else if (aspect != StringResolver.LookupString(1204570173))
        {
            // Any other aspect goes to the base, except the one key that matches no branch and is
            // dropped without effect.
            base.SetProperty(aspect, s);
        }
    }

    public override void Reset()
    {
        base.Reset();

        this.SetFontSize(48d);
    }

    private void UpdateTime(object sender, EventArgs e)
    {
        string format;

        if (IsCompact)
        {
            format = StringResolver.LookupString(1204601338);
        }
        else
        {
            format = StringResolver.LookupString(1204601283);
        }

        format += StringResolver.LookupString(1204601292);

        if (ShowSeconds)
        {
            format += StringResolver.LookupString(1204601301);
        }

        if (ShowDate)
        {
            format += StringResolver.LookupString(1204601311);
        }

        this.SetText(DateTime.Now.ToString(format));
    }
}
